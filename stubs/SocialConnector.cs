// Stand-in for the SocialConnector sharing plug-in, not the plug-in: the share sheet is a printed
// line in Host.Output.
using UnityEngine;

namespace SocialConnector {
	public static class SocialConnector {
		public static void Share(string text, string url) {
			Host.Print("share \"" + text + "\" " + url);
		}
	}
}
