/*
 * Local notification service whose posting, scheduling and cancelling methods do nothing; it
 * stores no enabled state and contains no code that raises its two events, so subscribers never
 * hear from it.
 */
#region

using System;

using WelbeVel.Notifications.Api;

#endregion

namespace WelbeVel.Notifications.Impl
{
    public class NullLocalNotificationService : ILocalNotification
    {
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;

        public void CancelAllNotifications()
        {
        }

        public void CancelNotification(string notificationID)
        {
        }

        /// <summary>
        /// Reports false whatever was last passed to SetEnabledState, because that call keeps
        /// nothing.
        /// </summary>
        public bool GetEnabledState()
        {
            return false;
        }

        public void PostLocalNotification(Notification notification)
        {
        }

        public void ScheduleNotification(System.DateTime dateTime, Notification notification)
        {
        }

        public void ScheduleRepeatingNotification(System.DateTime dateTime, NotificationRepeatInterval interval,
                                                  Notification notification)
        {
        }

        public void SetEnabledState(bool isEnabled)
        {
        }
    }
}
