/*
 * Static facade over one local and one remote notification service. The static constructor fetches
 * each service from its factory, applies the enabled flag persisted in PlayerPrefs to both, then
 * subscribes logging handlers to their events, all before the first use of any member.
 * SetEnabledState stores the flag and pushes it to both services. Posting, scheduling and
 * cancelling forward straight to the local service, and the event handlers only write to the Unity
 * log.
 */
#region

using System;
using UnityEngine;
using WelbeVel.Notifications.Api;

#endregion

namespace WelbeVel.Notifications
{
    public class NotificationManager
    {
        /// <summary>
        /// PlayerPrefs key holding the flag as an int, 1 for enabled and 0 for disabled.
        /// </summary>
        private const string _isEnabledPrefKey = "Notification_Manager_Enabled";
        /// <summary>
        /// Used when nothing has been stored yet, so notifications start enabled.
        /// </summary>
        private const int _defaultEnabledState = 1;
        private static LocalNotificationFactory _localNotificationFactory;
        private static RemoteNotificationFactory _remoteNotificationFactory;
        private static ILocalNotification _localNotificationService;
        private static IRemoteNotification _remoteNotificationService;
        private static bool _isInitialized;

        static NotificationManager()
        {
            _localNotificationFactory = new LocalNotificationFactory();
            _remoteNotificationFactory = new RemoteNotificationFactory();

            // Both services must exist before SetServicesEnabledState and RegisterEvents, which
            // call into them.
            _localNotificationService = _localNotificationFactory.GetNotificationService();
            _remoteNotificationService = _remoteNotificationFactory.GetNotificationService();

            // Re-applies the stored choice on startup: a stored 0 reads as false, so both services
            // start disabled.
            SetServicesEnabledState(IsEnabled);

            RegisterEvents();
        }

        private static bool IsEnabled
        {
            // Any nonzero value counts as enabled; a missing key yields the default 1, so true.
            get { return PlayerPrefs.GetInt(_isEnabledPrefKey, _defaultEnabledState) != 0; }

            // Stores true as 1 and false as 0.
            set { PlayerPrefs.SetInt(_isEnabledPrefKey, value ? 1 : 0); }
        }

        /// <summary>
        /// Runs only if an instance is created and later collected; because the subscriptions are
        /// static, it detaches the shared handlers from both services.
        /// </summary>
        ~NotificationManager()
        {
            UnregisterEvents();
        }

        /// <summary>
        /// Stores the flag before pushing it to the services, so the value read by GetEnabledState
        /// and the next static constructor run matches what the services were given.
        /// </summary>
        public static void SetEnabledState(bool isEnabled)
        {
            IsEnabled = isEnabled;
            SetServicesEnabledState(isEnabled);
        }

        /// <summary>
        /// Reads PlayerPrefs on every call instead of asking either service.
        /// </summary>
        public static bool GetEnabledState()
        {
            return IsEnabled;
        }

        /// <summary>
        /// Each call returns a fresh builder, so built notifications share no state.
        /// </summary>
        public static NotificationBuilder CreateNotification()
        {
            return new NotificationBuilder();
        }

        /// <summary>
        /// Forwards without checking the enabled flag; any gating is up to the local service.
        /// </summary>
        public static void PostLocalNotification(Notification notification)
        {
            _localNotificationService.PostLocalNotification(notification);
        }

        public static void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            _localNotificationService.ScheduleNotification(dateTime, notification);
        }

        public static void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval,
                                                         Notification notification)
        {
            _localNotificationService.ScheduleRepeatingNotification(dateTime, interval, notification);
        }

        /// <summary>
        /// The ID passes to the local service unchanged.
        /// </summary>
        public static void CancelNotification(string notificationID)
        {
            _localNotificationService.CancelNotification(notificationID);
        }

        public static void CancelAllNotifications()
        {
            _localNotificationService.CancelAllNotifications();
        }

        /// <summary>
        /// A service that is null is skipped rather than subscribed.
        /// </summary>
        private static void RegisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister += OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent += OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent += OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent += OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent += OnLocalNotificationReceivedEvent;
            }
        }

        /// <summary>
        /// Mirrors RegisterEvents; removing a handler that was never added is a no-op for C#
        /// events.
        /// </summary>
        private static void UnregisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister -= OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent -= OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent -= OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent -= OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent -= OnLocalNotificationReceivedEvent;
            }
        }

        /// <summary>
        /// Called from the static constructor and from SetEnabledState, giving both services the
        /// same value.
        /// </summary>
        private static void SetServicesEnabledState(bool isEnabled)
        {
            _localNotificationService.SetEnabledState(isEnabled);
            _remoteNotificationService.SetEnabledState(isEnabled);
        }

        #region Event Handling

        /// <summary>
        /// Expects a non-null notification; null Title or Text concatenate as empty text.
        /// </summary>
        private static void OnRemoteNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " +
                      notification.Text);
        }

        /// <summary>
        /// Logs the same fields as the received handler.
        /// </summary>
        private static void OnRemoteNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " +
                      notification.Text);
        }

        /// <summary>
        /// Logs the device token and the error text.
        /// </summary>
        private static void OnRemoteFinishedRegister(string deviceToken, string error)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - devicetoken : " + deviceToken + " || error : " + error);
        }

        /// <summary>
        /// Same logging as the remote handlers, for local notifications.
        /// </summary>
        private static void OnLocalNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " +
                      notification.Text);
        }

        private static void OnLocalNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + " " +
                      notification.Text);
        }

        #endregion
    }
}
