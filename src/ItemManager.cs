/*
 * Holds one sprite per item type, indexed by the enum's integer value, so the list order must
 * match ItemTypes; None gets null.
 */
using PrineVan.Common;
using System.Collections.Generic;
using UnityEngine;

public class ItemManager : SingletonMonoBehaviour<ItemManager> {
	public const int MAX_ITEM_NUM = 6;
	[SerializeField]
	private List<Sprite> itemImages;

	public Sprite GetItemImage(ItemTypes type) {
		Sprite image = null;

		if (type != ItemTypes.None) {
			image = itemImages[(int)type];
		}

		return image;
	}
}
