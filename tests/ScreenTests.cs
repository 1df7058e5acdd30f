using PrineVan.Audio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Jobs 1 to 4 and 16 to 22: the title, the start, the reset dialog, the way back, sound,
/// sharing, the maker's apps, adverts on resume, Japanese texts and the save.
/// </summary>
public class ScreenTests : GameTest {
	[Fact]
	public void StartOnAFreshSaveOpensTheGameWithGameStartSavedAndTheFirstRoom() {
		Load();
		Data.SaveBelongingItem(1, ItemTypes.Knife);

		Tap("Start");

		Assert.True(Shown("Game"));
		Assert.False(Shown("Title"));
		Assert.Equal(ItemTypes.Knife, Slot(1).Type);
		Assert.Equal(ItemTypes.None, Slot(0).Type);
		Assert.True(Shown("Room1"));
		Assert.False(Shown("Room2"));
		Assert.True(Shown("Right"));
		Assert.False(Shown("Left"));
		Assert.False(Shown("Down"));
		Host.UsePlayerPrefsFile(PrefsFile);
		Assert.Equal("Clear", PlayerPrefs.GetString("Flag" + (int)LogicFlags.GameStart, ""));
	}
}
