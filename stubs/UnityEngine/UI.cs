// Stand-in for Unity's UI package (UnityEngine.UI), not the package itself: the parts the scripts
// set, kept readable instead of drawn. Whether a tap reaches a Button is the host's to check
// (active, enabled and interactable), as Unity's event system does.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite { get; set; }
		public Color color { get; set; }
	}

	public class Text : Behaviour {
		public string text { get; set; }
	}

	public class Button : Behaviour {
		public bool interactable { get; set; } = true;
	}
}
