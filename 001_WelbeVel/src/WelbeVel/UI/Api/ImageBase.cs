/*
 * Base for image components that caches the required Image in Awake and lets callers replace its
 * sprite.
 */
#region

using System;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof (Image))]
    public abstract class ImageBase : UIComponent, IImage
    {
        public event Action<string> OnValueChangedEvent;

        protected Image _image;

        public Image ImageComponent
        {
            get { return _image; }
        }

        protected virtual void Awake()
        {
            _image = GetComponent<Image>();
        }

        /// <summary>
        /// _image is null until Awake has run, so calling this earlier throws.
        /// </summary>
        public virtual void SetSprite(Sprite sprite)
        {
            _image.sprite = sprite;
        }
    }
}
