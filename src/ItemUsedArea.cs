/*
 * Marks a spot where an item can be used. While its item is Belonging, a tap sends the configured
 * event, which GameManager checks against the selected item. When GameManager answers with
 * UsedItemArea, every area receives it and plays its sound only on a match.
 */
using PrineVan.Common;
using PrineVan.UI;
using UnityEngine;

public class ItemUsedArea : BaseButton {
	[SerializeField]
	private ItemTypes item;
	[SerializeField]
	private SoundEffectTypes clickSeType;
	/// <summary>
	/// True by default, so using the item here consumes it and empties its slot.
	/// </summary>
	[SerializeField]
	private bool noItemAfterUsed = true;
	[SerializeField]
	private GameEventType clickEventType = GameEventType.UseItem;

	public ItemTypes Item {
		get {
			return item;
		}
	}

	public bool NoItemAfterUsed {
		get {
			return noItemAfterUsed;
		}
	}

	// Use this for initialization
	protected override void Start() {
		base.Start();

		EventManager.Instance.AddListener((int)GameEventType.UsedItemArea, usedItem);
	}

	protected override void clickButton() {
		// Items not yet picked up or already used make the tap do nothing.
		var itemStatus = DataManager.Instance.GetItemStatus(item);

		if (itemStatus == ItemStatus.Belonging) {
			EventManager.Instance.SendEvent((int)clickEventType, gameObject);
		}
	}

	/// <summary>
	/// Every area hears every UsedItemArea, so the sound plays only for the area whose item matches.
	/// </summary>
	private void usedItem(GameObject go) {
		var itemUsedArea = go.GetComponent<ItemUsedArea>();

		if (itemUsedArea.Item == item
			&& clickSeType != SoundEffectTypes.None) {
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(clickSeType);
		}
	}
}
