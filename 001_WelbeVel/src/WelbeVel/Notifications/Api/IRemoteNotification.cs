#region

using System;

#endregion

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// A platform's service for notifications pushed from a server. OnFinishedRegister passes the
    /// device token and the error text.
    /// </summary>
    public interface IRemoteNotification
    {
        event Action<string, string> OnFinishedRegister;
        event Action<Notification> OnNotificationClickedEvent;
        event Action<Notification> OnNotificationReceivedEvent;

        bool GetEnabledState();

        void RegisterForRemoteNotifications();

        void SetEnabledState(bool isEnabled);

        void UnRegisterForRemoteNotifiations();
    }
}
