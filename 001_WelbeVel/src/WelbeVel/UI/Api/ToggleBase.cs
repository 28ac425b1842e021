/*
 * Base for toggle components. Awake caches the required Toggle; while enabled, each value change
 * goes to the subclass's OnValueChanged first and then to OnValueChangedEvent subscribers.
 */
#region

using System;

using UnityEngine;
using UnityEngine.UI;

#endregion

namespace WelbeVel.UI.Api
{
    [RequireComponent(typeof (Toggle))]
    public abstract class ToggleBase : UIComponent, IToggle
    {
        public event Action<bool> OnValueChangedEvent;

        protected Toggle _toggle;

        public Toggle ToggleComponent
        {
            get { return _toggle; }
        }

        protected virtual void Awake()
        {
            _toggle = GetComponent<Toggle>();
        }

        /// <summary>
        /// Listeners are added on enable and removed on disable, so a component switched off
        /// through SetState(false) misses value changes made in the meantime.
        /// </summary>
        protected virtual void OnEnable()
        {
            _toggle.onValueChanged.AddListener(OnValueChanged);
            _toggle.onValueChanged.AddListener(ValueChanged);
        }

        protected virtual void OnDisable()
        {
            _toggle.onValueChanged.RemoveListener(OnValueChanged);
            _toggle.onValueChanged.RemoveListener(ValueChanged);
        }

        /// <summary>
        /// Relays the new value to subscribers; the null check skips raising the event when nothing
        /// is subscribed.
        /// </summary>
        private void ValueChanged(bool isOn)
        {
            if (OnValueChangedEvent != null)
            {
                OnValueChangedEvent(isOn);
            }
        }

        protected abstract void OnValueChanged(bool isOn);
    }
}
