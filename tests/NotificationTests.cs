/*
 * Checks NotificationUI's saved on/off choice in PlayerPrefs under "Notification_Manager_Enabled",
 * and the NotificationManager builder from which the platform calls take a notification.
 */
using System;

using UnityEngine;
using WelbeVel.Notifications;
using WelbeVel.Notifications.Api;
using Xunit;

public class NotificationTests
{
    [Fact]
    public void TheChoiceStartsOnAndIsSavedAndReadBack()
    {
        // With the key deleted, the choice reads as enabled.
        PlayerPrefs.DeleteAll();
        NotificationUI ui = new GameObject("Settings").AddComponent<NotificationUI>();
        Assert.True(ui.IsNotificationsEnabled());

        ui.DisableNotifications();
        // The default argument is 1, so reading 0 shows that 0 was actually written.
        Assert.Equal(0, PlayerPrefs.GetInt("Notification_Manager_Enabled", 1));
        Assert.False(NotificationManager.GetEnabledState());

        ui.ToggleEnabledState(true);
        Assert.Equal(1, PlayerPrefs.GetInt("Notification_Manager_Enabled", 0));

        // A stored value of 2 still reads as enabled.
        PlayerPrefs.SetInt("Notification_Manager_Enabled", 2);
        Assert.True(ui.IsNotificationsEnabled());
    }

    [Fact]
    public void CreateNotificationBuildsOneThatThePlatformServiceTakes()
    {
        NotificationBuilder builder = NotificationManager.CreateNotification().SetTitle("Bath time").SetText("The tub is full").AddUserData("level", "D2");
        Notification notification = builder.Build();

        Assert.Equal(("Bath time", "The tub is full", "D2"), (notification.Title, notification.Text, notification.UserData["level"]));
        // A repeated user-data key throws ArgumentException, and a notification built with no user
        // data has null UserData.
        Assert.Throws<ArgumentException>(() => builder.AddUserData("level", "D1"));
        Assert.Null(NotificationManager.CreateNotification().Build().UserData);

        // These platform calls only have to complete without throwing.
        NotificationManager.PostLocalNotification(notification);
        NotificationManager.ScheduleNotification(DateTime.Now.AddHours(1), notification);
        NotificationManager.ScheduleRepeatingNotification(DateTime.Now.AddDays(1), NotificationRepeatInterval.Day, notification);
        NotificationManager.CancelNotification("1");
        NotificationManager.CancelAllNotifications();
    }
}
