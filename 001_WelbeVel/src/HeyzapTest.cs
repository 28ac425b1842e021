/*
 * Drives a test screen for HeyzapHandler. Its buttons call the handler's show, preload, hide and
 * availability methods directly, and handler events and availability results are printed as text
 * labels. Awake builds a fixed pool of labels from a prefab. PrintMessage moves labels from that
 * pool into _contentParent and recycles the oldest once _limit are shown, so no label is created
 * after Awake. Start wires the buttons and handler events and needs HeyzapHandler.Instance to
 * exist by then; OnDestroy removes only the button listeners.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HeyzapTest : MonoBehaviour
{
	/// <summary>
	/// Spare labels beyond _limit. PrintMessage takes a label from the pool before it returns the
	/// oldest one, so with _limit 20 the pool starts with 25 and still holds 5 after 20 messages,
	/// and the 21st finds one. With no spare, the 21st message would find the pool empty and be
	/// dropped, while the oldest label was still recycled.
	/// </summary>
	private const int _limitOverflowSafe = 5;

	#region Attributes

	[SerializeField] private GameObject _labelPrefab;
	[SerializeField] private Transform _contentParent;

	[SerializeField] private Button _showInterstitialButton;
	[SerializeField] private Button _showRewardedVideoButton;

	[SerializeField] private Button _showBannerButton;
	[SerializeField] private Button _hideBannerButton;

	[SerializeField] private Button _preloadInterstitialButton;
	[SerializeField] private Button _preloadRewardedVideoButton;

	[SerializeField] private Button _isInterstitialAvailableButton;
	[SerializeField] private Button _isRewardedVideoAvailablelButton;

	/// <summary>
	/// Most labels shown at once in _contentParent.
	/// </summary>
	[SerializeField] private int _limit = 20;

	/// <summary>
	/// _pool holds inactive labels parented to this object. _available holds the shown labels
	/// oldest first, so Dequeue yields the one to recycle.
	/// </summary>
	private Queue<GameObject> _pool = new Queue<GameObject>();
	private Queue<GameObject> _available = new Queue<GameObject>();


	#endregion

	#region Messenger

	private void Awake()
	{
		// Fails in Awake rather than later while the pool is being filled.
		if (_labelPrefab == null)
		{
			throw new NullReferenceException("labelPrefab");
		}

		for (int i = 0; i < _limit + _limitOverflowSafe; i++)
		{
			GameObject g = Instantiate(_labelPrefab);
			g.SetActive(false);
			g.transform.SetParent(transform);
			// Scale is reset after reparenting, since SetParent keeps the world transform by
			// default and can change the local scale.
			g.GetComponent<RectTransform>().localScale = Vector3.one;
			_pool.Enqueue(g);
		}
	}

	#endregion

	#region MonoHandlers

	private void Start()
	{
		// Every button is optional. Unassigned ones are skipped here and in OnDestroy.
		if (_showInterstitialButton != null)
		{
			_showInterstitialButton.onClick.AddListener(ShowInterstitial);
		}
		if (_showRewardedVideoButton != null)
		{
			_showRewardedVideoButton.onClick.AddListener(ShowRewardedVideo);
		}

		if (_showBannerButton != null)
		{
			_showBannerButton.onClick.AddListener(ShowBanner);
		}
		if (_hideBannerButton != null)
		{
			_hideBannerButton.onClick.AddListener(HideBanner);
		}

		if (_preloadInterstitialButton != null)
		{
			_preloadInterstitialButton.onClick.AddListener(PreloadInterstitial);
		}
		if (_preloadRewardedVideoButton != null)
		{
			_preloadRewardedVideoButton.onClick.AddListener(PreloadRewardedVideo);
		}

		if (_isInterstitialAvailableButton != null)
		{
			_isInterstitialAvailableButton.onClick.AddListener(IsInterstitialAvailable);
		}
		if (_isRewardedVideoAvailablelButton != null)
		{
			_isRewardedVideoAvailablelButton.onClick.AddListener(IsRewardedVideoAvailable);
		}

		#region Subcribe Events

		// HeyzapHandler.Instance is dereferenced without a null check, so the singleton must exist
		// before Start. These lambdas are anonymous and are not removed in OnDestroy.
		HeyzapHandler.Instance.OnInterstitialAdShowEvent += (adTag) =>
		{
			PrintMessage("Show InterstitialAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnRewardedVideoAdShowEvent += (adTag) =>
		{
			PrintMessage("Show RewardedVideoAd with ad tag : " + adTag);
		};

		HeyzapHandler.Instance.OnInterstitialAdShowFailedEvent += (adTag) =>
		{
			PrintMessage("Show Failed InterstitialAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnRewardedVideoAdShowFailedEvent += (adTag) =>
		{
			PrintMessage("Show Failed RewardedVideoAd with ad tag : " + adTag);
		};

		HeyzapHandler.Instance.OnInterstitialAdFetchFailedEvent += (adTag) =>
		{
			PrintMessage("Fetch Failed InterstitialAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnRewardedVideoAdFetchFailedEvent += (adTag) =>
		{
			PrintMessage("Fetch Failed RewardedVideoAd with ad tag : " + adTag);
		};

		HeyzapHandler.Instance.OnRewardedVideoAdResultCompleteEvent += (adTag) =>
		{
			PrintMessage("Result Complete RewardedVideoAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnRewardedVideoAdResultIncomplete += (adTag) =>
		{
			PrintMessage("Result Incomplete RewardedVideoAd with ad tag : " + adTag);
		};

		HeyzapHandler.Instance.OnInterstitialAdAvailableEvent += (adTag) =>
		{
			PrintMessage("Preloaded InterstitialAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnRewardedVideoAdAvailableEvent += (adTag) =>
		{
			PrintMessage("Preloaded RewardedVideoAd with ad tag : " + adTag);
		};

		HeyzapHandler.Instance.OnBannerAdErrorEvent += (adTag) =>
		{
			PrintMessage("Error BannerAd with ad tag : " + adTag);
		};
		HeyzapHandler.Instance.OnBannerAdLoadedEvent += (adTag) =>
		{
			PrintMessage("Loaded BannerAd with ad tag : " + adTag);
		};

		#endregion
	}

	/// <summary>
	/// Removes exactly the listeners added in Start, which runs only once, so a disabled screen keeps
	/// them for when it is enabled again.
	/// </summary>
	private void OnDestroy()
	{
		if (_showInterstitialButton != null)
		{
			_showInterstitialButton.onClick.RemoveListener(ShowInterstitial);
		}
		if (_showRewardedVideoButton != null)
		{
			_showRewardedVideoButton.onClick.RemoveListener(ShowRewardedVideo);
		}

		if (_showBannerButton != null)
		{
			_showBannerButton.onClick.RemoveListener(ShowBanner);
		}
		if (_hideBannerButton != null)
		{
			_hideBannerButton.onClick.RemoveListener(HideBanner);
		}

		if (_preloadInterstitialButton != null)
		{
			_preloadInterstitialButton.onClick.RemoveListener(PreloadInterstitial);
		}
		if (_preloadRewardedVideoButton != null)
		{
			_preloadRewardedVideoButton.onClick.RemoveListener(PreloadRewardedVideo);
		}

		if (_isInterstitialAvailableButton != null)
		{
			_isInterstitialAvailableButton.onClick.RemoveListener(IsInterstitialAvailable);
		}
		if (_isRewardedVideoAvailablelButton != null)
		{
			_isRewardedVideoAvailablelButton.onClick.RemoveListener(IsRewardedVideoAvailable);
		}

	}

	#endregion

	#region Helpers

	private void PrintMessage(string message)
	{
		if (message == null)
		{
			return;
		}

		GameObject go = null;

		// An empty pool leaves go null and the message is not shown, though the oldest label may
		// still be recycled below.
		if (_pool.Count > 0)
		{
			go = _pool.Dequeue();
		}

		// Runs whether or not a label was taken, which keeps the shown count at no more than
		// _limit.
		if (_available.Count >= _limit)
		{
			GameObject g = _available.Dequeue();
			g.SetActive(false);
			g.transform.SetParent(transform);
			_pool.Enqueue(g);
		}

		if (go != null)
		{
			Text label = go.GetComponent<Text>();

			// A prefab without a Text component is still shown, with its own text unchanged.
			if (label != null)
			{
				label.text = message;
			}

			go.SetActive(true);
			go.transform.SetParent(_contentParent);
			_available.Enqueue(go);
		}
	}

	#endregion

	#region Interactions

	public void ShowInterstitial()
	{
		// Calls the handler directly, bypassing HeyzapAdNetwork, so no enabled-state or tag checks
		// apply; the nulls match that adapter's untagged call.
		HeyzapHandler.Instance.ShowInterstitialAd(null, null);
	}

	public void ShowRewardedVideo()
	{
		HeyzapHandler.Instance.ShowRewardedVideoAd(null, null, null);
	}

	public void ShowBanner()
	{
		HeyzapHandler.Instance.ShowBannerAd();
	}

	public void HideBanner()
	{
		HeyzapHandler.Instance.HideBannerAd();
	}

	public void PreloadInterstitial()
	{
		HeyzapHandler.Instance.PreloadInterstitialAd();
	}

	public void PreloadRewardedVideo()
	{
		HeyzapHandler.Instance.PreloadRewardedVideoAd();
	}

	public void IsInterstitialAvailable()
	{
		bool available = HeyzapHandler.Instance.IsInterstitialAdAvailable();
		PrintMessage("IsInterstitialAvailable : " + available);
	}

	public void IsRewardedVideoAvailable()
	{
		bool available = HeyzapHandler.Instance.IsRewardedVideoAdAvailable();
		PrintMessage("IsRewardedVideoAvailable : " + available);
	}

	#endregion

}
