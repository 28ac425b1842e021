/*
 * Plain notification data: a title, body text and optional string key/value user data.
 */
#region

using System.Collections.Generic;

#endregion

namespace WelbeVel.Notifications.Api
{
    public class Notification
    {
        public string Title;
        public string Text;
        public IDictionary<string, string> UserData;
    }
}
