/*
 * Adapts the HeyzapHandler singleton to the WelbeVel ad interfaces for banners, interstitials and
 * rewarded videos. Every public call first goes through Check, which fetches
 * HeyzapHandler.Instance lazily and caches it in _handler. Only on that first success does Check
 * hook one forwarding lambda onto each handler event, so the handler's callbacks are re-raised
 * through this object's own events. Until a handler exists, commands do nothing and availability
 * queries return false. Show, preload and availability calls with a null or empty tag go to the
 * handler's untagged overloads; any other tag goes to the tagged ones.
 */
using System;

using UnityEngine;

using WelbeVel.Ads.Api;
using WelbeVel.Ads.Utils;

public class HeyzapAdNetwork : IAdNetwork, IAdNetworkInit, IInterstitialAd, IRewardedVideoAd, IBannerAd, IInterstitialAdEvents, IRewardedVideoAdEvents, IBannerAdEvents
{
	/// <summary>
	/// Null until Check first finds HeyzapHandler.Instance, and never reset afterwards, so the
	/// forwarders are attached at most once per instance.
	/// </summary>
	private HeyzapHandler _handler;

	#region IAdNetwork implementation

	public string Identifier 
	{ 
		get 
		{ 
			return "Heyzap"; 
		} 
	}
		
	/// <summary>
	/// Clears the subscriber lists of this object's own events; the lambdas on the handler stay
	/// attached, and if raised afterwards they find these events null and do nothing.
	/// </summary>
	~HeyzapAdNetwork()
	{
		UnSubscribeBannerEvents();
		UnSubscribeInterstitialEvents();
		UnSubscribeRewardedVideoEvents();
	}
	#endregion

	#region IAdNetworkInit implementation

	/// <summary>
	/// The parameters are ignored. Calling Check here also wires up the event forwarding when the
	/// handler is found for the first time.
	/// </summary>
	public void Init(params System.Object[] parameters)
	{
		if(Check())
		{
			_handler.Init();
		}
	}

	#endregion

	#region IBannerAd
	public bool IsBannerAdEnabled 
	{
		// Reads _handler directly instead of calling Check, so it reports false until some other
		// call has cached the handler; the interstitial and rewarded-video enabled flags work the
		// same way.
		get { return _handler != null && _handler.IsBannerAdEnabled; }
	}

	public event Action<string> OnBannerAdErrorEvent;
	public event Action<string> OnBannerAdLoadedEvent;

	public void SetBannerAdEnabledState(bool isEnabled)
	{
		if(Check())
		{
			_handler.SetBannerAdEnabledState(isEnabled);
		}
	}

	public void DestroyBannerAd()
	{
		if(Check())
		{
			_handler.DestroyBannerAd();
		}
	}

	public void HideBannerAd()
	{
		if(Check())
		{
			_handler.HideBannerAd();
		}
	}

	/// <summary>
	/// Always false; the handler is never asked, whatever the banner state.
	/// </summary>
	public bool IsBannerAdAvailable()
	{
		return false;
	}

	public void ShowBannerAd()
	{
		if(Check())
		{
			_handler.ShowBannerAd();
		}
	}

	/// <summary>
	/// Called only from Check after _handler has been stored, so the Check here returns true at
	/// once.
	/// </summary>
	private void SubscribeBannerEvents()
	{
		if(Check())
		{
			// Each forwarder stays attached, so every banner error and load is forwarded.
			Action<string> onBannerError = (mssg) =>
			{
				if(OnBannerAdErrorEvent != null)
				{
					OnBannerAdErrorEvent(mssg);
				}
			};

			Action<string> onBannerLoaded = (mssg) =>
			{
				if(OnBannerAdLoadedEvent != null)
				{
					OnBannerAdLoadedEvent(mssg);
				}
			};

			_handler.OnBannerAdErrorEvent += onBannerError;
			_handler.OnBannerAdLoadedEvent += onBannerLoaded;
		}
	}

	private void UnSubscribeBannerEvents()
	{
		OnBannerAdErrorEvent 	= null;
		OnBannerAdLoadedEvent 	= null;
	}
	#endregion

	#region IInterstitialAd implementation
	public bool IsInterstitialAdEnabled
	{
		get { return _handler != null && _handler.IsInterstitialAdEnabled; }
	}

	public event Action<string> OnInterstitialAdAvailableEvent;
	public event Action<string> OnInterstitialAdFetchFailedEvent;
	public event Action<string> OnInterstitialAdHideEvent;
	public event Action<string> OnInterstitialAdShowEvent;
	public event Action<string> OnInterstitialAdShowFailedEvent;
	public event Action<string> OnInterstitialAdAudioStartedEvent;
	public event Action<string> OnInterstitialAdAudioFinishedEvent;

	public void SetInterstitialAdEnabledState(bool isEnabled)
	{
		if(Check())
		{
			_handler.SetInterstitialAdEnabledState(isEnabled);
		}
	}

	public bool IsInterstitialAdAvailable()
	{
		return IsInterstitialAdAvailable(string.Empty);
	}

	public bool IsInterstitialAdAvailable(string tag)
	{
		bool available = false;

		// Because IsInterstitialAdEnabled does not call Check, a first call made before any other
		// method returns false here even if HeyzapHandler.Instance already exists, and the events
		// stay unsubscribed.
		if(!IsInterstitialAdEnabled)
		{
			return available;
		}

		if(Check())
		{
			// Null and empty tags both mean no tag: IsInterstitialAdAvailable() passes
			// string.Empty and ends on the handler's parameterless overload, while a tag such as
			// "menu" goes to the tagged one.
			if(tag == null || tag.Equals(string.Empty))
			{
				available = _handler.IsInterstitialAdAvailable();
				return available;
			}

			available =_handler.IsInterstitialAdAvailable(tag);
		}

		return available;
	}

	public void PreloadInterstitialAd()
	{
		PreloadInterstitialAd(string.Empty);
	}

	public void PreloadInterstitialAd(string tag)
	{
		if(Check())
		{
			// Same tag rule as the availability check: null or empty picks the untagged preload.
			if(tag == null || tag.Equals(string.Empty))
			{
				_handler.PreloadInterstitialAd();
				return;
			}

			_handler.PreloadInterstitialAd(tag);
		}
	}

	public void ShowInterstitialAd()
	{
		ShowInterstitialAd(string.Empty);
	}

	public void ShowInterstitialAd(string tag)
	{
		Debug.Log("Show Interstitial Ad");

		if(Check())
		{
			if(tag == null || tag.Equals(string.Empty))
			{
				// Two nulls fill the handler's extra arguments; the tagged branch below passes the
				// same two nulls after the tag.
				_handler.ShowInterstitialAd(null, null);
				Debug.Log("Show Interstitial Ad");
				return;
			}

			_handler.ShowInterstitialAd(tag, null, null);
		}
	}

	private void SubscribeInterstitialEvents()
	{
		if(Check())
		{
			// Each forwarder stays attached to the handler and raises its event every time.
			Action<string> onInterstitialAdAvailable = (mssg) =>
			{
				if(OnInterstitialAdAvailableEvent != null)
				{
					OnInterstitialAdAvailableEvent(mssg);
				}
			};

			Action<string> onInterstitialAdFetchFailed = (mssg) =>
			{
				if(OnInterstitialAdFetchFailedEvent != null)
				{
					OnInterstitialAdFetchFailedEvent(mssg);
				}
			};

			Action<string> onInterstitialAdHide = (mssg) =>
			{
				if(OnInterstitialAdHideEvent != null)
				{
					OnInterstitialAdHideEvent(mssg);
				}
			};

			Action<string> onInterstitialAdShow = (mssg) =>
			{
				if(OnInterstitialAdShowEvent != null)
				{
					OnInterstitialAdShowEvent(mssg);
				}
			};

			Action<string> onInterstitialAdShowFailed = (mssg) =>
			{
				if(OnInterstitialAdShowFailedEvent != null)
				{
					OnInterstitialAdShowFailedEvent(mssg);
				}
			};

			Action<string> onInterstitialAdAudioStarted = (msg) =>
			{
				if(OnInterstitialAdAudioStartedEvent != null)
				{
					OnInterstitialAdAudioStartedEvent(msg);
				}
			};

			Action<string> onInterstitialAdAudioFinished = (msg) =>
			{
				if(OnInterstitialAdAudioFinishedEvent != null)
				{
					OnInterstitialAdAudioFinishedEvent(msg);
				}
			};

			_handler.OnInterstitialAdAvailableEvent 		+= onInterstitialAdAvailable;
			_handler.OnInterstitialAdFetchFailedEvent 		+= onInterstitialAdFetchFailed;
			_handler.OnInterstitialAdHideEvent 				+= onInterstitialAdHide;
			_handler.OnInterstitialAdShowEvent 				+= onInterstitialAdShow;
			_handler.OnInterstitialAdShowFailedEvent 		+= onInterstitialAdShowFailed;
			_handler.OnInterstitialAdAudioStartedEvent		+= onInterstitialAdAudioStarted;
			_handler.OnInterstitialAdAudioFinishedEvent		+= onInterstitialAdAudioFinished;
		}
	}

	private void UnSubscribeInterstitialEvents()
	{
		OnInterstitialAdAvailableEvent			= null;
		OnInterstitialAdFetchFailedEvent		= null;
		OnInterstitialAdHideEvent 				= null;
		OnInterstitialAdShowEvent 				= null;
		OnInterstitialAdShowFailedEvent 		= null;
		OnInterstitialAdAudioStartedEvent		= null;
		OnInterstitialAdAudioFinishedEvent		= null;
	}
	#endregion

	#region IRewardedVideoAd implementation

	public bool IsRewardedVideoAdEnabled
	{
		get { return _handler != null && _handler.IsRewardedVideoAdEnabled; }
	}

	public event Action<string> OnRewardedVideoAdAvailableEvent;
	public event Action<string> OnRewardedVideoAdFetchFailedEvent;
	public event Action<string> OnRewardedVideoAdHideEvent;
	public event Action<string> OnRewardedVideoAdResultCompleteEvent;
	public event Action<string> OnRewardedVideoAdShowEvent;
	public event Action<string> OnRewardedVideoAdShowFailedEvent;
	public event Action<string> OnRewardedVideoAdAudioStartedEvent;
	public event Action<string> OnRewardedVideoAdAudioFinishedEvent;

	public void SetRewardedVideoAdEnabledState(bool isEnabled)
	{
		if(Check())
		{
			_handler.SetRewardedVideoAdEnabledState(isEnabled);
		}
	}

	public bool IsRewardedVideoAvailable()
	{
		return IsRewardedVideoAvailable(string.Empty);
	}

	public bool IsRewardedVideoAvailable(string tag)
	{
		bool available = false;

		// Gated on the enabled flag exactly as for interstitials, so it also needs _handler
		// already cached.
		if(!IsRewardedVideoAdEnabled)
		{
			return available;
		}

		if(Check())
		{
			if(tag == null || tag.Equals(string.Empty))
			{
				available = _handler.IsRewardedVideoAdAvailable();
				return available;
			}

			available = _handler.IsRewardedVideoAdAvailable(tag);
		}

		return available;
	}

	public void PreloadRewardedVideoAd()
	{
		PreloadRewardedVideoAd(string.Empty);
	}

	public void PreloadRewardedVideoAd(string tag)
	{
		if(Check())
		{
			if(tag == null || tag.Equals(string.Empty))
			{
				_handler.PreloadRewardedVideoAd();
				return;
			}

			_handler.PreloadRewardedVideoAd(tag);
		}
	}
	
	public void ShowRewardedVideoAds()
	{
		ShowRewardedVideoAds(string.Empty);
	}

	public void ShowRewardedVideoAds(string tag)
	{
		if(Check())
		{
			if(tag == null || tag.Equals(string.Empty))
			{
				// Three nulls for the untagged call and three after the tag below: the
				// interstitial path with one extra argument.
				_handler.ShowRewardedVideoAd(null, null, null);
				return;
			}

			_handler.ShowRewardedVideoAd(tag, null, null, null);
		}
	}

	private void SubscribeRewardedVideoEvents()
	{
		if(Check())
		{
			// As for interstitials, every event is forwarded.
			Action<string> onRewardedVideoAdAvailable = (mssg) =>
			{
				if(OnRewardedVideoAdAvailableEvent != null)
				{
					OnRewardedVideoAdAvailableEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdFetchFailed = (mssg) =>
			{
				if(OnRewardedVideoAdFetchFailedEvent != null)
				{
					OnRewardedVideoAdFetchFailedEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdHide = (mssg) =>
			{
				if(OnRewardedVideoAdHideEvent != null)
				{
					OnRewardedVideoAdHideEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdResultComplete = (mssg) =>
			{
				if(OnRewardedVideoAdResultCompleteEvent != null)
				{
					OnRewardedVideoAdResultCompleteEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdShow = (mssg) =>
			{
				if(OnRewardedVideoAdShowEvent != null)
				{
					OnRewardedVideoAdShowEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdShowFailed = (mssg) =>
			{
				if(OnRewardedVideoAdShowFailedEvent != null)
				{
					OnRewardedVideoAdShowFailedEvent(mssg);
				}
			};

			Action<string> onRewardedVideoAdAudioStarted = (msg) =>
			{
				if(OnRewardedVideoAdAudioStartedEvent != null)
				{
					OnRewardedVideoAdAudioStartedEvent(msg);
				}
			};

			Action<string> onRewardedVideoAdAudioFinished = (msg) =>
			{
				if(OnRewardedVideoAdAudioFinishedEvent != null)
				{
					OnRewardedVideoAdAudioFinishedEvent(msg);
				}
			};

			_handler.OnRewardedVideoAdAvailableEvent 		+= onRewardedVideoAdAvailable;
			_handler.OnRewardedVideoAdFetchFailedEvent 		+= onRewardedVideoAdFetchFailed;
			_handler.OnRewardedVideoAdHideEvent				+= onRewardedVideoAdHide;
			_handler.OnRewardedVideoAdResultCompleteEvent	+= onRewardedVideoAdResultComplete;
			_handler.OnRewardedVideoAdShowEvent 			+= onRewardedVideoAdShow;
			_handler.OnRewardedVideoAdShowFailedEvent 		+= onRewardedVideoAdShowFailed;
			_handler.OnRewardedVideoAdAudioStartedEvent		+= onRewardedVideoAdAudioStarted;
			_handler.OnRewardedVideoAdAudioFinishedEvent	+= onRewardedVideoAdAudioFinished;
		}
	}

	private void UnSubscribeRewardedVideoEvents()
	{
		OnRewardedVideoAdShowEvent 				= null;
		OnRewardedVideoAdAvailableEvent 		= null;
		OnRewardedVideoAdFetchFailedEvent 		= null;
		OnRewardedVideoAdHideEvent 				= null;
		OnRewardedVideoAdResultCompleteEvent 	= null;
		OnRewardedVideoAdShowFailedEvent		= null;
		OnRewardedVideoAdAudioStartedEvent		= null;
		OnRewardedVideoAdAudioFinishedEvent		= null;

	}

	#endregion

	/// <summary>
	/// Returns true if a handler is cached or has just been found; on failure nothing is stored, so
	/// the next call asks Instance again.
	/// </summary>
	private bool Check()
	{
		if(_handler != null)
		{
			return true;
		}

		HeyzapHandler handler = HeyzapHandler.Instance;

		bool result = handler != null;

		if(result)
		{
			// The handler must be stored before the Subscribe methods run: each of them calls
			// Check, which would otherwise still see _handler as null, reach this branch again and
			// recurse without end.
			_handler = handler;

			SubscribeBannerEvents();
			SubscribeInterstitialEvents();
			SubscribeRewardedVideoEvents();
		}

		return result;
	}
}
