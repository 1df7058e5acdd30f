using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 5 to 10 and 19: moving, picking up, inspecting and working items, using them, dial locks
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
}
