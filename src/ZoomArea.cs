/*
 * Sends Zoom with this object so that GameManager moves to the destination room. A tap plays the
 * button sound first, and Zoom() sends the same event without any sound.
 */
using PrineVan.Common;
using PrineVan.UI;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ZoomArea : BaseButton {
	[SerializeField]
	private Room destinationRoom;

	public Room DestinationRoom {
		get {
			return destinationRoom;
		}
	}

	protected override void clickButton() {
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Button);

		EventManager.Instance.SendEvent((int)GameEventType.Zoom, gameObject);
	}

	public void Zoom() {
		EventManager.Instance.SendEvent((int)GameEventType.Zoom, gameObject);
	}
}
