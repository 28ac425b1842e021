/*
 * Fluent builder that fills one Notification through chained setters and returns it from Build.
 */
#region

using System.Collections.Generic;

#endregion

namespace WelbeVel.Notifications.Api
{
    public class NotificationBuilder
    {
        protected Notification _notification;

        public NotificationBuilder()
        {
            _notification = new Notification();
        }

        public NotificationBuilder SetTitle(string title)
        {
            _notification.Title = title;
            return this;
        }

        public NotificationBuilder SetText(string text)
        {
            _notification.Text = text;
            return this;
        }

        public NotificationBuilder AddUserData(string key, string value)
        {
            // UserData stays null until the first pair is added, so a notification built without
            // AddUserData carries null rather than an empty dictionary.
            if (_notification.UserData == null)
                _notification.UserData = new Dictionary<string, string>();

            // Dictionary.Add throws on a duplicate or null key.
            _notification.UserData.Add(key, value);

            return this;
        }

        /// <summary>
        /// Returns the same instance on every call, so setter calls made after Build still change
        /// the notification already returned.
        /// </summary>
        public Notification Build()
        {
            return _notification;
        }
    }
}
