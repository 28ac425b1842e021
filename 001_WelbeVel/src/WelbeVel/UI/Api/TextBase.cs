/*
 * Base for text components that caches the required Text in Awake and lets callers replace the
 * displayed string.
 */
#region

using System;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof (Text))]
    public class TextBase : UIComponent, IText
    {
        protected Text _text;

        public Text TextComponent
        {
            get { return _text; }
        }

        public event Action<string> OnValueChangedEvent;

        protected virtual void Awake()
        {
            _text = GetComponent<Text>();
        }

        /// <summary>
        /// Works only after Awake has set _text.
        /// </summary>
        public virtual void SetText(string text)
        {
            _text.text = text;
        }
    }
}
