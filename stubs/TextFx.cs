// Stand-in for the TextFx text animation package (TextFx), not the package: a UI text whose
// animation prints one line to Host.Output instead of playing.
using UnityEngine;
using UnityEngine.UI;

namespace TextFx {
	public class TextFxUGUI : Text {
		public TextFxAnimationManager AnimationManager {
			get { return new TextFxAnimationManager { owner = this }; }
		}
	}

	public class TextFxAnimationManager {
		internal TextFxUGUI owner;

		public void PlayAnimation(float delay, int animationIndex) {
			Host.Print("text animation " + animationIndex + " on \"" + owner.text + "\"");
		}
	}
}
