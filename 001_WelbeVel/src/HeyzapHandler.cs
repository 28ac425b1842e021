/*
 * Wraps the ad SDK behind IAdHandler. Awake records the instance and calls Init, which starts the
 * SDK with the inspector's publisher id and registers one display listener per format. Show and
 * preload calls first check that format's enabled flag, and show calls keep the caller's callbacks
 * in fields. The SDK reports string states back through the listeners, which raise the matching
 * public event with the tag, then run at most one stored callback and drop the rest. Untagged
 * overloads pass HeyzapAds.DefaultTag.
 */
using System;

using Heyzap;

using UnityEngine;

using WelbeVel.Ads.Api;

/// <summary>
/// Scene singleton over the Heyzap SDK. It starts the SDK once and turns every SDK display state
/// into the matching event, with the ad's tag.
/// </summary>
public class HeyzapHandler : MonoBehaviour, IAdHandler
{
	/// <summary>
	/// Position the parameterless ShowBannerAd hands to HZBannerAd.Show.
	/// </summary>
	private const int _defaultBannerPosition = 0;

	#region Attributes

	/// <summary>
	/// Read only by Init, as the argument of HeyzapAds.Start.
	/// </summary>
	[SerializeField] private string _publisherId;

	/// <summary>
	/// Set before the SDK calls, so Awake and any later Init call together start the SDK once.
	/// </summary>
	private bool _isInitialized;
	/// <summary>
	/// Each format starts enabled and only its setter changes it. Show, preload and availability
	/// calls read the flag, but HideBannerAd and DestroyBannerAd do not.
	/// </summary>
	private bool _isBannerAdEnabled = true;
	private bool _isInterstitialAdEnabled = true;
	private bool _isRewardedVideoAdEnabled = true;

	/// <summary>
	/// Callbacks of the show in progress for each format; an outcome calls its callback once.
	/// </summary>
	private Action _onInterstitialClosed, _onInterstitialFailed;
	private Action _onRewardedVideoSucces, _onRewardedVideoClosed, _onRewardedVideoFailed;

	#endregion

	/// <summary>
	/// Null until a HeyzapHandler is in the scene.
	/// </summary>
	public static HeyzapHandler Instance { get; private set; }

	#region MonoHandlers

	/// <summary>
	/// Runs when the component is added, so putting a HeyzapHandler in the scene starts the SDK
	/// with no further call.
	/// </summary>
	private void Awake()
	{
		Instance = this;
		Init();
	}

	/// <summary>
	/// Clears Instance only while it still points here, so destroying an older handler does not
	/// clear a newer one set by its own Awake.
	/// </summary>
	private void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	#endregion

	/// <summary>
	/// Starts the SDK and listens to its display states; later calls do nothing.
	/// </summary>
	public void Init()
	{
		if (_isInitialized)
		{
			return;
		}

		_isInitialized = true;
		HeyzapAds.Start(_publisherId);
		// Each format keeps one listener, so a later SetDisplayListener would replace these.
		HZFullscreenAd.Interstitial.SetDisplayListener(OnInterstitialAdState);
		HZFullscreenAd.Incentivized.SetDisplayListener(OnRewardedVideoAdState);
		HZBannerAd.SetDisplayListener(OnBannerAdState);
	}

	#region IAdHandler implementation

	public string Identifier
	{
		get { return "Heyzap"; }
	}

	public bool IsBannerAdEnabled
	{
		get { return _isBannerAdEnabled; }
	}

	public bool IsInterstitialAdEnabled
	{
		get { return _isInterstitialAdEnabled; }
	}

	public bool IsRewardedVideoAdEnabled
	{
		get { return _isRewardedVideoAdEnabled; }
	}

	public event Action<string> OnBannerAdLoadedEvent;
	public event Action<string> OnBannerAdErrorEvent;

	public event Action<string> OnInterstitialAdAvailableEvent;
	public event Action<string> OnInterstitialAdShowEvent;
	public event Action<string> OnInterstitialAdHideEvent;
	public event Action<string> OnInterstitialAdShowFailedEvent;
	public event Action<string> OnInterstitialAdFetchFailedEvent;
	public event Action<string> OnInterstitialAdAudioStartedEvent;
	public event Action<string> OnInterstitialAdAudioFinishedEvent;

	public event Action<string> OnRewardedVideoAdAvailableEvent;
	public event Action<string> OnRewardedVideoAdShowEvent;
	public event Action<string> OnRewardedVideoAdHideEvent;
	public event Action<string> OnRewardedVideoAdShowFailedEvent;
	public event Action<string> OnRewardedVideoAdFetchFailedEvent;
	public event Action<string> OnRewardedVideoAdResultCompleteEvent;
	public event Action<string> OnRewardedVideoAdAudioStartedEvent;
	public event Action<string> OnRewardedVideoAdAudioFinishedEvent;

	/// <summary>
	/// Raised when a rewarded video was not watched to its end, so no reward is due.
	/// </summary>
	public event Action<string> OnRewardedVideoAdResultIncomplete;

	public bool IsInterstitialAdAvailable()
	{
		return IsInterstitialAdAvailable(HeyzapAds.DefaultTag);
	}

	public bool IsInterstitialAdAvailable(string tag)
	{
		// A disabled format reads as unavailable even when an ad for the tag was fetched.
		return _isInterstitialAdEnabled && HZFullscreenAd.Interstitial.IsAvailable(tag);
	}

	public bool IsRewardedVideoAdAvailable()
	{
		return IsRewardedVideoAdAvailable(HeyzapAds.DefaultTag);
	}

	public bool IsRewardedVideoAdAvailable(string tag)
	{
		return _isRewardedVideoAdEnabled && HZFullscreenAd.Incentivized.IsAvailable(tag);
	}

	public void SetBannerAdEnabledState(bool isEnabled)
	{
		_isBannerAdEnabled = isEnabled;
	}

	public void SetInterstitialAdEnabledState(bool isEnabled)
	{
		_isInterstitialAdEnabled = isEnabled;
	}

	public void SetRewardedVideoAdEnabledState(bool isEnabled)
	{
		_isRewardedVideoAdEnabled = isEnabled;
	}

	public void ShowInterstitialAd(Action onClosed, Action onFailed)
	{
		ShowInterstitialAd(HeyzapAds.DefaultTag, onClosed, onFailed);
	}

	/// <summary>
	/// The callbacks have no defaults here, so a call with two nulls binds to the untagged overload.
	/// </summary>
	public void ShowInterstitialAd(string tag, Action onClosed, Action onFailed)
	{
		// While disabled, the callbacks are neither stored nor run, so the caller gets no answer
		// at all.
		if (!_isInterstitialAdEnabled)
		{
			return;
		}

		// Overwrites callbacks still held from an earlier show, so only the latest show's
		// callbacks can run.
		_onInterstitialClosed = onClosed;
		_onInterstitialFailed = onFailed;
		HZFullscreenAd.Interstitial.Show(tag);
	}

	public void ShowRewardedVideoAd(Action onSucces = null, Action onClosed = null, Action onFailed = null)
	{
		ShowRewardedVideoAd(HeyzapAds.DefaultTag, onSucces, onClosed, onFailed);
	}

	public void ShowRewardedVideoAd(string tag, Action onSucces, Action onClosed, Action onFailed)
	{
		if (!_isRewardedVideoAdEnabled)
		{
			return;
		}

		_onRewardedVideoSucces = onSucces;
		_onRewardedVideoClosed = onClosed;
		_onRewardedVideoFailed = onFailed;
		HZFullscreenAd.Incentivized.Show(tag);
	}

	public void ShowBannerAd(int position)
	{
		if (_isBannerAdEnabled)
		{
			HZBannerAd.Show(position);
		}
	}

	public void ShowBannerAd()
	{
		ShowBannerAd(_defaultBannerPosition);
	}

	public void HideBannerAd()
	{
		HZBannerAd.Hide();
	}

	public void DestroyBannerAd()
	{
		HZBannerAd.Destroy();
	}

	public void PreloadInterstitialAd()
	{
		PreloadInterstitialAd(HeyzapAds.DefaultTag);
	}

	public void PreloadInterstitialAd(string tag)
	{
		if (_isInterstitialAdEnabled)
		{
			// A successful fetch reports available, which raises OnInterstitialAdAvailableEvent
			// with this tag.
			HZFullscreenAd.Interstitial.Fetch(tag);
		}
	}

	public void PreloadRewardedVideoAd()
	{
		PreloadRewardedVideoAd(HeyzapAds.DefaultTag);
	}

	public void PreloadRewardedVideoAd(string tag)
	{
		if (_isRewardedVideoAdEnabled)
		{
			HZFullscreenAd.Incentivized.Fetch(tag);
		}
	}

	#endregion

	#region SDK listeners

	/// <summary>
	/// States not listed are ignored. For outcome states the public event is raised before the
	/// stored callback runs.
	/// </summary>
	private void OnInterstitialAdState(string state, string tag)
	{
		switch (state)
		{
			case "available":
				Raise(OnInterstitialAdAvailableEvent, tag);
				break;
			case "fetch_failed":
				Raise(OnInterstitialAdFetchFailedEvent, tag);
				break;
			case "show":
				Raise(OnInterstitialAdShowEvent, tag);
				break;
			case "hide":
				Raise(OnInterstitialAdHideEvent, tag);
				// After hide, the failed callback is dropped, so a show answers with closed or
				// failed, never both.
				Complete(ref _onInterstitialClosed);
				_onInterstitialFailed = null;
				break;
			case "failed":
				Raise(OnInterstitialAdShowFailedEvent, tag);
				Complete(ref _onInterstitialFailed);
				_onInterstitialClosed = null;
				break;
			case "audio_starting":
				Raise(OnInterstitialAdAudioStartedEvent, tag);
				break;
			case "audio_finished":
				Raise(OnInterstitialAdAudioFinishedEvent, tag);
				break;
		}
	}

	private void OnRewardedVideoAdState(string state, string tag)
	{
		switch (state)
		{
			case "available":
				Raise(OnRewardedVideoAdAvailableEvent, tag);
				break;
			case "fetch_failed":
				Raise(OnRewardedVideoAdFetchFailedEvent, tag);
				break;
			case "show":
				Raise(OnRewardedVideoAdShowEvent, tag);
				break;
			case "incentivized_result_complete":
				Raise(OnRewardedVideoAdResultCompleteEvent, tag);
				Complete(ref _onRewardedVideoSucces);
				break;
			case "incentivized_result_incomplete":
				Raise(OnRewardedVideoAdResultIncomplete, tag);
				// Dropping success means no reward callback for this show, while closed still runs
				// at hide.
				_onRewardedVideoSucces = null;
				break;
			case "hide":
				Raise(OnRewardedVideoAdHideEvent, tag);
				Complete(ref _onRewardedVideoClosed);
				// Nothing of this show is kept once hide has run its closed callback.
				_onRewardedVideoSucces = _onRewardedVideoFailed = null;
				break;
			case "failed":
				Raise(OnRewardedVideoAdShowFailedEvent, tag);
				// A failed show runs only onFailed; success and closed are dropped.
				Complete(ref _onRewardedVideoFailed);
				_onRewardedVideoSucces = _onRewardedVideoClosed = null;
				break;
			case "audio_starting":
				Raise(OnRewardedVideoAdAudioStartedEvent, tag);
				break;
			case "audio_finished":
				Raise(OnRewardedVideoAdAudioFinishedEvent, tag);
				break;
		}
	}

	/// <summary>
	/// Banners take no callbacks, so their states only raise events.
	/// </summary>
	private void OnBannerAdState(string state, string tag)
	{
		switch (state)
		{
			case "loaded":
				Raise(OnBannerAdLoadedEvent, tag);
				break;
			case "error":
				Raise(OnBannerAdErrorEvent, tag);
				break;
		}
	}

	#endregion

	#region Helpers

	private static void Raise(Action<string> adEvent, string tag)
	{
		// An event with no subscribers is null, so it is checked before the call.
		if (adEvent != null)
		{
			adEvent(tag);
		}
	}

	/// <summary>
	/// Clears the callback before calling it, so each show's outcome is reported once.
	/// </summary>
	private static void Complete(ref Action callback)
	{
		Action call = callback;
		// The field is null before the call, so a callback that starts a new show keeps the
		// callback that show stores in this field.
		callback = null;

		if (call != null)
		{
			call();
		}
	}

	#endregion
}
