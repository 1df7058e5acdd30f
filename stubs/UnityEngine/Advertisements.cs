// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service, not the service: nothing in
// the scripts initialises Unity Ads, so no placement is ever ready and a show fails.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult {
		Failed,
		Skipped,
		Finished,
	}

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		public static bool IsReady(string placementId) {
			return false;
		}

		public static void Show(string placementId, ShowOptions showOptions) {
			Host.Print("Unity Ads " + placementId + " failed: not initialised");
			showOptions.resultCallback?.Invoke(ShowResult.Failed);
		}
	}
}
