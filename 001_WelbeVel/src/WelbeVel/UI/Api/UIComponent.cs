/*
 * Base for UI components with an on/off state that also drives the MonoBehaviour's enabled flag
 * and tells OnStateChanged listeners.
 */
#region

using System;

using UnityEngine;

using WelbeVel.Common.Api;

#endregion

namespace WelbeVel.UI.Api
{
    public abstract class UIComponent : MonoBehaviour, ITogglable
    {
        public event Action<bool> OnStateChanged;

        /// <summary>
        /// Starts false whatever the initial enabled flag is, so the first Toggle call sets it to
        /// true.
        /// </summary>
        protected bool _state;

        public bool State
        {
            get { return _state; }
        }

        public virtual void SetState(bool state)
        {
            _state = state;
            // Changing enabled on an active GameObject triggers OnEnable or OnDisable, which is
            // where the button and toggle bases attach and detach their listeners.
            enabled = _state;

            if (OnStateChanged != null)
            {
                OnStateChanged(_state);
            }
        }

        public virtual void Toggle()
        {
            SetState(!_state);
        }
    }
}
