// Stand-ins for the services and third-party scripts that src/ calls: the Unity Ads SDK, the
// Chartboost SDK, the AdMob sample script and the EVP vehicle camera. None of them is rebuilt:
// an ad shown prints one line, and the camera only holds the settings that the scripts change.
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		internal static bool initialized;
		public static void Initialize (string gameId, bool testMode) => initialized = true;
		public static bool IsReady (string placementId = null) => initialized;
		public static void Show (string placementId = null) => Debug.Log ("Unity Ads: video shown");
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation ("Default"), LevelComplete = new CBLocation ("Level Complete");
		public override string ToString () => name;
	}

	public static class Chartboost {
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();
		public static void cacheInterstitial (CBLocation location) => cached.Add (location);
		public static void showInterstitial (CBLocation location) =>
			Debug.Log (cached.Remove (location) ? "Chartboost: interstitial shown at " + location : "Chartboost: nothing cached at " + location);
	}
}

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public void ShowInterstitial () => Debug.Log ("AdMob: interstitial shown");
}

namespace EVP {
	public class VehicleCameraController : MonoBehaviour {
		public enum Mode { SmoothFollow, Map }
		public Mode mode = Mode.SmoothFollow;
		public SmoothFollowSettings smoothFollowSettings = new SmoothFollowSettings ();

		public class SmoothFollowSettings {
			public bool followVelocity = true;
		}
	}
}
