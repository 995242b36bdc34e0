// The menus and screens: main menu, loading, truck, world and level selection, pause, mute, more
// games, level complete and failed, both settings screens and the play button's pulse.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the base class's fresh Menu, and Count counts how often a piece of text
/// was printed.
/// </summary>
public class ScreenTests : GameTest
{
	/// <summary>
	/// Regex.Escape makes the dots, slashes and question mark in store addresses match literally,
	/// so the result is the number of non-overlapping occurrences of the exact text.
	/// </summary>
	int Count(string text) => Regex.Matches(Printed, Regex.Escape(text)).Count;

	[Fact]
	public void MenuSavesFirstStartDefaultsTweensInAndPlayOpensTruckSelection()
	{
		// 2.5 seconds lets the menu's start run and its tweens finish before positions and alpha
		// are read.
		game.Wait(2.5f);
		// Joining the six saved values into one string checks every first-start default in a
		// single assertion: level 1 unlocked, trucks 2 to 5 locked, score 0.
		Assert.Equal("1 false false false false 0", string.Join(" ", PlayerPrefs.GetInt(gameEnum.LevelsUnlocked),
			PlayerPrefs.GetString(gameEnum.Truck2UnLocked), PlayerPrefs.GetString(gameEnum.Truck3UnLocked),
			PlayerPrefs.GetString(gameEnum.Truck4UnLocked), PlayerPrefs.GetString(gameEnum.Truck5UnLocked), PlayerPrefs.GetInt(gameEnum.Score)));
		Assert.Equal(1, Texture("MenuBg").color.a);
		Assert.Equal((1280f, 720f), (Texture("MenuBg").GetScreenRect().width, Texture("MenuBg").GetScreenRect().height));
		// The third argument compares to three decimal places, so a tween that ends within 0.0005
		// of 0.2 passes.
		Assert.Equal(0.2f, Texture("PlayBtn").transform.position.y, 3);
		Assert.Contains("ads: page actions for menu", Printed);
		game.Click("PlayBtn");
		// The newline between the two names shows Loading opened directly before TruckSelection.
		Assert.Contains("scene Loading\nscene TruckSelection\n", Printed);
	}

	[Fact]
	public void MenuKeepsSavedValuesAtStart()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 7);
		PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
		PlayerPrefs.SetInt(gameEnum.Score, 900);
		// One frame runs the menu's start; Truck3UnLocked had no saved value and reads "false",
		// while the three values set above survive.
		game.Frame();
		Assert.Equal(7, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		Assert.Equal("false", PlayerPrefs.GetString(gameEnum.Truck3UnLocked));
		Assert.Equal(900, PlayerPrefs.GetInt(gameEnum.Score));
	}

	[Theory]
	[InlineData("SettingsBtn", "settingsnew")]
	[InlineData("help", "Store")]
	public void MenuButtonsOpenTheirScenes(string button, string scene)
	{
		game.Wait(2.5f);
		game.Click(button);
		Assert.Equal(scene, Scene);
	}

	[Theory]
	[InlineData("Menu", "rateUs", "market://details?id=com.calvivia.heavyloader3d")]
	[InlineData("levelcomplete", "completetext", "market://details?id=com.example.heavyloader3d")]
	public void RateOpensTheStoreOncePerVisit(string scene, string button, string address)
	{
		Open(scene, 2.5f);
		game.Click(button);
		game.Click(button);
		// Two taps yield one "open url" line, so a second tap in the same visit does nothing.
		Assert.Equal(1, Count("open url " + address));
	}

	[Theory]
	[InlineData("Menu", "lBoard", "leaderboard")]
	[InlineData("Menu", "Achivements", "achievements")]
	[InlineData("levelcomplete", "lBorad", "leaderboard")]
	[InlineData("levelcomplete", "Achievements", "achievements")]
	public void PlayGamesButtonsSignInFirstAndShowOnTheNextTap(string scene, string button, string panel)
	{
		Open(scene, 2.5f);
		game.Click(button);
		// The first tap only signs in; the panel appears on the second tap.
		Assert.True(PlayGameServices.isSignedIn());
		Assert.DoesNotContain("Play Games: " + panel, Printed);
		game.Click(button);
		Assert.Contains("Play Games: " + panel, Printed);
	}

	[Theory]
	[InlineData("Menu", "PlayBtn")]
	[InlineData("levelcomplete", "home")]
	[InlineData("levelfail", "home")]
	[InlineData("settings", "home")]
	[InlineData("TruckSelection", "truck1")]
	public void TapsAreIgnoredWhileTheMoreGamesViewShows(string scene, string button)
	{
		Open(scene, 4);
		// The flag is set after the scene has settled, so the only effect checked is that the tap
		// leaves the scene unchanged.
		WebViewTest.ismoreGamesShowing = true;
		game.Click(button);
		Assert.Equal(scene, Scene);
	}

	[Fact]
	public void LoadingOpensTheSceneNamedInLevelName()
	{
		Loading.levelName = "world1";
		game.Load("Loading");
		// Loading reads the static levelName, and one frame is enough for it to open that scene.
		game.Frame();
		Assert.Equal("world1", Scene);
	}

	[Fact]
	public void TappingAnUnlockedTruckStoresItAndOpensTheWorld()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		// With 5 levels unlocked, truck 3 is open and truck 4 still locked, so lock3 is gone and
		// lock4 remains.
		Open("TruckSelection", 0.1f);
		Assert.Null(GameObject.Find("lock3"));
		Assert.NotNull(GameObject.Find("lock4"));
		game.Click("truck3");
		Assert.Equal("truck3", selectedBikeData.selectedbike);
		Assert.Contains("scene Loading\nscene world\n", Printed);
	}

	[Theory]
	[InlineData(4, "")]
	[InlineData(5, "3")]
	[InlineData(8, "3")]
	[InlineData(9, "3 4")]
	[InlineData(12, "3 4")]
	[InlineData(13, "3 4 5")]
	public void LevelsUnlockTrucks(int levels, string trucks)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		Open("TruckSelection", 0.1f);
		// Each truck number is paired with its key, and the Where keeps those whose saved value is
		// "true". Trucks open at 5, 9 and 13 levels: 8 gives "3" and 12 gives "3 4". At 4 none
		// match, so the join is empty.
		var keys = new[] { (3, gameEnum.Truck3UnLocked), (4, gameEnum.Truck4UnLocked), (5, gameEnum.Truck5UnLocked) };
		Assert.Equal(trucks, string.Join(" ", keys.Where(k => PlayerPrefs.GetString(k.Item2) == "true").Select(k => k.Item1)));
	}

	[Fact]
	public void ALockedTruckDoesNothingAndSharingUnlocksTruck2()
	{
		Open("TruckSelection", 0.1f);
		game.Click("truck2");
		Assert.Equal("TruckSelection", Scene);
		Assert.Null(selectedBikeData.selectedbike);
		GameObject.Find("backdrop").SetActive(false);
		game.Click("fbshare");
		Assert.Contains("share: share dialog opened", Printed);
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		// Find returns null once fbshare is no longer active, so the share button is gone after
		// one use.
		Assert.Null(GameObject.Find("fbshare"));
		game.Click("truck2");
		Assert.Equal("truck2", selectedBikeData.selectedbike);
	}

	[Fact]
	public void World1OpensWorld1()
	{
		Open("world");
		game.Click("world1");
		Assert.Equal("world1", Scene);
	}

	[Theory]
	[InlineData("world2", "lock2", 5, "world")]
	[InlineData("world2", "lock2", 6, "world2")]
	[InlineData("world3", "lock3", 10, "world")]
	[InlineData("world3", "lock3", 11, "world3")]
	public void WorldsOpenOnceTheirLevelsAreReached(string world, string padlock, int levels, string opened)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, levels);
		Open("world");
		// The padlock is present exactly when the tap is expected to stay on world: world2 needs 6
		// levels and world3 needs 11.
		Assert.Equal(opened == "world", GameObject.Find(padlock) != null);
		game.Click(world);
		Assert.Equal(opened, Scene);
	}

	[Theory]
	[InlineData("world")]
	[InlineData("world1")]
	[InlineData("settingsnew")]
	[InlineData("levelcomplete")]
	[InlineData("levelfail")]
	public void HomeOpensTheMenu(string scene)
	{
		Open(scene, 3);
		game.Click("home");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Level1OpensThroughLoading()
	{
		Open("world1");
		game.Click("level1");
		Assert.Contains("scene Loading\nscene level1\n", Printed);
	}

	[Theory]
	[InlineData(2, 1, "world1")]
	[InlineData(2, 2, "level2")]
	[InlineData(3, 2, "world1")]
	[InlineData(3, 3, "level3")]
	[InlineData(4, 3, "world1")]
	[InlineData(4, 4, "level4")]
	[InlineData(5, 4, "world1")]
	[InlineData(5, 5, "level5")]
	public void LevelsOpenOnlyOnceUnlocked(int level, int unlocked, string opened)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocked);
		Open("world1");
		// Level 3 with 2 unlocked shows "blank" and its tap stays on world1. Level 3 with 3
		// unlocked shows "levelUnlocked" and opens level3.
		Assert.Equal(unlocked >= level ? "levelUnlocked" : "blank", Texture("level" + level).texture.name);
		game.Click("level" + level);
		Assert.Equal(opened, Scene);
	}

	[Fact]
	public void ArrowsSwitchPagesAndMoreGamesOpensTheWorld()
	{
		Open("world1");
		game.Click("Rightarrow");
		// With only level 1 unlocked, locks 2 to 5 show. The right page holds levels 4 and 5 with
		// their locks and a left arrow, and the left page holds levels 1 to 3, locks 2 and 3 and a
		// right arrow.
		Assert.Equal("level4 level5 lock4 lock5 Leftarrow", Shown("level1 level2 level3 level4 level5 lock2 lock3 lock4 lock5 Leftarrow Rightarrow"));
		game.Click("Leftarrow");
		Assert.Equal("level1 level2 level3 lock2 lock3 Rightarrow", Shown("level1 level2 level3 level4 level5 lock2 lock3 lock4 lock5 Leftarrow Rightarrow"));
		game.Click("mgames");
		Assert.Contains("scene Loading\nscene world\n", Printed);
	}

	/// <summary>
	/// Keeps, in the given order, only the names Find can locate, meaning objects that exist and
	/// are active.
	/// </summary>
	static string Shown(string names) => string.Join(" ", names.Split(' ').Where(n => GameObject.Find(n) != null));

	[Fact]
	public void PauseScreenClosesRetriesAndGoesHomeWithTimeRunning()
	{
		Open("level2", 0.1f);
		game.Click("pause");
		Assert.NotNull(GameObject.Find("pausescreen"));
		// Pausing stops game time. Close, retry and home each set it back to 1, as checked after
		// each one.
		Assert.Equal(0, Time.timeScale);
		// Setting mute while paused shows that closing the pause screen applies the mute, leaving
		// the volume at 0.
		mute.mute1 = true;
		game.Click("close");
		Assert.Null(GameObject.Find("pausescreen"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		game.Click("pause");
		game.Click("retry");
		// One "scene level2" line comes from Open and one from retry.
		Assert.Equal(2, Count("scene level2\n"));
		Assert.Equal(1, Time.timeScale);
		game.Click("pause");
		game.Click("home");
		Assert.Equal("Menu", Scene);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MuteTogglesTheVolumeAndItsTexture()
	{
		Open("settingsnew", 3);
		game.Click("mute");
		Assert.Equal(0, AudioListener.volume);
		// The texture names tell the two states apart: muted at volume 0, unmuted at volume 1.
		Assert.Equal("muted", Texture("mute").texture.name);
		game.Click("mute");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("unmuted", Texture("mute").texture.name);
	}

	[Fact]
	public void ReleasingATapOnMoreGamesOpensItsViewUnlessShowing()
	{
		Open("settings", 4);
		game.Click("Mgames");
		Assert.Equal(1, Count("ads: more-games view opened"));
		WebViewTest.ismoreGamesShowing = true;
		game.Click("Mgames");
		// The count stays at 1, because no view opens while the more-games view is flagged as
		// showing.
		Assert.Equal(1, Count("ads: more-games view opened"));
	}

	[Fact]
	public void FinishingALevelRatesItSavesProgressAndRetryReopensIt()
	{
		PlayerPrefs.SetInt(gameEnum.Score, 50);
		Open("Level3", 20);
		game.Hit("Destination");
		Assert.Equal("levelcomplete", Scene);
		game.Wait(1.8f);
		Assert.Equal(0.5f, Texture("3star").transform.position.y, 3);
		// A 20-second finish earns 500, added to the saved 50 to give 550. The same total goes to
		// the first leaderboard.
		Assert.Equal(550, PlayerPrefs.GetInt(gameEnum.Score));
		// Finishing level 3 from the default of 1 unlocks level 4.
		Assert.Equal(4, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(550, PlayGameServices.bestScores[GSConfig.LB_1]);
		Assert.DoesNotContain("ads: page actions for levelcomplete", Printed);
		game.Wait(0.3f);
		// The page actions print between 1.8 and 2.1 seconds after the level-complete screen
		// opens.
		Assert.Contains("ads: page actions for levelcomplete", Printed);
		game.Click("fb");
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		game.Click("retry");
		Assert.Contains("scene Loading\nscene Level3\n", Printed);
	}

	[Theory]
	[InlineData(20, "3star", 500)]
	[InlineData(60, "2star", 200)]
	[InlineData(150, "1star", 100)]
	public void TheLevelsTimeGivesTheRating(float seconds, string stars, int score)
	{
		Open("level1", seconds);
		game.Hit("Destination");
		game.Wait(2);
		Assert.Equal(score, PlayerPrefs.GetInt(gameEnum.Score));
		// The rating is read from which star texture sits above y = 0. 20 seconds gives 3 stars
		// and 500, 60 gives 2 stars and 200, and 150 gives 1 star and 100, each added to a score
		// of 0.
		Assert.Equal(stars, string.Join(" ", new[] { "1star", "2star", "3star" }.Where(s => Texture(s).transform.position.y > 0)));
	}

	[Theory]
	[InlineData(1, 3)]
	[InlineData(7, 7)]
	public void UnlockedLevelsOnlyRise(int saved, int after)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, saved);
		Open("level2", 0.1f);
		game.Hit("Destination");
		game.Frame();
		// Finishing level 2 with 1 saved raises it to 3, but a saved 7 is kept rather than
		// lowered.
		Assert.Equal(after, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void HittingAnObstacleFailsAndReplayReopensTheLevel()
	{
		Open("level2", 0.1f);
		game.Hit("obstacle");
		Assert.Equal("levelfail", Scene);
		game.Wait(1.9f);
		Assert.DoesNotContain("ads: page actions for levelfail", Printed);
		game.Wait(0.2f);
		// On the fail screen the page actions print between 1.9 and 2.1 seconds.
		Assert.Contains("ads: page actions for levelfail", Printed);
		game.Click("replay");
		Assert.Contains("scene Loading\nscene LEVEL2\n", Printed);
	}

	[Fact]
	public void SettingsShareUnlocksTruck2()
	{
		Open("settingsnew", 3);
		// settingsnew reports its page actions as "other".
		Assert.Contains("ads: page actions for other", Printed);
		game.Click("fb");
		Assert.Contains("share: share dialog opened", Printed);
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
	}

	[Fact]
	public void OldSettingsHomeIsTintedAndOpensTheMenu()
	{
		Open("settings", 4);
		// The texture is fetched before the tap, since the tap replaces the scene and its alpha is
		// read afterwards.
		var home = Texture("home");
		game.Click("home");
		Assert.Equal(0, home.color.a);
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void PlayButtonFadesInThenPulsesBetweenZeroAndItsSize()
	{
		game.Wait(0.6f);
		Assert.Equal(1, Texture("PlayBtn").color.a);
		// After 0.6 + 19.5 = 20.1 seconds, the samples fall at 20.2, 20.4, 20.6 and 20.9 seconds.
		game.Wait(19.5f);
		float Scale(float wait)
		{
			game.Wait(wait);
			return Texture("PlayBtn").transform.localScale.x;
		}
		// Each call advances time and then reads the x scale. The first two samples fall while the
		// button shrinks, and the last two while it grows.
		float shrinkFrom = Scale(0.1f), shrinkTo = Scale(0.2f), growFrom = Scale(0.2f), growTo = Scale(0.3f);
		Assert.True(shrinkTo < shrinkFrom && growTo > growFrom);
		// Every sample lies between 0 and 0.025, so the pulse never passes the button's size.
		Assert.All(new[] { shrinkFrom, shrinkTo, growFrom, growTo }, s => Assert.InRange(s, 0, 0.025f));
	}
}
