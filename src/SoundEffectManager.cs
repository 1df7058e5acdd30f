/*
 * Plays a sound effect by using the enum value as an index into the clip list, so the list order
 * in the Inspector must match SoundEffectTypes.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundEffectManager : PrineVan.Common.SingletonMonoBehaviour<SoundEffectManager> {

	// 効果音を流すためのAudioSource
	[SerializeField]
	private AudioSource SeAudioSource;

	// 効果音を格納しておくリスト。 Inspector上で設定する必要がある。
	[SerializeField]
	private List<AudioClip> SeAudioClips;

	//再生 typeが引数で指定された番号
	public void Play(SoundEffectTypes type)
	{
		int audioIndex = (int)type;

		// All effects share this one source, so assigning a new clip cuts off any effect that is
		// still playing.
		SeAudioSource.clip = SeAudioClips[audioIndex];
		SeAudioSource.Play();
	}
}
