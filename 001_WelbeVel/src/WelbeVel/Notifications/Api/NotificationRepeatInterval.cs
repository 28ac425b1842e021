namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// How often a repeating notification comes back.
    /// </summary>
    public enum NotificationRepeatInterval
    {
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Year
    }
}
