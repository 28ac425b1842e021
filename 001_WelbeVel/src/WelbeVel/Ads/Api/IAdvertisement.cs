/*
 * Declares the ad contracts on two levels. IAdvertisement is the app-facing front that exposes its
 * IAdHandler and mirrors the handler's calls. IBannerAd, IInterstitialAd and IRewardedVideoAd are
 * per-format contracts that IAdNetwork combines. Each format contract inherits its events
 * interface, and every event passes a single string. IRewardReaction is a standalone one-method
 * action.
 */
namespace WelbeVel.Ads.Api
{
    using System;

    /// <summary>
    /// Adds parameterless ShowInterstitialAd and ShowRewardedVideoAd to the handler's surface. It
    /// drops ShowBannerAd(int) and declares no default callback values, so every callback overload
    /// needs all of its arguments.
    /// </summary>
    public interface IAdvertisement
    {
        #region Properties
        IAdHandler AdHandler { get; }
        bool IsBannerAdEnabled { get; }
        bool IsInterstitialAdEnabled { get; }
        bool IsRewardedVideoAdEnabled { get; }
        #endregion Properties

        #region Methods

        #region CheckAvailability

        bool IsInterstitialAdAvailable();
        bool IsInterstitialAdAvailable(string tag);
        bool IsRewardedVideoAdAvailable();
        bool IsRewardedVideoAdAvailable(string tag);
        #endregion CheckAvailability

        void SetBannerAdEnabledState(bool isEnabled);

        void SetInterstitialAdEnabledState(bool isEnabled);

        void SetRewardedVideoAdEnabledState(bool isEnabled);

        #region ShowIA

        void ShowInterstitialAd();
        void ShowInterstitialAd(Action onClosed, Action onFailed);

        void ShowInterstitialAd(string tag, Action onClosed, Action onFailed);

        void ShowRewardedVideoAd();

        void ShowRewardedVideoAd(Action onSucces, Action onClosed, Action onFailed);

        void ShowRewardedVideoAd(string tag, Action onSucces, Action onClosed, Action onFailed);

        void ShowBannerAd();

        void HideBannerAd();
        #endregion ShowIA

        #region PreloadAd
        void PreloadInterstitialAd();

        void PreloadInterstitialAd(string tag);

        void PreloadRewardedVideoAd();

        void PreloadRewardedVideoAd(string tag);
        #endregion PreloadAd

        #endregion Methods
    }
    #region Implementation IBannerAdEvents

    /// <summary>
    /// Banner contract for a network; beyond the front's calls it adds DestroyBannerAd and an
    /// IsBannerAdAvailable check.
    /// </summary>
    public interface IBannerAd : IBannerAdEvents
    {
        #region Properties
        bool IsBannerAdEnabled { get; }
        #endregion Properties

        #region Methods
        void SetBannerAdEnabledState(bool isEnabled);

        void ShowBannerAd();

        void HideBannerAd();

        void DestroyBannerAd();

        bool IsBannerAdAvailable();
        #endregion Methods
    }

    /// <summary>
    /// Banner events, loaded and error, each with one string argument.
    /// </summary>
    public interface IBannerAdEvents
    {
        #region Events
        event Action<string> OnBannerAdLoadedEvent;

        event Action<string> OnBannerAdErrorEvent;
        #endregion Events
    }
    #endregion Implementation IBannerAdEvents
    #region Implementation IInterstitialAd
    /// <summary>
    /// Interstitial contract for a network. Its show methods take no callbacks, so outcomes can
    /// only be observed through IInterstitialAdEvents.
    /// </summary>
    public interface IInterstitialAd : IInterstitialAdEvents
    {
        #region Properties
        bool IsInterstitialAdEnabled { get; }
        #endregion Properties

        #region Methods

        void SetInterstitialAdEnabledState(bool isEnabled);

        void PreloadInterstitialAd();

        void PreloadInterstitialAd(string tag);
       
        void ShowInterstitialAd();

        void ShowInterstitialAd(string tag);

        /// <summary>
        /// The tag overload asks about one tag, while the untagged form leaves the choice to the
        /// implementation.
        /// </summary>
        bool IsInterstitialAdAvailable();
        bool IsInterstitialAdAvailable(string tag);
        #endregion Methods
    }

    /// <summary>
    /// Seven interstitial events, covering availability, show, hide, show and fetch failures, and
    /// audio start and finish.
    /// </summary>
    public interface IInterstitialAdEvents
    {
        #region Events
        event Action<string> OnInterstitialAdAvailableEvent;

        event Action<string> OnInterstitialAdShowEvent;

        event Action<string> OnInterstitialAdHideEvent;

        event Action<string> OnInterstitialAdShowFailedEvent;

        event Action<string> OnInterstitialAdFetchFailedEvent;

        event Action<string> OnInterstitialAdAudioStartedEvent;

        event Action<string> OnInterstitialAdAudioFinishedEvent;
        #endregion Events
    }

    #endregion Implementation IInterstitialAd
    #region Implementation IRewardedVideoAd
    /// <summary>
    /// Rewarded video contract for networks. As with interstitials, its Show methods take no
    /// callbacks; the reward arrives through OnRewardedVideoAdResultCompleteEvent.
    /// </summary>
    public interface IRewardedVideoAd : IRewardedVideoAdEvents
    {
        #region Properties
        bool IsRewardedVideoAdEnabled { get; }
        #endregion Properties

        #region Methods

        void SetRewardedVideoAdEnabledState(bool isEnabled);

        void PreloadRewardedVideoAd();

        void PreloadRewardedVideoAd(string tag);

        /// <summary>
        /// These are spelled ShowRewardedVideoAds and, below, IsRewardedVideoAvailable, unlike the
        /// handler and front names, so a class implementing both kinds of interface must provide
        /// each spelling.
        /// </summary>
        void ShowRewardedVideoAds();

        void ShowRewardedVideoAds(string tag);

        bool IsRewardedVideoAvailable();
        bool IsRewardedVideoAvailable(string tag);
        #endregion Methods
    }

    /// <summary>
    /// The same events as the interstitial set plus OnRewardedVideoAdResultCompleteEvent, eight in
    /// all.
    /// </summary>
    public interface IRewardedVideoAdEvents
    {
        #region Events
        event Action<string> OnRewardedVideoAdAvailableEvent;

        event Action<string> OnRewardedVideoAdShowEvent;

        event Action<string> OnRewardedVideoAdHideEvent;

        event Action<string> OnRewardedVideoAdShowFailedEvent;

        event Action<string> OnRewardedVideoAdFetchFailedEvent;

        event Action<string> OnRewardedVideoAdResultCompleteEvent;

        event Action<string> OnRewardedVideoAdAudioStartedEvent;

        event Action<string> OnRewardedVideoAdAudioFinishedEvent;
        #endregion Events
    }

    #endregion Implementation IRewardedVideoAd

    #region Rewards
    /// <summary>
    /// A single Apply action with no arguments and no result; these contracts do not say when it is
    /// called.
    /// </summary>
    public interface IRewardReaction
    {
        #region Methods
        void Apply();
        #endregion Methods
    }
    #endregion Rewards
}
