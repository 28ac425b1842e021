/*
 * Unity component whose public methods read or set NotificationManager's enabled state, which
 * persists the choice and applies it to both services.
 */
using UnityEngine;

namespace WelbeVel.Notifications
{
    public class NotificationUI : MonoBehaviour
    {
        public void EnableNotifications()
        {
            NotificationManager.SetEnabledState(true);
        }

        public void DisableNotifications()
        {
            NotificationManager.SetEnabledState(false);
        }

        /// <summary>
        /// Takes the new state as a bool, so it can be bound to a toggle's value-changed event.
        /// </summary>
        public void ToggleEnabledState(bool isEnabled)
        {
            NotificationManager.SetEnabledState(isEnabled);
        }

        public bool IsNotificationsEnabled()
        {
            return NotificationManager.GetEnabledState();
        }
    }
}
