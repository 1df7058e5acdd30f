/*
 * Runs the game as the target of events sent through EventManager: Start registers one handler per
 * event type, and each handler reads what it needs from the GameObject that raised the event. It
 * tracks the active room and shows only the arrows that lead to an existing neighbour. Every
 * inventory change is written through DataManager and mirrored on the matching item button, which
 * keeps saved data and the UI in step. Puzzle handlers check the selected item, swap items in
 * fixed slots, set logic flags and send follow-up events for animations and sounds.
 */
using DG.Tweening;
using System.Collections.Generic;
using PrineVan.Common;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {
	[SerializeField]
	private List<ItemButton> itemButtons;
	[SerializeField]
	private GameObject leftArrowButton;
	[SerializeField]
	private GameObject downArrowButton;
	[SerializeField]
	private GameObject rightArrowButton;
	[SerializeField]
	private ItemDialog itemDialog;
	[SerializeField]
	private GameObject hintDialog;
	[SerializeField]
	private GameObject clearDialog;
	[SerializeField]
	private Room initRoom;

	/// <summary>
	/// Null until showGame calls moveRoom with initRoom; clickArrow and clickReversal read it
	/// without a null check, so they depend on the Start event having arrived first.
	/// </summary>
	private Room currentRoom;

	// Use this for initialization
	private void Start() {
		EventManager.Instance.AddListener((int)GameEventType.Start, showGame);
		EventManager.Instance.AddListener((int)GameEventType.ItemSelected, selectItem);
		EventManager.Instance.AddListener((int)GameEventType.Arrow, clickArrow);
		EventManager.Instance.AddListener((int)GameEventType.Zoom, clickZoom);
		EventManager.Instance.AddListener((int)GameEventType.Item, clickItem);
		EventManager.Instance.AddListener((int)GameEventType.UseItem, useItem);
		EventManager.Instance.AddListener((int)GameEventType.UseKey, useKey);
		EventManager.Instance.AddListener((int)GameEventType.ItemDialogCloseButton, hideItemDialog);
		EventManager.Instance.AddListener((int)GameEventType.HintDialog, showHintDialog);
		EventManager.Instance.AddListener((int)GameEventType.HintDialogButton, hideHintDialog);
		EventManager.Instance.AddListener((int)GameEventType.BookShelfPanel, tapBookShelfPanel);
		EventManager.Instance.AddListener((int)GameEventType.BoxPanel, tapBoxPanel);
		EventManager.Instance.AddListener((int)GameEventType.LadderOpen, openLadder);
		EventManager.Instance.AddListener((int)GameEventType.MatchFire, fireMatch);
		EventManager.Instance.AddListener((int)GameEventType.OpenBox, openBox);
		EventManager.Instance.AddListener((int)GameEventType.TapSpring, tapSpring);
		EventManager.Instance.AddListener((int)GameEventType.CheckAcorn, checkAcorn);
		EventManager.Instance.AddListener((int)GameEventType.TapOpenAcorn, tapOpendAcorn);
		EventManager.Instance.AddListener((int)GameEventType.ReversalClick, clickReversal);
	}

	private void showGame(GameObject go) {
		// Rebuilds the bar from saved data; MAX_ITEM_NUM is 6, so itemButtons needs at least six
		// entries.
		for (var i = 0; i < ItemManager.MAX_ITEM_NUM; i++) {
			var itemType = DataManager.Instance.BelongingItems[i];
			itemButtons[i].SetItem(itemType);
		}

		hintDialog.SetActive(false);
		clearDialog.SetActive(false);

		// hideItemDialog also clears any zoomed button and sends ArrowOn, and then moveRoom
		// decides which of the arrows are visible.
		hideItemDialog(gameObject);
		moveRoom(initRoom);
	}

	/// <summary>
	/// Tapping the same button steps through None, then Selected, then Zoomed (opens the dialog),
	/// then back to None through hideItemDialog.
	/// </summary>
	private void selectItem(GameObject go) {
		var itemButton = go.GetComponent<ItemButton>();

		switch (itemButton.GetStatus()) {
			case ItemButton.ButtonStatus.None:
				itemButton.SetStatus(ItemButton.ButtonStatus.Selected);
				break;
			case ItemButton.ButtonStatus.Selected:
				itemButton.SetStatus(ItemButton.ButtonStatus.Zoomed);

				// Deactivating first makes the SetActive(true) in showItemDialog a fresh
				// activation, even if the dialog was already open for another item.
				itemDialog.gameObject.SetActive(false);
				itemDialog.ItemType = itemButton.Type;
				showItemDialog(gameObject);

				break;
			case ItemButton.ButtonStatus.Zoomed:
				hideItemDialog(gameObject);
				break;
			default:
				break;
		}

		// Other buttons drop to None, except that a zoomed one stays Zoomed while the tapped
		// button is not. For example, with slot 1 zoomed, tapping an unselected slot 2 selects
		// slot 2 and leaves the dialog open. Because of this, at most one button is Zoomed.
		foreach (var otherButton in itemButtons) {
			if (otherButton != itemButton) {
				var status = ItemButton.ButtonStatus.None;
				if (otherButton.GetStatus() == ItemButton.ButtonStatus.Zoomed
					&& itemButton.GetStatus() != ItemButton.ButtonStatus.Zoomed) {
					status = ItemButton.ButtonStatus.Zoomed;
				}
				otherButton.SetStatus(status);
			}
		}
	}

	/// <summary>
	/// directionRoom must not be null, because it is dereferenced; the old room is hidden before
	/// the new one is shown.
	/// </summary>
	private void moveRoom(Room directionRoom) {
		if (currentRoom != null) {
			currentRoom.gameObject.SetActive(false);
		}

		currentRoom = directionRoom;
		currentRoom.gameObject.SetActive(true);

		leftArrowButton.SetActive(currentRoom.LeftRoom != null);
		downArrowButton.SetActive(currentRoom.DownRoom != null);
		rightArrowButton.SetActive(currentRoom.RightRoom != null);
	}

	private void clickArrow(GameObject go) {
		var arrowButton = go.GetComponent<ArrowButton>();

		Room nextRoom = null;
		switch (arrowButton.ArrowDirection) {
			case ArrowButton.Directions.Left:
				nextRoom = currentRoom.LeftRoom;
				break;
			case ArrowButton.Directions.Right:
				nextRoom = currentRoom.RightRoom;
				break;
			case ArrowButton.Directions.Down:
				nextRoom = currentRoom.DownRoom;
				break;
			default:
				break;
		}

		// An arrow with no room in that direction does nothing; moveRoom normally hides such
		// arrows.
		if (nextRoom == null) {
			return;
		}

		moveRoom(nextRoom);
	}

	/// <summary>
	/// A finished close-up goes back to the room below it, as the down arrow does.
	/// </summary>
	private void clickReversal(GameObject go) {
		if (currentRoom.DownRoom != null) {
			moveRoom(currentRoom.DownRoom);
		}
	}

	/// <summary>
	/// The area's DestinationRoom must be set, because moveRoom dereferences it.
	/// </summary>
	private void clickZoom(GameObject go) {
		var zoomArea = go.GetComponent<ZoomArea>();
		moveRoom(zoomArea.DestinationRoom);
	}

	/// <summary>
	/// Stores the picked-up item in the slot that the area names and marks it Belonging, then sends
	/// GetItemArea with the same object so that other listeners can react.
	/// </summary>
	private void clickItem(GameObject go) {
		var itemArea = go.GetComponent<ItemArea>();

		DataManager.Instance.SaveBelongingItem(itemArea.ItemIndex, itemArea.Item);

		DataManager.Instance.SaveItemStatus(itemArea.Item, ItemStatus.Belonging);
		itemButtons[itemArea.ItemIndex].SetItem(itemArea.Item);

		EventManager.Instance.SendEvent((int)GameEventType.GetItemArea, go);
	}

	/// <summary>
	/// Returns the type on the first button in Selected state, or None if no button is selected.
	/// </summary>
	private ItemTypes getSelectedItem() {
		var itemType = ItemTypes.None;

		foreach (var button in itemButtons) {
			if (button.GetStatus() == ItemButton.ButtonStatus.Selected) {
				itemType = button.Type;
				break;
			}
		}

		return itemType;
	}

	/// <summary>
	/// Works only when the selected item is the one this area needs. If the area consumes it, the
	/// slot is emptied and the item is marked Used. Using the Rake puts Leaves in slot 4; using the
	/// Knife gives a Scoop in slot 1, but only when the Knife is consumed.
	/// </summary>
	private void useItem(GameObject go) {
		var itemUsesArea = go.GetComponent<ItemUsedArea>();
		var itemType = getSelectedItem();

		if (itemUsesArea.Item != itemType) {
			return;
		}

		// The slot comes from DataManager's lookup by item type, not from the button that was
		// selected.
		var itemIndex = DataManager.Instance.GetItemIndex(itemUsesArea.Item);

		if (itemUsesArea.NoItemAfterUsed) {
			DataManager.Instance.SaveBelongingItem(itemIndex, ItemTypes.None);
			DataManager.Instance.SaveItemStatus(itemUsesArea.Item, ItemStatus.Used);
			itemButtons[itemIndex].SetItem(ItemTypes.None);
		}

		if (itemType == ItemTypes.Rake) {
			addItem(4, ItemTypes.Leaves);
		} else if (itemType == ItemTypes.Knife && itemUsesArea.NoItemAfterUsed) {
			addItem(1, ItemTypes.Scoop);
		}

		// ItemUsedArea instances listen for this and play their sound.
		EventManager.Instance.SendEvent((int)GameEventType.UsedItemArea, go);
	}

	/// <summary>
	/// Pairs with hideItemDialog: ArrowOff goes out on open and ArrowOn on close.
	/// </summary>
	private void showItemDialog(GameObject go) {
		itemDialog.gameObject.SetActive(true);
		EventManager.Instance.SendEvent((int)GameEventType.ArrowOff, gameObject);
	}

	private void hideItemDialog(GameObject go) {
		// selectItem leaves at most one button Zoomed, so stopping at the first one is enough.
		foreach (var button in itemButtons) {
			if (button.GetStatus() == ItemButton.ButtonStatus.Zoomed) {
				button.SetStatus(ItemButton.ButtonStatus.None);
				break;
			}
		}
		itemDialog.gameObject.SetActive(false);
		EventManager.Instance.SendEvent((int)GameEventType.ArrowOn, gameObject);
	}

	private void showHintDialog(GameObject go) {
		hintDialog.SetActive(true);
	}

	private void hideHintDialog(GameObject go) {
		hintDialog.SetActive(false);
	}

	/// <summary>
	/// Same match check as useItem, but the inventory stays unchanged.
	/// </summary>
	private void useKey(GameObject go) {
		var itemUsesArea = go.GetComponent<ItemUsedArea>();
		var itemType = getSelectedItem();

		if (itemUsesArea.Item != itemType) {
			return;
		}

		EventManager.Instance.SendEvent((int)GameEventType.UsedItemArea, go);
	}

	/// <summary>
	/// addItem and removeItem both update saved data and the button together; removeItem marks the
	/// item Used rather than returning it to an unowned state.
	/// </summary>
	private void addItem(int index, ItemTypes type) {
		DataManager.Instance.SaveBelongingItem(index, type);

		DataManager.Instance.SaveItemStatus(type, ItemStatus.Belonging);
		itemButtons[index].SetItem(type);
	}

	private void removeItem(int index, ItemTypes type) {
		DataManager.Instance.SaveBelongingItem(index, ItemTypes.None);
		DataManager.Instance.SaveItemStatus(type, ItemStatus.Used);
		itemButtons[index].SetItem(ItemTypes.None);
	}

	/// <summary>
	/// The panel currently on the shelf goes back to its slot, and then the selected panel is
	/// taken. For example, with Grape on the shelf and Pumpkin selected, Grape returns to slot 3,
	/// Pumpkin leaves slot 4 and the flag becomes Pumpkin. With nothing selected the result is
	/// None, which empties the shelf.
	/// </summary>
	private void tapBookShelfPanel(GameObject go) {
		var panelButton = go.GetComponent<PanelButton>();

		var status = DataManager.Instance.GetFlagStatus(LogicFlags.SetPanelOnBookShelf);
		// Both the previous and the next state are stored on the button object that is sent with
		// BookShelfSetPanel.
		panelButton.PrevStatus = status;

		returnPanel(status);

		// 選んだパネルをセット
		panelButton.NextStatus = setSelectedPanel();

		if (panelButton.PrevStatus != panelButton.NextStatus) {
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Switch);

			DataManager.Instance.SaveFlagStatus(LogicFlags.SetPanelOnBookShelf, panelButton.NextStatus);
			EventManager.Instance.SendEvent((int)GameEventType.BookShelfSetPanel, go);
		}
	}

	private void tapBoxPanel(GameObject go) {
		var panelButton = go.GetComponent<PanelInBoxButton>();

		// Center is the starting value, so it also covers any position that the switch does not
		// list.
		var panel = LogicFlags.SetPanelCenter;
		switch (panelButton.panelPosition) {
			case PanelPosition.Right:
				panel = LogicFlags.SetPanelRight;
				break;
			case PanelPosition.Center:
				panel = LogicFlags.SetPanelCenter;
				break;
			case PanelPosition.Left:
				panel = LogicFlags.SetPanelLeft;
				break;
		}


		var status = DataManager.Instance.GetFlagStatus(panel);
		returnPanel(status);

		// 選んだパネルをセット
		var selectedStatus = setSelectedPanel();

		if (status != selectedStatus) {
			DataManager.Instance.SaveFlagStatus(panel, selectedStatus);

			var leftStatus = DataManager.Instance.GetFlagStatus(LogicFlags.SetPanelLeft);
			var centerStatus = DataManager.Instance.GetFlagStatus(LogicFlags.SetPanelCenter);
			var rightStatus = DataManager.Instance.GetFlagStatus(LogicFlags.SetPanelRight);

			// The order is checked only after a change. Grape left, Pumpkin center and
			// OriginalStatus (the marron panel) right sets CorrectPanelOrder to Clear, and nothing
			// here clears it again.
			if (leftStatus == LogicStatus.Grape
				&& centerStatus == LogicStatus.Pumpkin
				&& rightStatus == LogicStatus.OriginalStatus) {
				// パネルを正しい順番にセットしたのでクリア
				DataManager.Instance.SaveFlagStatus(LogicFlags.CorrectPanelOrder, LogicStatus.Clear);
			}

			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Switch);

			EventManager.Instance.SendEvent((int)GameEventType.BoxSetPanel, go);
		}
	}

	/// <summary>
	/// Maps a flag state to its panel and fixed slot: Grape to slot 3, Pumpkin to slot 4,
	/// OriginalStatus to PanelMarron in slot 5. None or any other state adds nothing.
	/// </summary>
	private void returnPanel(LogicStatus status) {
		switch (status) {
			case LogicStatus.Grape: {
					addItem(3, ItemTypes.PanelGrape);
				}
				break;
			case LogicStatus.Pumpkin: {
					addItem(4, ItemTypes.PanelPumpkin);
				}
				break;
			case LogicStatus.OriginalStatus: {
					addItem(5, ItemTypes.PanelMarron);
				}
				break;
		}
	}

	/// <summary>
	/// Takes the selected panel out of its fixed slot and returns the matching state. Selecting any
	/// item that is not a panel returns None and leaves the inventory unchanged.
	/// </summary>
	private LogicStatus setSelectedPanel() {
		var outStatus = LogicStatus.None;

		var itemType = getSelectedItem();

		switch (itemType) {
			case ItemTypes.PanelGrape: {
					removeItem(3, ItemTypes.PanelGrape);
					outStatus = LogicStatus.Grape;
					break;
				}
			case ItemTypes.PanelPumpkin: {
					removeItem(4, ItemTypes.PanelPumpkin);
					outStatus = LogicStatus.Pumpkin;
					break;
				}
			case ItemTypes.PanelMarron: {
					removeItem(5, ItemTypes.PanelMarron);
					outStatus = LogicStatus.OriginalStatus;
					break;
				}
		}

		return outStatus;
	}

	/// <summary>
	/// openLadder and fireMatch replace the item in place, keeping the same slot.
	/// </summary>
	private void openLadder(GameObject go) {
		removeItem(4, ItemTypes.Ladder);
		addItem(4, ItemTypes.LadderOpen);
	}

	private void fireMatch(GameObject go) {
		removeItem(5, ItemTypes.Match);
		addItem(5, ItemTypes.MatchOnFire);
	}

	/// <summary>
	/// Does nothing unless the BoxKey is selected. The key leaves slot 0 and the opened box goes
	/// into slot 3.
	/// </summary>
	private void openBox(GameObject go) {
		var itemType = getSelectedItem();

		if (itemType == ItemTypes.BoxKey) {
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Key);

			removeItem(0, ItemTypes.BoxKey);
			addItem(3, ItemTypes.OpenBox);

			EventManager.Instance.SendEvent((int)GameEventType.OpenBoxAnimation, go);
		}
	}

	/// <summary>
	/// Replaces the opened box in slot 3 with the Spring.
	/// </summary>
	private void tapSpring(GameObject go) {
		removeItem(3, ItemTypes.OpenBox);
		addItem(3, ItemTypes.Spring);
	}

	/// <summary>
	/// With the Spring selected, slot 3 empties and an opened acorn goes into slot 2; any other
	/// selection sends only the no-open animation event.
	/// </summary>
	private void checkAcorn(GameObject go) {
		var itemType = getSelectedItem();

		if (itemType == ItemTypes.Spring) {
			SingletonMonoBehaviour<SoundEffectManager>.Instance.Play(SoundEffectTypes.Switch);

			removeItem(3, ItemTypes.Spring);
			addItem(2, ItemTypes.OpenAcorn);

			EventManager.Instance.SendEvent((int)GameEventType.OpenAcornAnimation, go);
		} else {
			EventManager.Instance.SendEvent((int)GameEventType.NoOpenAcornAnimation, go);
		}
	}

	/// <summary>
	/// Replaces the opened acorn in slot 2 with the Key.
	/// </summary>
	private void tapOpendAcorn(GameObject go) {
		removeItem(2, ItemTypes.OpenAcorn);
		addItem(2, ItemTypes.Key);
	}
}
