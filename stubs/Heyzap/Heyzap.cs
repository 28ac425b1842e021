// Stand-in for the Heyzap ad SDK, an ad service that is not rebuilt here: no network and no real
// ads, only the members that HeyzapHandler calls. A fetch makes that tag's ad available and
// reports "available" ("fetch_failed" before Start); a show of an available ad reports "show",
// then "incentivized_result_complete" for rewarded video, then "hide", and uses the ad up; a show
// with nothing fetched reports "failed". A banner reports "loaded" when shown ("error" before
// Start). What a player would see is printed through the engine stand-in.
using UnityEngine;

namespace Heyzap
{
    /// <summary>Receives each display state with the ad tag it is about.</summary>
    public delegate void AdDisplayListener(string state, string tag);

    public static class HeyzapAds
    {
        /// <summary>The tag of an ad fetched or shown without one.</summary>
        public const string DefaultTag = "default";

        internal static bool started;

        public static void Start(string publisherId)
        {
            started = true;
        }
    }

    public static class HZBannerAd
    {
        private static AdDisplayListener _listener;

        public static void SetDisplayListener(AdDisplayListener listener)
        {
            _listener = listener;
        }

        public static void Show(int position)
        {
            if (!HeyzapAds.started)
            {
                _listener?.Invoke("error", HeyzapAds.DefaultTag);
                return;
            }
            StandIn.Print("Ad: banner shows at position " + position);
            _listener?.Invoke("loaded", HeyzapAds.DefaultTag);
        }

        public static void Hide()
        {
            StandIn.Print("Ad: banner hidden");
        }

        public static void Destroy()
        {
            StandIn.Print("Ad: banner destroyed");
        }
    }

    /// <summary>A fullscreen format: interstitials, or incentivized (rewarded) videos.</summary>
    public sealed class HZFullscreenAd
    {
        public static readonly HZFullscreenAd Interstitial = new HZFullscreenAd("interstitial", false);
        public static readonly HZFullscreenAd Incentivized = new HZFullscreenAd("rewarded video", true);

        private readonly System.Collections.Generic.HashSet<string> _fetched = new System.Collections.Generic.HashSet<string>();
        private readonly string _kind;
        private readonly bool _rewarded;
        private AdDisplayListener _listener;

        private HZFullscreenAd(string kind, bool rewarded)
        {
            _kind = kind;
            _rewarded = rewarded;
        }

        public void SetDisplayListener(AdDisplayListener listener)
        {
            _listener = listener;
        }

        public void Fetch(string tag)
        {
            tag = tag ?? HeyzapAds.DefaultTag;
            if (!HeyzapAds.started)
            {
                Report("fetch_failed", tag);
                return;
            }
            _fetched.Add(tag);
            Report("available", tag);
        }

        public bool IsAvailable(string tag)
        {
            return _fetched.Contains(tag ?? HeyzapAds.DefaultTag);
        }

        public void Show(string tag)
        {
            tag = tag ?? HeyzapAds.DefaultTag;
            if (!_fetched.Remove(tag))
            {
                Report("failed", tag);
                return;
            }
            StandIn.Print("Ad: " + _kind + " " + tag + " shows");
            Report("show", tag);
            if (_rewarded)
            {
                Report("incentivized_result_complete", tag);
            }
            Report("hide", tag);
        }

        private void Report(string state, string tag)
        {
            _listener?.Invoke(state, tag);
        }
    }
}
