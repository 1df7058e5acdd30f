// Stand-in for Unity's audio mixer (UnityEngine.Audio), not Unity's: nothing is mixed; each change
// prints one line to Host.Output.
namespace UnityEngine.Audio {
	public class AudioMixer : Object {
		public bool SetFloat(string name, float value) {
			Host.Print("mixer " + name + " " + value + " dB");
			return true;
		}
	}

	public class AudioMixerSnapshot : Object {
		public void TransitionTo(float timeToReach) {
			Host.Print("snapshot " + name + " in " + timeToReach + " s");
		}
	}
}
