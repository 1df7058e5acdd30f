/*
 * Covers the title-level behaviour of the game: launch, start and reset, the way back, sound,
 * sharing, adverts, language and save persistence. Tests act through taps, key presses, pauses and
 * frames from Host, and check what Host.Output records, what is shown, and what is stored in
 * PlayerPrefs. Load opens the title on whatever the prefs hold. Restart checks that state survives
 * a new launch.
 */
using System;
using PrineVan.Adsense;
using PrineVan.Audio;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The title, the start, the reset dialog, the way back, sound,
/// sharing, the maker's apps, adverts on resume, Japanese texts and the save.
/// </summary>
public class ScreenTests : GameTest {
	[Fact]
	public void LaunchShowsTheTitleRequestsAdvertsAndShowsTheSavedSoundSetting() {
		// The sound setting is stored as off before loading, so the title must show it off
		// straight away and mute the SE group at -80 dB.
		PlayerPrefs.SetInt("IsSeOn", 0);

		Load();

		Assert.True(Shown("Title"));
		Assert.False(Shown("ResetDialog"));
		Assert.False(Shown("Game"));
		Assert.Contains("banner loaded (test-banner)", Host.Output);
		Assert.Contains("interstitial loaded (test-interstitial)", Host.Output);
		Assert.Equal("sound_off", Picture("Sound"));
		Assert.Contains("mixer seVolume -80 dB", Host.Output);
	}

	[Fact]
	public void AFailedBannerOrInterstitialLoadIsRetriedEveryFiveSeconds() {
		// The object stays inactive while both unit ids are set to empty, so the components only
		// start once they already have an empty id.
		var ads = new GameObject("Ads");
		ads.SetActive(false);
		Scene.Set(ads.AddComponent<AdmobBannerManager>(), "androidBannerUnitId", "");
		Scene.Set(ads.AddComponent<AdmobInterstitialManager>(), "androidInterstitialUnitId", "");
		ads.SetActive(true);

		// Nine half-second frames make 4.5 s, which is not yet enough for a retry, so each manager
		// has failed only once. The tenth frame reaches 5.0 s and gives the second failure.
		for (var frame = 0; frame < 9; frame++) {
			Host.Frame(0.5f);
		}
		Assert.Single(Host.Output, "banner failed to load: no unit id");
		Assert.Single(Host.Output, "interstitial failed to load: no unit id");
		Host.Frame(0.5f);
		Assert.Equal(2, Host.Output.FindAll(line => line == "banner failed to load: no unit id").Count);
		Assert.Equal(2, Host.Output.FindAll(line => line == "interstitial failed to load: no unit id").Count);
	}

	[Fact]
	public void StartOnAFreshSaveOpensTheGameWithGameStartSavedAndTheFirstRoom() {
		Load();
		// A slot is filled before Start, and it is still filled afterwards, so a fresh save is not
		// cleared on starting.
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
		// The flag is stored under "Flag" plus the enum's number, with the text Clear.
		Assert.Equal("Clear", PlayerPrefs.GetString("Flag" + (int)LogicFlags.GameStart, ""));
	}

	[Fact]
	public void StartOnAStartedSaveAsksNoGoesBackAndYesStartsAfresh() {
		StartGame();
		// Taking the doll and changing a dial leaves progress in the save, so the next Start asks
		// before resetting.
		Tap("Doll", "ToLock", "Dial1", "Return", "Start");
		Assert.True(Shown("ResetDialog"));
		Assert.True(Shown("Title"));

		Tap("No");
		Assert.False(Shown("ResetDialog"));
		Assert.True(Shown("Title"));

		// Yes clears the progress: the doll is back in the room, slot 2 is empty and the dial
		// reads 0, while GameStart is cleared again.
		Tap("Start", "Yes");
		Assert.True(Shown("Game"));
		Assert.True(Data.IsClearFlag(LogicFlags.GameStart));
		Assert.False(Data.GotItem(ItemTypes.Doll));
		Assert.Equal(ItemTypes.None, Slot(2).Type);
		Assert.True(Shown("Doll"));
		Assert.Equal("0", Text("Dial1"));
	}

	[Fact]
	public void TheSoundChoiceSurvivesARestartAndTheReset() {
		Load();
		Tap("Sound");

		Restart();
		Assert.Equal("sound_off", Picture("Sound"));
		Assert.Contains("mixer bgmVolume -80 dB", Host.Output);
		Assert.Contains("mixer seVolume -80 dB", Host.Output);

		// The second Start asks to reset and Yes resets, yet after Restart the sound is still off,
		// so the reset leaves the sound setting alone.
		Tap("Start", "Return", "Start", "Yes");
		Restart();
		Assert.False(Data.IsSeOn);
		Assert.Equal("sound_off", Picture("Sound"));
	}

	[Fact]
	public void TheReturnButtonOrTheBackKeyShowsAnInterstitialAndTheTitleWhereTheBackKeyQuits() {
		StartGame();
		Host.PressKey(KeyCode.Escape, F);
		Assert.True(Shown("Title"));
		Assert.False(Shown("Game"));
		Assert.Contains("interstitial shown and closed", Host.Output);

		Host.Output.Clear();
		// Going back through the Return button also shows an interstitial, but only the back key
		// on the title quits.
		Tap("Start", "Yes", "Return");
		Assert.True(Shown("Title"));
		Assert.Contains("interstitial shown and closed", Host.Output);
		Assert.DoesNotContain("quit", Host.Output);

		Host.PressKey(KeyCode.Escape, F);
		Assert.Contains("quit", Host.Output);
	}

	[Fact]
	public void TapsPlayTheirSoundsAndTheSoundButtonMutesBothMixerGroups() {
		StartGame();
		Tap("Doll");
		// A tap on an item plays the button sound and then the item sound, in that order.
		Assert.Equal(new[] { "sound Button", "sound Item" }, Host.Output.FindAll(line => line.StartsWith("sound ")));

		Tap("Return", "Sound");
		Assert.False(Data.IsSeOn);
		Assert.Equal("sound_off", Picture("Sound"));
		Assert.Contains("mixer bgmVolume -80 dB", Host.Output);
		Assert.Contains("mixer seVolume -80 dB", Host.Output);

		Host.Output.Clear();
		Tap("Sound");
		Assert.Equal("sound_on", Picture("Sound"));
		// Turning sound on restores both groups to 0 dB before the button sound plays, so that tap
		// is heard.
		Assert.Equal(new[] { "mixer bgmVolume 0 dB", "mixer seVolume 0 dB", "sound Button" }, Host.Output);

		Host.Output.Clear();
		AudioManager.Instance.FadeUp(1);
		AudioManager.Instance.FadeDown(0.5f);
		// Each fade is logged as its snapshot with the given time.
		Assert.Equal(new[] { "snapshot VolumeUp in 1 s", "snapshot VolumeDown in 0.5 s" }, Host.Output);
	}

	[Fact]
	public void TheShareButtonSharesTheGame() {
		Load();
		Tap("Share");
		Assert.Contains("share \"Can you escape the autumn house?\" https://example.com/autumn-house", Host.Output);
	}

	[Fact]
	public void TheMyAppButtonOpensTheMakersPage() {
		Load();
		Tap("MyApps");
		Assert.Contains("open URL https://play.google.com/store/apps/developer?id=example.developer", Host.Output);
	}

	[Fact]
	public void EveryFifthResumeShowsAnInterstitial() {
		Load();
		Host.Output.Clear();
		// Four pause and resume pairs raise the stored count to 4 without showing an advert.
		for (var resume = 0; resume < 4; resume++) {
			Host.Pause(true);
			Host.Pause(false);
		}
		Assert.DoesNotContain("interstitial shown and closed", Host.Output);
		Assert.Equal(4, PlayerPrefs.GetInt("Admob.CutinCount", 0));

		// The fifth resume shows the interstitial and sets the count back to 0.
		Host.Pause(false);
		Assert.Contains("interstitial shown and closed", Host.Output);
		Assert.Equal(0, PlayerPrefs.GetInt("Admob.CutinCount", -1));
	}

	[Fact]
	public void JapaneseTextsShowWhereTheSystemLanguageIsJapanese() {
		// The language comes from LANG, set before the game starts, so both the title and the hint
		// appear in Japanese.
		Environment.SetEnvironmentVariable("LANG", "ja_JP.UTF-8");
		StartGame();
		Assert.Equal("秋の家からの脱出", Text("TitleText"));

		Tap("Hint", "ShowHint");
		Assert.Equal("部屋にあるきのこをよく見て、入力する場所を探してみよう", Text("HintText"));
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		StartGame();
		Tap("Doll");

		Restart();
		// Continue restores the room and the slots, and the doll stays gone from the room. The
		// save still counts as started, so Start asks again.
		Tap("Continue");

		Assert.True(Shown("Game"));
		Assert.Equal(ItemTypes.Doll, Slot(2).Type);
		Assert.True(Shown("Room1"));
		Assert.False(Shown("Doll"));
		Assert.Equal("room1", Picture("Room1"));
		Tap("Return", "Start");
		Assert.True(Shown("ResetDialog"));
	}
}
