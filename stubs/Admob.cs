// Stand-in for the AdMob plug-in: no network; an interstitial is loaded at once.
using System;

namespace admob
{
	public class Admob {
		static Admob instance = new Admob ();
		string interstitialId;
		bool loaded;

		public static Admob Instance () {
			return instance;
		}
		public void initAdmob (string bannerId, string interstitialId) {
			this.interstitialId = interstitialId;
		}
		public void loadInterstitial () {
			loaded = interstitialId != null;
		}
		public bool isInterstitialReady () {
			return loaded;
		}
		public void showInterstitial () {
			loaded = false;
			Console.WriteLine ("AdMob: interstitial " + interstitialId + " shown");
		}
	}
}
