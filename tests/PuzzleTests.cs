using GoogleMobileAds.Api;
using PrineVan.Adsense;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The bookshelf panel, the panels in the box, the apples, the doll on the seesaw and the hints.
/// </summary>
public class PuzzleTests : GameTest {
	private PanelButton panel;
	private Room04_01_02_Manager shelf;
	private Room02_Manager square;
	private Room02_01_02_Manager grapeView;

	private void bookshelf() {
		StartGame();
		Holder();
		shelf = Build<Room04_01_02_Manager>();
		square = Build<Room02_Manager>();
		grapeView = Build<Room02_01_02_Manager>();
		Show();
		panel = Button<PanelButton>("Panel");
		UseOn(ItemTypes.DriverPlus, 0);
		Wait(0.5f);
		PickUp(ItemTypes.PanelGrape, 3);
		PickUp(ItemTypes.PanelPumpkin, 4);
	}

	[Fact]
	public void AFruitPanelGoesOnTheBookshelfOnceItsBoltsAreOff() {
		bookshelf();
		Assert.True(Data.IsClearFlag(LogicFlags.OpenBookShelf));
		Assert.Equal("emptyImage", Picture(shelf));
		Assert.True(Part(shelf, "panelButton").activeSelf);

		Tap("Slot3");
		Tap(panel);
		Assert.Equal(LogicStatus.Grape, Data.GetFlagStatus(LogicFlags.SetPanelOnBookShelf));
		Assert.Equal(ItemTypes.None, Slot(3).Type);
		Assert.True(Data.UsedItem(ItemTypes.PanelGrape));
		Assert.Contains("sound Switch", Host.Output);
		Wait(1.5f);
		Assert.Equal("grapeImage", Picture(shelf));

		Redraw(square);
		Assert.True(Part(square, "grapeOnImage").activeSelf);
		Redraw(grapeView);
		Assert.Equal("itemOnImage", Picture(grapeView));
		PickUp(ItemTypes.Doll, 2);
		Assert.Equal("itemOffImage", Picture(grapeView));
		Assert.False(Part(grapeView, "getDollButton").activeSelf);
	}

	[Fact]
	public void TheBookshelfSwapsItsPanelBackIntoItsSlot() {
		bookshelf();
		Holder();
		var hall = Build<Room02_01_Manager>();
		var marronView = Build<Room02_01_01_Manager>();
		var pumpkinView = Build<Room02_01_03_Manager>();
		Show();
		Tap("Slot3");
		Tap(panel);

		Tap("Slot4");
		Tap(panel);
		Assert.Equal(LogicStatus.Pumpkin, Data.GetFlagStatus(LogicFlags.SetPanelOnBookShelf));
		Assert.Equal(ItemTypes.PanelGrape, Slot(3).Type);
		Assert.Equal(ItemStatus.Belonging, Data.GetItemStatus(ItemTypes.PanelGrape));
		Assert.Equal(ItemTypes.None, Slot(4).Type);
		Redraw(hall);
		Assert.True(Part(hall, "pumpkinImage").activeSelf);
		Assert.False(Part(hall, "grapeOnImage").activeSelf);
		Redraw(pumpkinView);
		Assert.Equal("openImage", Picture(pumpkinView));
		Redraw(marronView);
		Assert.Equal("defaultImage", Picture(marronView));

		Tap(panel);
		Assert.Equal(LogicStatus.None, Data.GetFlagStatus(LogicFlags.SetPanelOnBookShelf));
		Assert.Equal(ItemTypes.PanelPumpkin, Slot(4).Type);
	}

	private void setInBox(int slot, PanelPosition position) {
		if (slot >= 0) {
			Tap("Slot" + slot);
		}
		Tap(Button<PanelInBoxButton>(position.ToString(), "panelPosition", position));
	}

	private Room04_02_01_Manager openBox() {
		StartGame();
		Holder();
		var box = Build<Room04_02_01_Manager>();
		Show();
		UseOn(ItemTypes.Knife, 1);
		Wait(0.5f);
		PickUp(ItemTypes.PanelGrape, 3);
		PickUp(ItemTypes.PanelPumpkin, 4);
		PickUp(ItemTypes.PanelMarron, 5);
		return box;
	}

	[Fact]
	public void ThreePanelsInTheBoxInTheRightOrderGiveTheMiddleKey() {
		var box = openBox();
		Assert.Equal("logicImage", Picture(box));
		Assert.True(Parts(box, "panelButtons")[0].activeSelf);

		setInBox(3, PanelPosition.Left);
		Assert.True(Parts(box, "grapeImages")[0].activeSelf);
		setInBox(4, PanelPosition.Center);
		setInBox(5, PanelPosition.Right);

		Assert.True(Data.IsClearFlag(LogicFlags.CorrectPanelOrder));
		Assert.Equal("itemOnImage", Picture(box));
		Assert.True(Part(box, "getKeyButton").activeSelf);
		PickUp(ItemTypes.MiddleKey, 0);
		Assert.Equal("itemOffImage", Picture(box));
	}

	[Fact]
	public void AWrongOrderInTheBoxIsNotSolvedUntilThePanelsAreSwapped() {
		openBox();
		setInBox(4, PanelPosition.Left);
		setInBox(3, PanelPosition.Center);
		setInBox(5, PanelPosition.Right);
		Assert.False(Data.IsClearFlag(LogicFlags.CorrectPanelOrder));

		setInBox(-1, PanelPosition.Center);
		Assert.Equal(ItemTypes.PanelGrape, Slot(3).Type);
		Assert.Equal(LogicStatus.None, Data.GetFlagStatus(LogicFlags.SetPanelCenter));
		setInBox(3, PanelPosition.Left);
		Assert.Equal(ItemTypes.PanelPumpkin, Slot(4).Type);
		Assert.False(Data.IsClearFlag(LogicFlags.CorrectPanelOrder));
		setInBox(4, PanelPosition.Center);
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectPanelOrder));
	}

	private Room01_02_02_Manager useApple() {
		StartGame();
		Holder();
		var apples = Build<Room01_02_02_Manager>();
		Show();
		UseOn(ItemTypes.Apple, 1);
		return apples;
	}

	private static void push(params int[] apples) {
		foreach (var apple in apples) {
			Press(GameEventType.PushApple1 + apple - 1);
		}
	}

	[Fact]
	public void TheApplesPressedInTheOrder2413OpenTheBox() {
		var apples = useApple();
		Holder();
		var window = Build<Room01_02_open_Manager>();
		Show();
		Assert.False(Part(apples, "usedAppleButton").activeSelf);
		Assert.True(Parts(apples, "appleButtons")[0].activeSelf);
		push(2);
		Assert.True(Parts(apples, "imgButtons")[1].activeSelf);
		Assert.False(Parts(apples, "imgButtons")[0].activeSelf);

		push(4, 1, 3);
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectWarm));
		Assert.True(Part(apples, "imgBox").activeSelf);
		Assert.True(Part(apples, "zoomButton").activeSelf);
		Assert.False(Parts(apples, "appleButtons")[0].activeSelf);
		Redraw(window);
		Assert.True(Part(window, "imgBox").activeSelf);
		Assert.True(Part(window, "imgApple").activeSelf);
		PickUp(ItemTypes.Acorn, 2);
		Assert.False(Part(window, "imgAcorn").activeSelf);
	}

	[Fact]
	public void AWrongAppleOrderResetsEveryApple() {
		var apples = useApple();
		push(1, 2, 3, 4);

		Assert.False(Data.IsClearFlag(LogicFlags.CorrectWarm));
		Assert.False(Data.IsClearFlag(LogicFlags.PushApple4));
		Assert.False(Parts(apples, "imgButtons")[3].activeSelf);
		push(2, 4, 1, 3);
		Assert.True(Data.IsClearFlag(LogicFlags.CorrectWarm));
	}

	[Fact]
	public void TheDollGoesOnTheSeesawAndComesBack() {
		StartGame();
		Holder();
		var seesaw = Build<Room02_02_Manager>();
		var square = Build<Room02_Manager>();
		var hall = Build<Room04_Manager>();
		var path = Build<Room04_02_Manager>();
		Show();

		UseOn(ItemTypes.Doll, 2, "UsedDollLeft");
		Assert.Equal(LogicStatus.Left, Data.GetFlagStatus(LogicFlags.SetDollOnSeesaw));
		Assert.Equal("leftImage", Picture(seesaw));
		Assert.False(Part(seesaw, "leftUseButton").activeSelf);
		Wait(1.5f);
		Assert.Equal("leftImage", Picture(seesaw));
		Assert.True(Part(seesaw, "leftGetButton").activeSelf);
		Redraw(square);
		Assert.True(Part(square, "leftImage").activeSelf);
		Redraw(hall);
		Assert.True(Part(hall, "imgBox").activeSelf);
		Redraw(path);
		Assert.True(Part(path, "zoomButton").activeSelf);
		PickUp(ItemTypes.PanelPumpkin, 4);
		Assert.False(Part(path, "imgPanel").activeSelf);

		PickUp(ItemTypes.Doll, 2, "DollLeft");
		Assert.Equal(LogicStatus.None, Data.GetFlagStatus(LogicFlags.SetDollOnSeesaw));
		Wait(1.5f);
		Assert.Equal("defaultImage", Picture(seesaw));
		Assert.True(Part(seesaw, "leftUseButton").activeSelf);

		UseOn(ItemTypes.Doll, 2, "UsedDollRight");
		Assert.Equal("rightImage", Picture(seesaw));
		Assert.True(Part(seesaw, "zoomButton").activeSelf);
	}

	private string hint() {
		Tap("Hint", "ShowHint");
		var text = Text("HintText");
		Tap("CloseHint");
		return text;
	}

	[Fact]
	public void TheHintButtonWorksOnlineAndAnAdvertShowsTheFirstUnfinishedStepOrTheFailure() {
		StartGame();
		Application.internetReachability = NetworkReachability.NotReachable;
		Host.Frame(F);
		Assert.False(scene["Hint"].GetComponent<Button>().interactable);
		Assert.False(scene["Hint"].GetComponent<Image>().enabled);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Host.Frame(F);

		Tap("Hint");
		Assert.True(Shown("Confirm"));
		Tap("ShowHint");
		Assert.Contains("reward video shown, reward earned", Host.Output);
		Assert.Equal("Examine the mushrooms in the room.", Text("HintText"));
		Assert.False(Shown("Confirm"));
		Tap("CloseHint");
		Assert.False(Shown("HintDialog"));
	}

	[Fact]
	public void TheFailureTextShowsWhenNoAdvertIsLoaded() {
		StartGame();
		Scene.Set(scene["AdmobRewardManager"].GetComponent<AdmobRewardManager>(), "androidRewardUnitId", "");
		RewardBasedVideoAd.Instance.Show();

		Assert.Equal("Failed to show help.", hint());
	}

	[Fact]
	public void TheFailureTextShowsWhenTheAdvertIsClosedBeforeTheReward() {
		StartGame();
		RewardBasedVideoAd.Instance.ClosedBeforeReward = true;

		Assert.Equal("Failed to show help.", hint());
		Assert.Contains("reward video closed before the reward", Host.Output);
	}

	[Fact]
	public void TheHintFollowsThePuzzleOrderAtItsBranches() {
		StartGame();
		foreach (var flag in new[] { LogicFlags.CorrectMushroomColor, LogicFlags.OpenBookShelf }) {
			Data.SaveFlagStatus(flag, LogicStatus.Clear);
		}
		foreach (var item in new[] { ItemTypes.PanelGrape, ItemTypes.PanelPumpkin, ItemTypes.Doll }) {
			Hold(item, 0);
		}
		Assert.Equal("Find the place you use the panel on which a pumpkin is painted.", hint());
		Data.SaveItemStatus(ItemTypes.PanelPumpkin, ItemStatus.Used);
		Assert.Equal("Examine behind the picture on which a grape is painted.", hint());

		for (var flag = LogicFlags.GameStart; flag <= LogicFlags.SetPanelRight; flag++) {
			Data.SaveFlagStatus(flag, LogicStatus.Clear);
		}
		Data.SaveFlagStatus(LogicFlags.CorrectPanelOrder, LogicStatus.None);
		Assert.Equal("Think about how to press the button under the seesaw.", hint());
		Data.SaveFlagStatus(LogicFlags.SetDollOnSeesaw, LogicStatus.Left);
		Assert.Equal("Examine the color behind the pictures and the panel.", hint());

		Data.SaveFlagStatus(LogicFlags.CorrectPanelOrder, LogicStatus.Clear);
		for (var item = ItemTypes.Acorn; item <= ItemTypes.WindowHandle; item++) {
			Data.SaveItemStatus(item, ItemStatus.Used);
		}
		Data.SaveItemStatus(ItemTypes.DriverPlus, ItemStatus.Belonging);
		Assert.Equal("Find the place you use the driver.", hint());
		Data.SaveItemStatus(ItemTypes.DriverPlus, ItemStatus.Used);
		Assert.Equal("Escape from the room.", hint());
	}
}
