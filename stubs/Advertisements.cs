// Stand-in for Unity Ads: no network; ready, and an ad shown reports Finished unless a test sets otherwise.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady () {
			return ready;
		}
		public static void Show (string zoneId) {
			Show (zoneId, new ShowOptions ());
		}
		public static void Show (string zoneId, ShowOptions options) {
			Console.WriteLine ("Unity Ads: " + zoneId + " shown");
			if (options.resultCallback != null) options.resultCallback (result);
		}
	}
}
