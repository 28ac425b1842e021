/*
 * Defines the app-facing ad surface for banners, interstitials and rewarded videos: enabled flags
 * with setters, availability checks, preloading and showing, most of them with an overload that
 * takes a tag string. It inherits the three event interfaces, so callers can listen for results as
 * well as pass callbacks per call. Show methods take Action callbacks for success, close and
 * failure.
 */
namespace WelbeVel.Ads.Api
{
    using System;

    using WelbeVel.Models;

    public interface IAdHandler : IBannerAdEvents, IInterstitialAdEvents, IRewardedVideoAdEvents
    {
        #region Properties
        string Identifier { get; }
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

        /// <summary>
        /// There is no parameterless interstitial overload, so callers either pass both callbacks
        /// or use the tag form, whose callbacks default to null.
        /// </summary>
        void ShowInterstitialAd(Action onClosed, Action onFailed);

        void ShowInterstitialAd(string tag, Action onClosed = null, Action onFailed = null);

        void ShowRewardedVideoAd(Action onSucces = null, Action onClosed = null, Action onFailed = null);

        void ShowRewardedVideoAd(string tag, Action onSucces, Action onClosed, Action onFailed);

        void ShowBannerAd(int position);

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
}
