// The WelbeVel library used as a game would use it: ads, notifications and a popup, run through
// the engine stand-in, printing what comes back.
using System;
using System.Linq;

using UnityEngine;

using WelbeVel.Notifications;
using WelbeVel.Notifications.Api;
using WelbeVel.UI.Impl;

// Ads: the handler sits in the scene; the game talks to it through the network.
new GameObject("Ads").AddComponent<HeyzapHandler>();
HeyzapAdNetwork ads = new HeyzapAdNetwork();
ads.Init();
ads.OnInterstitialAdAvailableEvent += tag => Console.WriteLine("interstitial available: " + tag);
ads.OnInterstitialAdHideEvent += tag => Console.WriteLine("interstitial closed: " + tag);
ads.OnRewardedVideoAdResultCompleteEvent += tag => Console.WriteLine("reward earned: " + tag);
ads.OnBannerAdLoadedEvent += tag => Console.WriteLine("banner loaded: " + tag);

ads.PreloadInterstitialAd();
Console.WriteLine("interstitial ready: " + ads.IsInterstitialAdAvailable());
ads.ShowInterstitialAd();
ads.PreloadRewardedVideoAd();
Console.WriteLine("rewarded video ready: " + ads.IsRewardedVideoAvailable());
ads.ShowRewardedVideoAds();
ads.ShowBannerAd();
ads.HideBannerAd();

// Notifications: the player's choice is saved, then a notification is built and posted.
NotificationManager.SetEnabledState(false);
Console.WriteLine("notifications on: " + NotificationManager.GetEnabledState());
NotificationManager.SetEnabledState(true);
Console.WriteLine("notifications on: " + NotificationManager.GetEnabledState());
Notification notification = NotificationManager.CreateNotification().SetTitle("Tidy time").SetText("The toys are waiting.").Build();
NotificationManager.PostLocalNotification(notification);
Console.WriteLine("posted: " + notification.Title + " - " + notification.Text);

// Popups: the runner shows the popup in the next frame; the player presses Yes.
PopupHandler.Show(PopupBuilder.DefaultYesNoPopup(null, null, "Clean up?", "Put the toys away now?"),
                  (button, result) => Console.WriteLine("popup answered: " + button + ", " + result));
StandIn.Run(StandIn.Step);
PopupBase popup = StandIn.Scene.Select(g => g.GetComponent<PopupBase>()).First(p => p != null && p.gameObject.activeSelf);
Console.WriteLine("popup shows: " + string.Join(" / ", popup.Labels.Select(label => label.TextComponent.text)));
popup.Buttons[0].ButtonComponent.onClick.Invoke();
