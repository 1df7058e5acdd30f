/*
 * Marks a spot where an item can be picked up. A tap plays the item sound and sends Item with this
 * object, and GameManager reads the slot index and item type from it to store the pickup.
 */
using PrineVan.Common;
using PrineVan.UI;
using UnityEngine;

public class ItemArea : BaseButton {
	[SerializeField]
	private int itemIndex;

	[SerializeField]
	private ItemTypes item;

	public int ItemIndex {
		get {
			return itemIndex;
		}
	}

	public ItemTypes Item {
		get {
			return item;
		}
	}

	// Use this for initialization
	protected override void Start() {
		base.Start();
	}

	protected override void clickButton() {
		SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Item);

		EventManager.Instance.SendEvent((int)GameEventType.Item, gameObject);
	}
}
