using System;
using PrineVan.UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Moving, picking up, inspecting and working items, using them, dial locks
/// and the last door, played on the start's scene.
/// </summary>
public class PlayTests : GameTest {
	[Fact]
	public void ArrowsShowOnlyLinkedRoomsAndZoomAreasOpenCloseUps() {
		StartGame();

		Tap("Right");
		Assert.True(Shown("Room2"));
		Assert.False(Shown("Room1"));
		Assert.True(Shown("Left"));
		Assert.False(Shown("Right"));
		Tap("ToKnot");
		Assert.True(Shown("Knot"));
		Assert.True(Shown("Down"));
		Assert.False(Shown("Left"));
		Tap("Down");
		Assert.True(Shown("Room2"));

		Host.Output.Clear();
		scene["ToDoor"].GetComponent<ZoomArea>().Zoom();
		Assert.True(Shown("Door"));
		Assert.Empty(Host.Output);
	}

	[Fact]
	public void AFinishedCloseUpGoesBackToTheRoomBelowIt() {
		StartGame();
		Holder();
		var window = Build<Room01_02_01_Manager>();
		Scene.Set(window.gameObject.AddComponent<Room>(), "downRoom", scene["Room1"].GetComponent<Room>());
		window.gameObject.SetActive(false);
		Show();
		Button<ZoomArea>("ToWindow", "destinationRoom", window.GetComponent<Room>()).Zoom();
		Assert.True(window.gameObject.activeInHierarchy);
		Assert.False(Shown("Room1"));

		UseOn(ItemTypes.WindowHandle, 0);
		Assert.Equal("unlockImage", Picture(window));
		Assert.False(Part(window, "usedKeyButton").activeSelf);
		Wait(0.45f);

		Assert.True(Shown("Room1"));
		Assert.False(window.gameObject.activeInHierarchy);
		Assert.True(Shown("Right"));
		Assert.False(Shown("Down"));
	}

	[Fact]
	public void APickedUpItemGoesIntoItsSlotAndLeavesTheRoom() {
		StartGame();

		Tap("Doll");

		Assert.Equal(ItemTypes.Doll, Slot(2).Type);
		Assert.Equal(ItemTypes.Doll, Data.BelongingItems[2]);
		Assert.Equal(ItemStatus.Belonging, Data.GetItemStatus(ItemTypes.Doll));
		Assert.Equal("room1", Picture("Room1"));
		Assert.False(Shown("Doll"));
	}

	[Fact]
	public void ASlotCyclesSelectedZoomedAndClosed() {
		StartGame();
		Tap("Doll", "Slot2");
		Assert.Equal(ItemButton.ButtonStatus.Selected, Slot(2).GetStatus());
		Assert.Equal("slot_selected", Picture("Slot2"));

		Tap("Slot2");
		Assert.Equal(ItemButton.ButtonStatus.Zoomed, Slot(2).GetStatus());
		Assert.True(Shown("ItemDialog"));
		Assert.Equal("Doll", Picture("ItemDialog"));
		Assert.False(scene["Right"].GetComponent<Button>().interactable);

		Tap("Slot2");
		Assert.Equal(ItemButton.ButtonStatus.None, Slot(2).GetStatus());
		Assert.False(Shown("ItemDialog"));
		Assert.True(scene["Right"].GetComponent<Button>().interactable);
	}

	[Fact]
	public void OneSlotIsSelectedAtATimeAndAZoomedSlotStaysUntilAnotherIsZoomed() {
		Load();
		Hold(ItemTypes.Knife, 1);
		Hold(ItemTypes.Doll, 2);
		Tap("Start", "Slot2", "Slot1");
		Assert.Equal(ItemButton.ButtonStatus.None, Slot(2).GetStatus());
		Assert.Equal(ItemButton.ButtonStatus.Selected, Slot(1).GetStatus());

		Tap("Slot2", "Slot2", "Slot1");
		Assert.Equal(ItemButton.ButtonStatus.Zoomed, Slot(2).GetStatus());
		Assert.Equal(ItemButton.ButtonStatus.Selected, Slot(1).GetStatus());

		Tap("Slot1");
		Assert.Equal(ItemButton.ButtonStatus.None, Slot(2).GetStatus());
		Assert.Equal("Knife", Picture("ItemDialog"));
	}

	[Fact]
	public void TheBoxOpensWithItsKeyAndTheAcornWithTheSpring() {
		Load();
		Hold(ItemTypes.BoxKey, 0);
		Hold(ItemTypes.Doll, 2);
		Hold(ItemTypes.Box, 3);
		Tap("Start", "Slot3", "Slot3");
		Assert.Equal("Box", Picture("ItemDialog"));

		Tap("TurnBox");
		Assert.Equal("BoxUp", Picture("ItemDialog"));
		Tap("Slot0", "UseBoxKey");
		Assert.Equal(ItemTypes.OpenBox, Slot(3).Type);
		Assert.True(Data.UsedItem(ItemTypes.BoxKey));
		Assert.Contains("sound Key", Host.Output);
		Tap("TakeSpring");
		Assert.Equal(ItemTypes.Spring, Slot(3).Type);
		Assert.Equal("Spring", Picture("ItemDialog"));

		Tap("CloseItem", "Slot2", "Slot2", "TapAcorn");
		Assert.Equal("AcornBack", Picture("ItemDialog"));
		Tap("Slot3", "TapAcorn");
		Assert.Equal(ItemTypes.OpenAcorn, Slot(2).Type);
		Assert.True(Data.UsedItem(ItemTypes.Spring));
		Assert.Equal("acorn_1", Picture("ItemDialog"));
		Wait(1);
		Tap("TakeKey");
		Assert.Equal(ItemTypes.Key, Slot(2).Type);
		Assert.Equal("Key", Picture("ItemDialog"));
	}

	[Fact]
	public void DriversTurnOverTheLadderOpensAndTheMatchLightsAfterItsFrames() {
		Load();
		Hold(ItemTypes.DriverPlus, 0);
		Hold(ItemTypes.DriverMinus, 1);
		Hold(ItemTypes.Ladder, 4);
		Hold(ItemTypes.Match, 5);
		Tap("Start", "Slot0", "Slot0");
		Assert.Equal("DriverPlus", Picture("ItemDialog"));
		Tap("TurnPlus");
		Assert.Equal("DriverPlusUp", Picture("ItemDialog"));
		Tap("TurnPlus");
		Assert.Equal("DriverPlus", Picture("ItemDialog"));

		Tap("CloseItem", "Slot1", "Slot1", "TurnMinus");
		Assert.Equal("DriverMinusUp", Picture("ItemDialog"));
		Assert.False(Shown("TurnPlus"));

		Tap("CloseItem", "Slot4", "Slot4", "OpenLadder");
		Assert.Equal(ItemTypes.LadderOpen, Slot(4).Type);
		Assert.Equal("LadderOpen", Picture("ItemDialog"));

		Tap("CloseItem", "Slot5", "Slot5", "LightMatch");
		Assert.Equal(ItemTypes.MatchOnFire, Slot(5).Type);
		Assert.Equal("match_1", Picture("ItemDialog"));
		Assert.DoesNotContain("sound Match", Host.Output);
		Wait(2);
		Assert.Contains("sound Match", Host.Output);
		Assert.Equal("MatchOnFire", Picture("ItemDialog"));
	}

	[Fact]
	public void TheAcornTurnsBackWithoutTheSpring() {
		Load();
		Hold(ItemTypes.Doll, 2);
		Tap("Start", "Slot2", "Slot2", "TapAcorn", "TapAcorn");

		Assert.Equal("Doll", Picture("ItemDialog"));
		Assert.Equal(ItemTypes.Doll, Slot(2).Type);
		Assert.Equal(ItemStatus.None, Data.GetItemStatus(ItemTypes.OpenAcorn));
	}

	[Fact]
	public void AUsedUpKnifeGivesTheScoopAndTheRoomsRedraw() {
		Load();
		Hold(ItemTypes.Knife, 1);
		Tap("Start", "Right", "ToKnot", "Slot1", "Rope");

		Assert.Equal(ItemTypes.Scoop, Slot(1).Type);
		Assert.True(Data.UsedItem(ItemTypes.Knife));
		Assert.Equal(ItemStatus.Belonging, Data.GetItemStatus(ItemTypes.Scoop));
		Assert.Contains("sound Switch", Host.Output);
		Assert.Equal("knot_cutting", Picture("Knot"));
		Wait(1);
		Assert.True(Shown("Room2"));
		Assert.Equal("room2_rope_cut", Picture("Room2"));
		Assert.True(Shown("ToCupboard"));
		Assert.False(Shown("ToKnot"));
	}

	[Fact]
	public void AnItemIsUsedOnlyWhenSelectedAKeptRakeGivesLeavesAndAFlagSpotSavesItsFlag() {
		StartGame();
		Holder();
		var spot = Build<RoomUsedItemWithFlagManager>("itemType", ItemTypes.Rake, "flag", LogicFlags.CorrectBookAlphabet);
		var view = Build<RoomChangeFlagManager>("logicFlag", LogicFlags.CorrectBookAlphabet);
		Show();
		PickUp(ItemTypes.Rake, 2);
		Tap(Button<ItemUsedArea>("Spot", "item", ItemTypes.Rake));
		Assert.Equal(ItemStatus.Belonging, Data.GetItemStatus(ItemTypes.Rake));
		Assert.Equal("beforeImage", Picture(spot));

		UseOn(ItemTypes.Rake, 2, keep: true);
		Assert.Equal(ItemTypes.Rake, Slot(2).Type);
		Assert.Equal(ItemTypes.Leaves, Slot(4).Type);
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectBookAlphabet));
		Assert.Equal("afterImage", Picture(spot));
		Assert.False(Part(spot, "usedItemButton").activeSelf);
		Assert.True(Part(spot, "zoomButton").activeSelf);
		Redraw(view);
		Assert.Equal("afterImage", Picture(view));
	}

	[Fact]
	public void TheNumberLockSavesItsFlagAndShowsTheItemBehindIt() {
		StartGame();
		Tap("ToLock", "Check");
		Assert.False(Data.IsClearFlag(LogicFlags.CorrectMushroomColor));
		Assert.Contains("sound Input", Host.Output);
		Assert.False(Shown("Knife"));

		Tap("Dial1", "Dial1", "Dial2", "Check");
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectMushroomColor));
		Assert.Contains("sound Correct", Host.Output);
		Assert.Equal("lock_open_knife", Picture("Lock"));
		Assert.True(Shown("Knife"));
		Assert.False(Shown("Dials"));
	}

	[Fact]
	public void EachDialKindOpensItsLockAtItsAnswer() {
		StartGame();
		var correct = Heard(GameEventType.Correct);
		var image = new GameObject("Target").AddComponent<Image>();
		var colors = new[] { new Color(1, 0, 0, 1), new Color(0, 1, 0, 1), new Color(0, 0, 1, 1) };
		var sprites = new[] { Scene.Sprite("a"), Scene.Sprite("b"), Scene.Sprite("c") };
		var positions = new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(2, 0, 0) };

		dial<AlphabetButton, AlphabetLogicCheckButton>(LogicFlags.CorrectBookAlphabet, "alphabetText", image.gameObject.AddComponent<Text>(),
			"alphabets", new[] { "A", "B", "C" });
		Assert.Equal("C", image.GetComponent<Text>().text);
		dial<ColorButton, ColorLogicCheckButton>(LogicFlags.CorrectMushroomColor, "colors", colors, "colorImage", image);
		Assert.Equal(colors[2], image.color);
		dial<ImagedButton, ImagedLogicCheckButton>(LogicFlags.CorrectBookHeight, "sprites", sprites, "buttonImage", image);
		Assert.Equal("c", image.sprite.name);
		dial<MoveButton, MoveLogicCheckButton>(LogicFlags.CorrectPumpkinBox, "movePositions", positions, "targetImage", image);
		Assert.Equal(2, image.transform.localPosition.x);
		dial<RoundButton, RoundLogicCheckButton>(LogicFlags.CorrectWarm, "imageButton", image.gameObject, "degrees", new[] { 0, 90, 180 });
		Assert.Equal(180, image.transform.rotation.eulerAngles.z);
		dial<ScaleButton, ScaleLogicCheckButton>(LogicFlags.CorrectPanelOrder, "imageButton", image.gameObject, "scales", new[] { 1f, 2f, 3f });
		Assert.Equal(3, image.transform.localScale.y);
		Assert.Equal(6, correct.Count);
	}

	// Turns a dial of the kind to index 2; its check fails at index 1 and saves the flag at 2.
	private static void dial<TDial, TCheck>(LogicFlags flag, params object[] dialFields) where TDial : BaseButton where TCheck : BaseButton {
		var dialButton = Button<TDial>(typeof(TDial).Name, dialFields);
		var buttons = Array.CreateInstance(typeof(TDial), 1);
		buttons.SetValue(dialButton, 0);
		var check = Button<TCheck>(typeof(TCheck).Name, "logicType", GameEventType.Correct, "flagType", flag, "buttons", buttons, "answers", new[] { 2 });
		Tap(dialButton);
		Tap(check);
		Assert.False(Data.IsClearFlag(flag));
		Tap(dialButton);
		Tap(check);
		Assert.True(Data.IsClearFlag(flag));
	}

	[Fact]
	public void TheFireLockAnswersOnlyAfterTheLitMatchWasUsed() {
		StartGame();
		var fireLock = Button<Room05_03_01_Button>("FireLock", "logicType", GameEventType.Correct,
			"flagType", LogicFlags.CorrectMarronInFire, "buttons", new RoundButton[0], "answers", new int[0]);
		Tap(fireLock);
		Assert.False(Data.IsClearFlag(LogicFlags.CorrectMarronInFire));

		UseOn(ItemTypes.MatchOnFire, 5);
		Tap(fireLock);
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectMarronInFire));
	}

	[Fact]
	public void TheKeyOnTheLastDoorShowsTheClearDialog() {
		Load();
		Hold(ItemTypes.Key, 2);
		Tap("Start", "Right", "ToDoor", "Keyhole");
		Assert.Equal("door", Picture("Door"));

		Tap("Slot2", "Keyhole");
		Assert.Equal("door_open", Picture("Door"));
		Assert.False(scene["Keyhole"].GetComponent<Button>().interactable);
		Assert.Equal(ItemStatus.Belonging, Data.GetItemStatus(ItemTypes.Key));
		Assert.False(Shown("ClearDialog"));
		Wait(0.8f);
		Assert.Contains("sound Correct", Host.Output);
		Assert.True(Shown("ClearDialog"));
		Assert.Contains("text animation 0 on \"You escaped!\"", Host.Output);
	}
}
