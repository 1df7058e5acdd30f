// Stand-in for the rest of the Google Mobile Ads plug-in (GoogleMobileAds.Api), an ad service, not
// the plug-in: it behaves as AdMob's test units do. A load with an empty unit id fails through
// OnAdFailedToLoad and any other load succeeds; a loaded interstitial's Show reports its close, a
// loaded reward video's Show reports the reward, then the close (only the close where a test has
// set ClosedBeforeReward). Each prints one line to Host.Output. AdFailedToLoadEventArgs is the
// project's own, in src/.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public enum AdPosition {
		Bottom,
	}

	public class Reward : EventArgs {
	}

	internal static class AdLoader {
		internal static bool Load(object ad, string kind, string unitId, EventHandler<AdFailedToLoadEventArgs> failed) {
			if (string.IsNullOrEmpty(unitId)) {
				Host.Print(kind + " failed to load: no unit id");
				failed?.Invoke(ad, new AdFailedToLoadEventArgs { Message = "No ad unit id" });
				return false;
			}
			Host.Print(kind + " loaded (" + unitId + ")");
			return true;
		}
	}

	public class BannerView {
		private string unitId;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position) {
			unitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			AdLoader.Load(this, "banner", unitId, OnAdFailedToLoad);
		}

		public void Destroy() {
			Host.Print("banner destroyed");
		}
	}

	public class InterstitialAd {
		private string unitId;
		private bool loaded;

		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) {
			unitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = AdLoader.Load(this, "interstitial", unitId, OnAdFailedToLoad);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (loaded) {
				loaded = false;
				Host.Print("interstitial shown and closed");
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			}
		}

		public void Destroy() {
			loaded = false;
		}
	}

	public class RewardBasedVideoAd {
		internal static RewardBasedVideoAd instance;
		private bool loaded;

		public event EventHandler<Reward> OnAdRewarded;
		public event EventHandler<EventArgs> OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		public bool ClosedBeforeReward { get; set; }

		public static RewardBasedVideoAd Instance {
			get { return instance ?? (instance = new RewardBasedVideoAd()); }
		}

		public void LoadAd(AdRequest request, string adUnitId) {
			loaded = AdLoader.Load(this, "reward video", adUnitId, OnAdFailedToLoad);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			if (loaded) {
				loaded = false;
				if (ClosedBeforeReward) {
					Host.Print("reward video closed before the reward");
				} else {
					Host.Print("reward video shown, reward earned");
					OnAdRewarded?.Invoke(this, new Reward());
				}
				OnAdClosed?.Invoke(this, EventArgs.Empty);
			}
		}
	}
}
