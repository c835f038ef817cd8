/*
 * Checks the menu scripts: the music toggle and its stored preference, dialogs and links, loading
 * world and level scenes, locking levels by progress, showing best times, and the loading and
 * rating screens. Every test first builds the shared menu scene, which holds the loading screen,
 * rating screen and jukebox, and then adds the menu script it needs before starting the scene.
 * Progress, world number and best times come from PlayerPrefs, and the scene chosen by a menu is
 * read back from the loaded level name. The loading and rating screens are shared instances,
 * reached through their Instance properties.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The main, world and level menus, best times, the loading screen and the rating screen.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The loading screen, rating screen and jukebox that the first menu scene holds.
	/// </summary>
	private static void MenuScene()
	{
		// Clears the host first, so each test starts without the objects and singletons of the
		// last one.
		Host.Reset();
		// The screens' image objects are created by name on their own before their scripts are
		// added.
		new GameObject("ImgLoadingScreen");
		Scene.Add<LoadingScreen>("LoadingScreen");
		new GameObject("ImgRatingScreen");
		Scene.Add<RatingScreen>("RatingScreen");
		Scene.Add<AudioSource>("Jukebox").gameObject.AddComponent<Jukebox>();
	}

	/// <summary>
	/// Level buttons, each with an image, and the lock image and best-time text as children.
	/// </summary>
	private static List<Button> LevelButtons(int count)
	{
		List<Button> buttons = new List<Button>();
		for (int i = 0; i < count; i++)
		{
			Button button = Scene.Add<Button>("BtnLevel" + (i + 1));
			// Child order matters: child 0 is the image and child 1 is the best-time text, which
			// is how the best-time test reads them.
			button.gameObject.AddComponent<Image>();
			Scene.Add<Image>("Img").transform.parent = button.transform;
			Scene.Add<Text>("TxtBestTime").transform.parent = button.transform;
			buttons.Add(button);
		}
		return buttons;
	}

	[Fact]
	public void MainMenu_KeepsTheInvertedMusicToggle_OpensItsDialogs_AndGoesOnToTheWorlds()
	{
		MenuScene();
		MainMenuScript menu = Scene.Add<MainMenuScript>("MainMenu");
		Scene.Fill(menu);
		menu.TglMusic = Scene.Add<Toggle>("TglMusic");
		menu.TglMusicDefaultImage = Scene.Add<Image>("ImgMusic");
		Host.StartScene();
		AudioSource music = Jukebox.Instance.MenuBackgroundMusic;
		// The toggle is inverted: off means the music plays, and turning it on stops the music and
		// stores MusicOn as 0.
		Assert.False(menu.TglMusic.isOn);
		Assert.True(music.isPlaying);

		menu.TglMusic.isOn = true;
		menu.TglMusicPressed();
		Assert.False(music.isPlaying);
		Assert.False(menu.TglMusicDefaultImage.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("MusicOn", 1));
		UIManagerMain options = Scene.Add<UIManagerMain>("UIManagerMain");
		Scene.Fill(options);
		options.TglMusic = menu.TglMusic;
		options.TglMusicDefaultImage = menu.TglMusicDefaultImage;
		// Running Awake on the options manager shows that it reads the stored preference back,
		// turning the toggle on and keeping the music off.
		options.SendMessage("Awake");
		Assert.True(options.TglMusic.isOn);
		Assert.False(music.isPlaying);

		menu.OpenInfo();
		Assert.True(menu.DlgInfo.activeSelf);
		menu.CloseInfo();
		Assert.False(menu.DlgInfo.activeSelf);
		options.BtnCredits();
		Assert.True(options.DlgCredits.activeSelf);
		options.BtnCreditsClose();
		Assert.False(options.DlgCredits.activeSelf);
		// Opens the privacy page through Application.OpenURL.
		options.BtnOptionsPrivacy();
		Assert.Equal("http://www.google.com/intl/en/policies/privacy/partners/", Application.openedURL);
		menu.OpenMenuSelectLevelFirst();
		// Leaving a menu first shows the loading screen and then loads the next scene.
		Assert.True(LoadingScreen.Instance.LoadingScreenImage.activeSelf);
		Assert.Equal("MenuWorlds", Application.loadedLevelName);
		menu.QuitGame();
		Assert.True(Application.hasQuit);
	}

	[Fact]
	public void WorldMenus_LoadAWorldsMenu_AndBackLoadsTheMainMenu()
	{
		MenuScene();
		WorldSelectMenu select = Scene.Add<WorldSelectMenu>("WorldSelectMenu");
		UIManagerWorlds worlds = Scene.Add<UIManagerWorlds>("UIManagerWorlds");
		Host.StartScene();
		// Starting the worlds menu shows the banner.
		Assert.True(Interstitial.BannerShown);

		select.BtnSelectWorld(3);
		Assert.Equal("MenuWorld3", Application.loadedLevelName);
		Assert.True(LoadingScreen.Instance.LoadingScreenImage.activeSelf);
		worlds.BtnSelectWorld(4);
		// The worlds manager stores the chosen world and opens the levels menu, while the world
		// select opens the world's own menu scene.
		Assert.Equal(4, PlayerPrefs.GetInt("WorldNumber"));
		Assert.Equal("MenuLevels", Application.loadedLevelName);
		worlds.BtnBackPressed();
		Assert.Equal("MenuMain", Application.loadedLevelName);
	}

	[Fact]
	public void LevelMenu_LocksLevelsPastTheHighestPassed_AndLoadsTheChosenLevel()
	{
		MenuScene();
		PlayerPrefs.SetInt("HighestLevelPassedWorld1", 2);
		LevelSelectScript menu = Scene.Add<LevelSelectScript>("LevelSelect");
		menu.ListOfLevelBtns.AddRange(LevelButtons(12));
		Host.StartScene();

		// With level 2 passed, levels 1 to 3 are open. Level 4, at index 3, is locked and drawn at
		// alpha 0.5.
		Assert.True(menu.ListOfLevelBtns[2].interactable);
		Assert.Equal(1f, menu.ListOfLevelBtns[2].GetComponent<Image>().color.a);
		Assert.False(menu.ListOfLevelBtns[3].interactable);
		Assert.Equal(0.5f, menu.ListOfLevelBtns[3].GetComponent<Image>().color.a);
		menu.BtnSelectLevel(3);
		Assert.Equal(1, PlayerPrefs.GetInt("WorldNumber"));
		Assert.Equal(3, PlayerPrefs.GetInt("LevelNumber"));
		Assert.True(LoadingScreen.Instance.LoadingScreenImage.activeSelf);
		// The level scene is named world-level, here "1-3".
		Assert.Equal("1-3", Application.loadedLevelName);
		menu.BtnBackPressed();
		Assert.Equal("MenuWorlds", Application.loadedLevelName);
	}

	[Fact]
	public void WorldFiveMenus_LockThroughTheScriptRuntime_AndHoldElevenLevels()
	{
		MenuScene();
		PlayerPrefs.SetInt("WorldNumber", 5);
		// With nothing passed in world 5, only the first of its 11 buttons is open.
		PlayerPrefs.SetInt("HighestLevelPassedWorld5", 0);
		World5LevelSelect menu = Scene.Add<World5LevelSelect>("World5LevelSelect");
		menu.ListOfLevelBtns.AddRange(LevelButtons(11));
		UIManagerWorld6 levels = Scene.Add<UIManagerWorld6>("UIManagerWorld6");
		List<Button> worldSixButtons = LevelButtons(12);
		levels.ListOfLevelBtns.AddRange(worldSixButtons);
		Host.StartScene();

		Assert.True(menu.ListOfLevelBtns[0].interactable);
		Assert.False(menu.ListOfLevelBtns[1].interactable);
		Assert.Equal(0.5f, menu.ListOfLevelBtns[10].GetComponent<Image>().color.a);
		// The world 6 manager, given 12 buttons, keeps 11 and hides the twelfth, which is still
		// locked.
		Assert.Equal(11, levels.ListOfLevelBtns.Count);
		Assert.False(worldSixButtons[11].gameObject.activeSelf);
		Assert.False(levels.ListOfLevelBtns[10].interactable);
		menu.BtnSelectLevel(4);
		Assert.Equal(5, PlayerPrefs.GetInt("WorldNumber"));
		Assert.Equal("5-4", Application.loadedLevelName);
		levels.BtnSelectLevel(7);
		Assert.Equal("5-7", Application.loadedLevelName);
	}

	[Fact]
	public void BestTimes_ShowOpenLevelsAsMinutesSecondsAndTenth_AndTheTotal()
	{
		MenuScene();
		PlayerPrefs.SetInt("WorldNumber", 2);
		PlayerPrefs.SetInt("HighestLevelPassedWorld2", 1);
		PlayerPrefs.SetFloat("BestTimeWorld2Level1", 75.96f);
		PlayerPrefs.SetFloat("BestTimeWorld2Level2", 59.97f);
		UIManagerLevels levels = Scene.Add<UIManagerLevels>("UIManagerLevels");
		levels.TxtWorldNumber = Scene.Add<Text>("TxtWorldNumber");
		levels.TxtTotalTime = Scene.Add<Text>("TxtTotalTime");
		levels.ListOfLevelBtns.AddRange(LevelButtons(12));
		Host.StartScene();

		Assert.Equal("World 2", levels.TxtWorldNumber.text);
		// 75.96 s is shown as "1:15:9": 1 minute, 15 seconds and a tenth of 9, so 15.96 is cut
		// down and not rounded up to 16.0.
		Assert.Equal("1:15:9", levels.ListOfLevelBtns[0].transform.GetChild(1).GetComponent<Text>().text);
		Assert.Equal("0:59:9", levels.ListOfLevelBtns[1].transform.GetChild(1).GetComponent<Text>().text);
		// Level 3 is past the open range here, so both its text and its image are disabled.
		Assert.False(levels.ListOfLevelBtns[2].transform.GetChild(1).GetComponent<Text>().enabled);
		Assert.False(levels.ListOfLevelBtns[2].transform.GetChild(0).GetComponent<Image>().enabled);
		// 75.96 + 59.97 = 135.93 s, shown as "2:15:9".
		Assert.Equal("Total time: 2:15:9", levels.TxtTotalTime.text);
		levels.BtnSelectLevel(2);
		Assert.Equal("2-2", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingScreen_KeepsOneInstance_ShowsWhileALevelLoads_AndHidesAfter()
	{
		MenuScene();
		Host.StartScene();
		LoadingScreen first = LoadingScreen.Instance;
		GameObject image = first.LoadingScreenImage;

		LoadingScreen duplicate = Scene.Add<LoadingScreen>("LoadingScreen");
		// A second screen's Awake destroys that new screen, so the object tests false and the
		// first instance stays.
		duplicate.SendMessage("Awake");
		Assert.False(duplicate);
		Assert.Same(first, LoadingScreen.Instance);
		LoadingScreen.Show();
		Application.LoadLevel("MenuWorlds");
		// While a level is loading, Update keeps the image shown; the next frame hides it.
		first.SendMessage("Update");
		Assert.True(image.activeSelf);
		Host.Frame();
		Assert.False(image.activeSelf);
	}

	[Fact]
	public void RatingScreen_PopsOnEverySecondLoop1Turn_AndEveryFourthLoop2Turn_UntilRated()
	{
		MenuScene();
		Host.StartScene();
		// With the counter at 1, loop 1 shows the screen on its second call and loop 2 on its
		// fourth.
		RatingScreen.RateCounter1 = 1;
		RatingScreen.RateCounter2 = 1;
		RatingScreen.RateAddress = "market://details?id=game";
		GameObject image = RatingScreen.Instance.RatingScreenImage;

		InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
		Assert.False(image.activeSelf);
		InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
		Assert.True(image.activeSelf);
		RatingScreen.Instance.BtnNotnowPressed();
		Assert.False(image.activeSelf);
		for (int turn = 1; turn <= 3; turn++)
		{
			InterstitialAndRating.ShowInterstitialOrRatingScreen(2);
		}
		Assert.False(image.activeSelf);
		InterstitialAndRating.ShowInterstitialOrRatingScreen(2);
		Assert.True(image.activeSelf);
		RatingScreen.Hide();
		// Once an interstitial has been shown in loop 2, four more loop-2 calls do not show the
		// rating screen.
		Interstitial.InterstitialShownInThisLoop2 = true;
		for (int turn = 1; turn <= 4; turn++)
		{
			InterstitialAndRating.ShowInterstitialOrRatingScreen(2);
		}
		Assert.False(image.activeSelf);

		RatingScreen.Instance.BtnRatePressed();
		// Rating stores PlayerHasRated and opens the store address. After that, two loop-1 calls,
		// which showed the screen before, no longer do.
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerHasRated"));
		Assert.Equal("market://details?id=game", Application.openedURL);
		InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
		InterstitialAndRating.ShowInterstitialOrRatingScreen(1);
		Assert.False(image.activeSelf);
	}
}
