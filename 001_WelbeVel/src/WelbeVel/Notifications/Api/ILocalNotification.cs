#region

using System;

#endregion

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// A platform's service for notifications that the device posts by itself, now or at a time.
    /// </summary>
    public interface ILocalNotification
    {
        event Action<Notification> OnNotificationClickedEvent;
        event Action<Notification> OnNotificationReceivedEvent;

        void CancelAllNotifications();

        void CancelNotification(string notificationID);

        bool GetEnabledState();

        void PostLocalNotification(Notification notification);

        void ScheduleNotification(DateTime dateTime, Notification notification);

        void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval,
                                           Notification notification);

        void SetEnabledState(bool isEnabled);
    }
}
