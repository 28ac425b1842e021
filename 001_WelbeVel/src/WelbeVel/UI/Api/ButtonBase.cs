/*
 * Base for button components. Awake caches the required Button; while the component is enabled,
 * each press runs the subclass's OnClick first and then raises OnClickedEvent.
 */
#region

using System;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof (Button))]
    public abstract class ButtonBase : UIComponent, IButton
    {
        public event Action OnClickedEvent;

        protected Button _button;

        public Button ButtonComponent
        {
            get { return _button; }
        }

        /// <summary>
        /// Runs the same two steps in the same order as a real press, but does not invoke the
        /// Button's onClick.
        /// </summary>
        public void Click()
        {
            OnClick();
            Clicked();
        }

        protected virtual void Awake()
        {
            _button = GetComponent<Button>();
        }

        /// <summary>
        /// Depends on Awake having set _button. Listeners live only while enabled, so
        /// UIComponent.SetState(false) stops presses from reaching OnClick.
        /// </summary>
        protected virtual void OnEnable()
        {
            _button.onClick.AddListener(OnClick);
            _button.onClick.AddListener(Clicked);
        }

        protected virtual void OnDisable()
        {
            _button.onClick.RemoveListener(OnClick);
            _button.onClick.RemoveListener(Clicked);
        }

        /// <summary>
        /// The null check skips raising the event when nothing is subscribed.
        /// </summary>
        private void Clicked()
        {
            if (OnClickedEvent != null)
            {
                OnClickedEvent();
            }
        }

        protected abstract void OnClick();
    }
}
