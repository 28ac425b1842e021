/*
 * Closes the generic factory base over the local and the remote notification service interfaces.
 */
namespace WelbeVel.Notifications.Api
{
    public class LocalNotificationFactory : NotificationFactoryBase<ILocalNotification>
    {
    }

    public class RemoteNotificationFactory : NotificationFactoryBase<IRemoteNotification>
    {
    }
}
