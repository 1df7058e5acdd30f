using UnityEngine;
using UnityEngine.Audio;

namespace PrineVan.Audio
{
	/// <summary>
	/// オーディオクラス
	/// </summary>
	public class AudioManager : PrineVan.Common.SingletonMonoBehaviour<AudioManager>
	{
		#region member variable

		[SerializeField]
		private AudioMixer audioMixer;
		[SerializeField]
		private AudioMixerSnapshot volumeDownSnapshot;
		[SerializeField]
		private AudioMixerSnapshot volumeUpSnapshot;

		#endregion

		#region public method
		/// <summary>
		/// フェードアップ
		/// </summary>
		/// <param name="fadeTime">Fade time.</param>
		public  void FadeUp(float fadeTime)
		{
			volumeUpSnapshot.TransitionTo(fadeTime);
		}

		/// <summary>
		/// フェードダウン
		/// </summary>
		/// <param name="fadeTime">Fade time.</param>
		public void FadeDown(float fadeTime)
		{
			volumeDownSnapshot.TransitionTo(fadeTime);
		}

		/// <summary>
		/// サウンドのミュート切替
		/// mute : true ミュートする
		/// </summary>
		public void SetMute(bool mute)
		{
			//ミュートにする場合は減衰値、そうでない場合は通常音量
			float volume = mute ? -80f : 0f;
			// The mixer must expose parameters named exactly "bgmVolume" and "seVolume"; -80 dB is
			// used as silence and 0 dB as normal volume.
			audioMixer.SetFloat("bgmVolume", volume);
			audioMixer.SetFloat("seVolume", volume);
		}
		#endregion
	}
}
