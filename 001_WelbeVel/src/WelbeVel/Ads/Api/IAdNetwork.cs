/*
 * Describes one ad network: all three ad formats, their events, initialization and an Identifier.
 */
namespace WelbeVel.Ads.Api
{
    public interface IAdNetwork : IInterstitialAd, IRewardedVideoAd, IBannerAd, IAdNetworkInit, IInterstitialAdEvents, IRewardedVideoAdEvents, IBannerAdEvents
    {
        #region Properties

        string Identifier { get; }

        #endregion Properties
    }
}
