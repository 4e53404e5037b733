// Stand-ins for the ad services: Unity Ads (UnityEngine.Advertisements), Heyzap and the AdMob script
// GoogleMobileAdsDemoScript. No ad is ever ready or available, and showing one does nothing.
using System;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool IsReady () {
			return false;
		}
		public static bool IsReady (string placementId) {
			return false;
		}
		public static void Show () {
		}
		public static void Show (string placementId, ShowOptions options) {
		}
	}
}

namespace Heyzap {
	public static class HeyzapAds {
		public static void Start (string publisherId, int options) {
		}
	}

	public static class HZInterstitialAd {
		public static void Fetch () {
		}
		public static void Show () {
		}
	}

	public static class HZIncentivizedAd {
		public static void Fetch () {
		}
		public static bool IsAvailable () {
			return false;
		}
		public static void Show () {
		}
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public bool check () {
		return false;
	}
	public void ShowIntersitial () {
	}
}
