#region

using WelbeVel.Notifications.Impl;

#endregion

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Hands out the notification service of type T for the platform the program runs on.
    /// </summary>
    public abstract class NotificationFactoryBase<T> where T : class
    {
        /// <summary>
        /// The null services are the only ones there are, so every platform gets them; null for a
        /// type that has no service.
        /// </summary>
        public T GetNotificationService()
        {
            if (typeof(T) == typeof(ILocalNotification))
            {
                return new NullLocalNotificationService() as T;
            }

            if (typeof(T) == typeof(IRemoteNotification))
            {
                return new NullRemoteNotificationService() as T;
            }

            return null;
        }
    }
}
