// Stand-in for the Chartboost SDK (an ad service, not rebuilt): an interstitial is cached, shown and closed.
// A shown ad stays up until the host's next tap closes it (Dismiss).
using System;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation LevelStart = new CBLocation("Level Start");
		private string _name;

		private CBLocation(string name) {
			_name = name;
		}

		public override string ToString() {
			return _name;
		}
	}

	public static class Chartboost {
		private static CBLocation _cached, _shown;

		public static event Action<CBLocation> didDisplayInterstitial, didDismissInterstitial;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadInterstitial, didFailToRecordClick;

		public static void cacheInterstitial(CBLocation location) {
			_cached = location;
		}

		public static void showInterstitial(CBLocation location) {
			if (_cached != location) {
				didFailToLoadInterstitial?.Invoke(location, CBImpressionError.NoAdFound);
				return;
			}
			_cached = null;
			_shown = location;
			Debug.Log("Chartboost: interstitial at " + location);
			didDisplayInterstitial?.Invoke(location);
		}

		// Host side: closes the shown ad; false when none shows.
		public static bool Dismiss() {
			CBLocation location = _shown;
			_shown = null;
			if (location != null) {
				Debug.Log("Chartboost: interstitial closed");
			didDismissInterstitial?.Invoke(location);
			}
			return location != null;
		}
	}
}
