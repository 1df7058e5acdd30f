/*
 * Drives each room family's screens through their items, events and save flags, checking which
 * parts show and which picture each screen displays. Every test builds its room managers, shows
 * them once, then acts through item use, pick-ups, pressed events or direct saves through Data. A
 * change written straight into the save is only seen after Redraw, because a screen reads the save
 * when it is drawn. Timed steps run under Wait, and a return to the previous view is counted
 * through the ReversalClick events that Heard collects.
 */
using Xunit;

/// <summary>
/// Each room screen redraws from the save when shown and follows its own events, by room
/// family. The rooms that the other tests play (Room01_02_01, Room01_02_02, Room01_02_open,
/// Room02, Room02_01, Room02_01_01 to 03, Room02_02, Room04, Room04_01_02, Room04_02,
/// Room04_02_01 and Room05_03_02) are checked there.
/// </summary>
public class RoomTests : GameTest {
	/// <summary>
	/// Each test starts from a started game, so rooms open past the title and the GameStart flag.
	/// </summary>
	public RoomTests() {
		StartGame();
		Holder();
	}

	[Fact]
	public void Room01FamilyFollowsTheWindowHandle() {
		var room = Build<Room01_Manager>();
		var window = Build<Room01_02_Manager>();
		Show();
		Assert.True(Part(room, "imgLock").activeSelf);
		Assert.True(Part(window, "lockButton").activeSelf);
		Assert.False(Part(window, "openButton").activeSelf);

		// The handle is marked used in the save directly, so both screens need Redraw before the
		// lock parts disappear and the open button appears.
		Data.SaveItemStatus(ItemTypes.WindowHandle, ItemStatus.Used);
		Redraw(room);
		Redraw(window);
		Assert.False(Part(room, "imgLock").activeSelf);
		Assert.False(Part(window, "lockImage").activeSelf);
		Assert.True(Part(window, "openButton").activeSelf);
	}

	[Fact]
	public void Room02FamilyStatueOpensWithTheMinusDriverAndGivesTheBoxKey() {
		var statue = Build<Room02_02_01_Manager>();
		Show();
		Assert.Equal("boltOnImage", Picture(statue));

		// The bolt-off picture comes first and the key picture only after the half-second Wait, so
		// checking the key button any earlier would fail.
		UseOn(ItemTypes.DriverMinus, 1);
		Assert.Equal("boltOffImage", Picture(statue));
		Assert.False(Part(statue, "usedDriverButton").activeSelf);
		Wait(0.5f);
		Assert.Equal("itemOnImage", Picture(statue));
		Assert.True(Part(statue, "getKeyButton").activeSelf);
		// Picking up the box key leaves the statue on its empty picture.
		PickUp(ItemTypes.BoxKey, 0);
		Assert.Equal("itemOffImage", Picture(statue));
	}

	[Fact]
	public void Room03FamilyDoorsOpenThenGoBack() {
		var middle = Build<Room03_02_Manager>();
		var back = Build<Room03_02_01_Manager>();
		Show();
		// The list fills as ReversalClick events are raised, so its count tells how many times a
		// screen has sent the view back.
		var returns = Heard(GameEventType.ReversalClick);
		Assert.True(Part(middle, "zoomButton").activeSelf);
		Assert.False(Part(middle, "outButton").activeSelf);

		// The back door opens at once, and the single return only arrives after the 0.5 s Wait.
		UseOn(ItemTypes.MiddleKey, 5);
		Assert.Equal("openImage", Picture(back));
		Assert.False(Part(back, "usedKeyButton").activeSelf);
		Wait(0.5f);
		Assert.Single(returns);
		// The middle screen reads the opened state from the save, so it needs Redraw before the
		// zoom button gives way to the out button.
		Redraw(middle);
		Assert.False(Part(middle, "zoomButton").activeSelf);
		Assert.True(Part(middle, "outButton").activeSelf);

		Press(GameEventType.OpenMiddleDoor);
		Assert.Equal("openImage", Picture(middle));
		Assert.False(Part(middle, "outButton").activeSelf);
		Wait(0.5f);
		// The middle door adds a second return, making two in all.
		Assert.Equal(2, returns.Count);
	}

	[Fact]
	public void Room04FamilyBooksAndGrapePanel() {
		var shelf = Build<Room04_01_Manager>();
		var books = Build<Room04_01_01_Manager>();
		Show();
		Assert.True(Part(shelf, "tapBookButton").activeSelf);
		Press(GameEventType.TapBooks);
		Assert.True(Part(shelf, "imgBooks").activeSelf);
		Assert.True(Part(shelf, "zoomButton").activeSelf);
		Assert.False(Part(shelf, "tapBookButton").activeSelf);
		// After Redraw the books picture is hidden again, so the state the tap shows is not kept
		// in the save.
		Redraw(shelf);
		Assert.False(Part(shelf, "imgBooks").activeSelf);

		Press(GameEventType.OpenBook);
		Assert.True(Part(books, "imgBook").activeSelf);
		Assert.False(Part(books, "openBookButton").activeSelf);
		// Closing the book is what brings up the panel button.
		Press(GameEventType.CloseBook);
		Assert.False(Part(books, "imgBook").activeSelf);
		Assert.True(Part(books, "getPanelButton").activeSelf);
		PickUp(ItemTypes.PanelGrape, 3);
		Assert.False(Part(books, "imgPanel").activeSelf);
		Assert.False(Part(books, "getPanelButton").activeSelf);
	}

	[Fact]
	public void Room05FamilyLockerHutFireAndDoor() {
		var door = Build<Room05_01_Manager>();
		var locker = Build<Room05_02_Manager>();
		var hut = Build<Room05_03_Manager>();
		var fire = Build<Room05_03_01_Manager>();
		var inside = Build<Room05_03_open_Manager>();
		Show();
		var returns = Heard(GameEventType.ReversalClick);

		Assert.True(Part(locker, "RakeButton").activeSelf);
		PickUp(ItemTypes.Rake, 2);
		Assert.Equal("itemOffImage", Picture(locker));
		Assert.False(Part(locker, "RakeButton").activeSelf);

		// The Correct event opens the fire screen and hides its input at once.
		Press(GameEventType.Correct);
		Assert.Equal("openImage", Picture(fire));
		Assert.False(Part(fire, "inputUI").activeSelf);
		PickUp(ItemTypes.PanelGrape, 3);
		Tap("Slot3");
		// The grape panel is chosen from the third slot and then placed with the Left position in
		// the box, which opens the door.
		Tap(Button<PanelInBoxButton>("Left", "panelPosition", PanelPosition.Left));
		Assert.Equal("openImage", Picture(door));
		Assert.False(Part(door, "zoomButton").activeSelf);
		Wait(0.5f);
		// By now both the fire answer and the door have sent the view back, giving two returns.
		Assert.Equal(2, returns.Count);

		Assert.True(Part(hut, "nobButton").activeSelf);
		// Clearing the fire flag in the save swaps the hut's knob button for its open button on
		// the next Redraw.
		Data.SaveFlagStatus(LogicFlags.CorrectMarronInFire, LogicStatus.Clear);
		Redraw(hut);
		Assert.False(Part(hut, "nobButton").activeSelf);
		Assert.True(Part(hut, "openButton").activeSelf);

		Assert.Equal("allOnImage", Picture(inside));
		PickUp(ItemTypes.Ladder, 4);
		Assert.Equal("ladderOffImage", Picture(inside));
		Assert.False(Part(inside, "itemButton").activeSelf);
		// The screen shows all items off and hides its zoom only once both the ladder and the
		// scoop are gone.
		Data.SaveItemStatus(ItemTypes.Scoop, ItemStatus.Belonging);
		Redraw(inside);
		Assert.Equal("allOffImage", Picture(inside));
		Assert.False(Part(inside, "zoomButton").activeSelf);
	}

	[Fact]
	public void Room06FamilyLeavesFireAndTheBuriedBox() {
		var camp = Build<Room06_Manager>();
		var fire = Build<Room06_01_Manager>();
		var ground = Build<Room06_03_Manager>();
		Show();

		// The leaves go first, and only then does the match button appear, so the match cannot
		// come before the leaves.
		UseOn(ItemTypes.Leaves, 4);
		Assert.True(Part(fire, "leaveImage").activeSelf);
		Assert.True(Part(fire, "usedMatchButton").activeSelf);
		Assert.False(Part(fire, "usedItemButton").activeSelf);
		UseOn(ItemTypes.MatchOnFire, 5);
		Assert.Equal("fireAnimeImages0", Picture(fire));
		Assert.False(Part(fire, "leaveImage").activeSelf);
		// The fire plays from its first animation frame, and after a second it leaves the after
		// picture with a zoom button.
		Wait(1);
		Assert.True(Part(fire, "afterImage").activeSelf);
		Assert.True(Part(fire, "zoomButton").activeSelf);

		Assert.Equal("defaultImage", Picture(ground));
		UseOn(ItemTypes.Scoop, 1);
		Assert.Equal("itemOnImage", Picture(ground));
		Assert.True(Part(ground, "getButton").activeSelf);
		PickUp(ItemTypes.Box, 3);
		Assert.Equal("itemOffImage", Picture(ground));

		// The camp screen shows the burnt fire, the map and the box button together only after
		// Redraw reads the save.
		Data.SaveItemStatus(ItemTypes.Map, ItemStatus.Belonging);
		Redraw(camp);
		Assert.True(Part(camp, "imgAfter").activeSelf);
		Assert.False(Part(camp, "imgLeaves").activeSelf);
		Assert.True(Part(camp, "imgMap").activeSelf);
		Assert.True(Part(camp, "boxButton").activeSelf);
	}

	[Fact]
	public void Room07FamilyLeavesGoWithTheRake() {
		var garden = Build<Room07_Manager>();
		var pile = Build<Room07_02_Manager>();
		Show();
		Assert.True(Part(pile, "usedRakeButton").activeSelf);

		// This is the only item use here with keep set to true.
		UseOn(ItemTypes.Rake, 2, keep: true);
		Assert.False(Part(pile, "imgLeaves").activeSelf);
		Assert.False(Part(pile, "usedRakeButton").activeSelf);
		Redraw(garden);
		Assert.False(Part(garden, "imgLeaves").activeSelf);
	}

	[Fact]
	public void Room08FamilyBoltsComeOffWithThePlusDriver() {
		var tree = Build<Room08_Manager>();
		var bolts = Build<Room08_02_Manager>();
		Show();
		Assert.Equal("boltOnImage", Picture(bolts));

		// The plus driver follows the same pattern as the statue: bolt off, then the apple after
		// 0.5 s.
		UseOn(ItemTypes.DriverPlus, 0);
		Assert.Equal("boltOffImage", Picture(bolts));
		Wait(0.5f);
		Assert.Equal("itemOnImage", Picture(bolts));
		Assert.True(Part(bolts, "getAppleButton").activeSelf);
		PickUp(ItemTypes.Apple, 1);
		Assert.Equal("itemOffImage", Picture(bolts));

		// A used opened ladder hides the tree's cover and shows the ladder on the next Redraw.
		Data.SaveItemStatus(ItemTypes.LadderOpen, ItemStatus.Used);
		Redraw(tree);
		Assert.False(Part(tree, "imgCover").activeSelf);
		Assert.True(Part(tree, "imgLadder").activeSelf);
	}

	[Fact]
	public void Room09FamilySquirrelLeafAndNest() {
		var squirrel = Build<Room09_Manager>();
		var leaf = Build<Room09_01_Manager>();
		var nest = Build<Room09_02_Manager>();
		Show();
		var returns = Heard(GameEventType.ReversalClick);

		Assert.Equal("defaultImage", Picture(leaf));
		Press(GameEventType.TapSquirrelLeaf);
		Assert.Equal("itemOnImage", Picture(leaf));
		Assert.True(Part(leaf, "itemButton").activeSelf);
		PickUp(ItemTypes.SquirrelKey, 0);
		Assert.Equal("itemOffImage", Picture(leaf));

		Assert.True(Part(squirrel, "usedKeyButton").activeSelf);
		// The squirrel key sends the view back at once, with no Wait.
		UseOn(ItemTypes.SquirrelKey, 0);
		Assert.Single(returns);
		Redraw(squirrel);
		Assert.False(Part(squirrel, "usedKeyButton").activeSelf);
		Assert.True(Part(squirrel, "zoomButton").activeSelf);

		// Feeding the acorn starts the eating frames, and after a second the map replaces them.
		UseOn(ItemTypes.Acorn, 2);
		Assert.Equal("eatAnimeImages0", Picture(nest));
		Assert.False(Part(nest, "usedAcornButton").activeSelf);
		Wait(1);
		Assert.Equal("mapImage", Picture(nest));
		Assert.True(Part(nest, "mapButton").activeSelf);
		PickUp(ItemTypes.Map, 5);
		Assert.Equal("defaultImage", Picture(nest));
		Assert.False(Part(nest, "mapButton").activeSelf);
	}
}
