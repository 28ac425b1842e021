/*
 * Remote notification service whose registration, unregistration and SetEnabledState calls do
 * nothing; GetEnabledState always returns false and it contains no code that raises its three
 * events.
 */
#region

using System;
using WelbeVel.Notifications.Api;

#endregion

namespace WelbeVel.Notifications.Impl
{
    public class NullRemoteNotificationService : IRemoteNotification
    {
        public event Action<string, string> OnFinishedRegister;
        public event Action<Notification> OnNotificationClickedEvent;
        public event Action<Notification> OnNotificationReceivedEvent;

        public bool GetEnabledState()
        {
            return false;
        }

        public void RegisterForRemoteNotifications()
        {
        }

        public void SetEnabledState(bool isEnabled)
        {
        }

        public void UnRegisterForRemoteNotifiations()
        {
        }
    }
}
