using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using UnityEngine;
using Xunit;

/// <summary>HeyzapAdNetwork as a game joins it: a HeyzapHandler in the scene, then a new network initialised.</summary>
public class AdTests
{
    private readonly StringWriter _output = new StringWriter();
    /// <summary>
    /// Each subscribed event appends "&lt;format&gt; &lt;verb&gt; &lt;tag&gt;", so an Equal on this
    /// list checks which events fired, their tags and their order all at once.
    /// </summary>
    private readonly List<string> _events = new List<string>();
    /// <summary>
    /// Kept so the callback test can call the handler's show methods directly instead of going
    /// through the network.
    /// </summary>
    private readonly HeyzapHandler _handler;
    private readonly HeyzapAdNetwork _network = new HeyzapAdNetwork();

    public AdTests()
    {
        // xUnit builds a new instance for each test, so this reset runs per test and stops objects
        // and output from an earlier test leaking into this one.
        StandIn.Reset();
        StandIn.Output = _output;
        // The handler goes into the scene before Init, the order in which a game joins the
        // network.
        _handler = new GameObject("Ads").AddComponent<HeyzapHandler>();
        _network.Init();
        // Subscribing only after Init means anything Init itself raises never reaches _events.
        _network.OnInterstitialAdAvailableEvent += tag => _events.Add("interstitial available " + tag);
        _network.OnInterstitialAdShowEvent += tag => _events.Add("interstitial show " + tag);
        _network.OnInterstitialAdHideEvent += tag => _events.Add("interstitial hide " + tag);
        _network.OnInterstitialAdShowFailedEvent += tag => _events.Add("interstitial failed " + tag);
        _network.OnRewardedVideoAdAvailableEvent += tag => _events.Add("rewarded available " + tag);
        _network.OnRewardedVideoAdShowEvent += tag => _events.Add("rewarded show " + tag);
        _network.OnRewardedVideoAdResultCompleteEvent += tag => _events.Add("rewarded complete " + tag);
        _network.OnRewardedVideoAdHideEvent += tag => _events.Add("rewarded hide " + tag);
        _network.OnBannerAdLoadedEvent += tag => _events.Add("banner loaded " + tag);
    }

    [Fact]
    public void InterstitialsPreloadShowAndAreUsedUpWithAndWithoutTag()
    {
        // An untagged call uses the tag "default", as the event strings show, and one show
        // consumes its preload, so availability goes true and then back to false.
        Assert.False(_network.IsInterstitialAdAvailable());
        _network.PreloadInterstitialAd();
        Assert.True(_network.IsInterstitialAdAvailable());
        _network.ShowInterstitialAd();
        Assert.False(_network.IsInterstitialAdAvailable());
        Assert.Equal(new[] { "interstitial available default", "interstitial show default", "interstitial hide default" }, _events);

        // A tagged preload is kept apart from the default slot: "level" reports available while
        // the untagged check still reports false.
        _network.PreloadInterstitialAd("level");
        Assert.True(_network.IsInterstitialAdAvailable("level"));
        Assert.False(_network.IsInterstitialAdAvailable());
        _network.ShowInterstitialAd("level");
        Assert.False(_network.IsInterstitialAdAvailable("level"));
        Assert.Contains("Ad: interstitial level shows", _output.ToString());
    }

    [Fact]
    public void RewardedVideosPreloadShowAndRewardWithAndWithoutTag()
    {
        // Expected rewarded order is available, show, complete, hide; "complete" is the reward
        // signal.
        _network.PreloadRewardedVideoAd("bonus");
        Assert.True(_network.IsRewardedVideoAvailable("bonus"));
        Assert.False(_network.IsRewardedVideoAvailable());
        _network.ShowRewardedVideoAds("bonus");
        Assert.False(_network.IsRewardedVideoAvailable("bonus"));
        Assert.Equal(new[] { "rewarded available bonus", "rewarded show bonus", "rewarded complete bonus", "rewarded hide bonus" }, _events);

        _network.PreloadRewardedVideoAd();
        Assert.True(_network.IsRewardedVideoAvailable());
        _network.ShowRewardedVideoAds();
        Assert.False(_network.IsRewardedVideoAvailable());
        Assert.Contains("Ad: rewarded video default shows", _output.ToString());
    }

    [Fact]
    public void ForwardersPassEveryEventOfEachFormat()
    {
        // Two full rounds, so a forwarder that passed only its first event would leave a count of
        // 1 instead of 2.
        for (int i = 0; i < 2; i++)
        {
            _network.PreloadInterstitialAd();
            _network.ShowInterstitialAd();
            _network.PreloadRewardedVideoAd();
            _network.ShowRewardedVideoAds();
            _network.ShowBannerAd();
        }

        // Counting one event per format covers the interstitial, rewarded and banner forwarders
        // separately.
        Assert.Equal(2, _events.Count(e => e == "interstitial hide default"));
        Assert.Equal(2, _events.Count(e => e == "rewarded complete default"));
        Assert.Equal(2, _events.Count(e => e == "banner loaded default"));
    }

    [Fact]
    public void ADisabledFormatNeitherPreloadsShowsNorReportsAvailable()
    {
        // The default interstitial is preloaded while still enabled, so the later checks can tell
        // hiding apart from forgetting.
        _network.PreloadInterstitialAd();
        _network.SetInterstitialAdEnabledState(false);

        Assert.False(_network.IsInterstitialAdEnabled);
        // While disabled, availability reads false even though a preload exists, and the later
        // preload and show add no events.
        Assert.False(_network.IsInterstitialAdAvailable());
        _network.PreloadInterstitialAd("other");
        _network.ShowInterstitialAd();
        Assert.Equal(new[] { "interstitial available default" }, _events);

        _network.SetInterstitialAdEnabledState(true);
        // Re-enabling brings back the earlier default preload, while "other", requested during the
        // disabled spell, was never preloaded.
        Assert.True(_network.IsInterstitialAdAvailable());
        Assert.False(_network.IsInterstitialAdAvailable("other"));

        // A network's first call may be a setter.
        new HeyzapAdNetwork().SetRewardedVideoAdEnabledState(false);
        // The false comes from the fresh network built on the line above, so the test expects the
        // enabled state to be shared by every HeyzapAdNetwork instance.
        Assert.False(_network.IsRewardedVideoAdEnabled);
    }

    [Fact]
    public void ShowCallbacksFollowTheOutcomeOfThatShow()
    {
        List<string> calls = new List<string>();
        // The tag "missing" was never preloaded, so only the failure callback runs and the network
        // reports "interstitial failed missing".
        _handler.ShowInterstitialAd("missing", () => calls.Add("closed"), () => calls.Add("failed"));
        _handler.PreloadRewardedVideoAd();
        // The first rewarded show uses the preload and runs reward then closed; the second finds
        // nothing left and runs failed, giving failed, reward, closed, failed.
        _handler.ShowRewardedVideoAd(() => calls.Add("reward"), () => calls.Add("closed"), () => calls.Add("failed"));
        _handler.ShowRewardedVideoAd(() => calls.Add("reward"), () => calls.Add("closed"), () => calls.Add("failed"));

        Assert.Equal(new[] { "failed", "reward", "closed", "failed" }, calls);
        Assert.Contains("interstitial failed missing", _events);
    }

    [Fact]
    public void BannersShowHideAndDestroy()
    {
        // Banners start enabled; after SetBannerAdEnabledState(false) the last show raises no
        // second loaded event and prints nothing.
        Assert.True(_network.IsBannerAdEnabled);
        _network.ShowBannerAd();
        _network.HideBannerAd();
        _network.DestroyBannerAd();
        _network.SetBannerAdEnabledState(false);
        _network.ShowBannerAd();

        Assert.Equal(new[] { "banner loaded default" }, _events);
        // Equal on the whole output means the three banner calls print exactly these lines and
        // nothing else.
        Assert.Equal("Ad: banner shows at position 0\nAd: banner hidden\nAd: banner destroyed\n", _output.ToString());
    }

    [Fact]
    public void TheTestScreenLogsEveryAdEventInItsCappedLabelList()
    {
        Scene scene = new Scene("HeyzapHandler", "HeyzapTest");

        // Play runs the commands in order and returns what they printed; "show _contentParent"
        // lists the screen's labels. The rewarded show has no preload behind it, so it logs "Show
        // Failed".
        string shown = scene.Play("click _preloadInterstitialButton", "click _showInterstitialButton",
                                  "click _showRewardedVideoButton", "show _contentParent");
        Assert.Contains("children=[\"Preloaded InterstitialAd with ad tag : default\", \"Show InterstitialAd with ad tag : default\", "
                        + "\"Show Failed RewardedVideoAd with ad tag : default\"]", shown);

        // Three labels plus 18 more make 21. Afterwards the oldest "Preloaded" label is gone and
        // the list starts at "Show InterstitialAd", so 20 labels remain.
        for (int i = 0; i < 18; i++)
        {
            scene.Play("click _isRewardedVideoAvailablelButton");
        }
        string capped = scene.Play("show _contentParent");
        Assert.DoesNotContain("Preloaded", capped);
        Assert.Equal(18, capped.Split("IsRewardedVideoAvailable : False").Length - 1);
        Assert.Contains("children=[\"Show InterstitialAd with ad tag : default\", \"Show Failed", capped);

        // The buttons still work once the screen is disabled and enabled again.
        Scene.Find("HeyzapTest").SetActive(false);
        // Disabling and re-enabling the screen must leave its button listeners attached, which the
        // click checked next shows.
        Scene.Find("HeyzapTest").SetActive(true);
        Assert.Contains("IsInterstitialAvailable : False", scene.Play("click _isInterstitialAvailableButton", "show _contentParent"));
    }
}
