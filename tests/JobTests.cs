/*
 * Plays the game end to end through Program.Run: each Play call appends saved prefs, feeds in
 * typed lines and returns everything written to standard output. The asserts then look for the
 * exact lines that show and the GUI write, or read the ints that PlayerPrefs still holds after the
 * run. All Play calls in one test share one prefs file, so a later Play starts where the earlier
 * one left off, as a second start of the game would. Race builds the input, while Screens and
 * Count split the output.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of shared/JOBS.md, and the rules it rests on, played through the start on typed lines.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Path.GetTempFileName creates an empty file, and xUnit makes a new JobTests instance for each
	/// test, so each test starts with no saved prefs and shares this file across its own Play
	/// calls.
	/// </summary>
	readonly string prefsFile = Path.GetTempFileName();

	// Adds the saved prefs ("key=value" words), starts the game on these lines and returns what it printed.
	string Play(string prefs, params string[] lines)
	{
		// Appending lets later keys override earlier ones, because PlayerPrefs.Open keeps the last
		// value it reads for a key. An empty prefs string appends one empty line, which Open skips
		// because it has no '='.
		File.AppendAllLines(prefsFile, prefs.Split(' '));
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// Throws away what the scripts print with print, so only standard output is checked.
		Console.SetError(TextWriter.Null);
		// Run returns when the lines run out, on a quit line, or after Application.Quit, and then
		// sends OnApplicationQuit, so whatever that message prints is in the output too.
		Program.Run(prefsFile, new StringReader(string.Join("\n", lines)));
		return output.ToString();
	}

	// From the menu to the race of track 1 in the free car, then these lines.
	static string[] Race(params string[] lines)
	{
		// Each call line runs one frame before invoking its button. The tests that use Race rely
		// on twenty frames being enough to reach track 1 and run its scripts' Start before the
		// lines that follow.
		return new[] { "call playScene1", "call PlayCar", "frames 20" }.Concat(lines).ToArray();
	}

	// What each show printed, from [1] on.
	static string[] Screens(string output)
	{
		// Splits at each show's header: [0] is what came before the first show, and each later
		// entry begins with the scene number, as in "4 --- ...".
		return output.Split("--- scene ");
	}

	static int Count(string output, string text)
	{
		// Counts non-overlapping occurrences: a text found k times splits the output into k + 1
		// pieces.
		return output.Split(text).Length - 1;
	}

	/// <summary>
	/// The first Play has no FirstTime key. Its show runs one frame and then 18 more follow, so 19
	/// frames of 0.1 s end at 1.9 s with no ad yet. The second Play runs 22 frames, reaching 2.2 s
	/// from Boot's reset of Time.time, and the gems stay at 4, so the gift of 10 came only once.
	/// </summary>
	[Fact]
	public void FirstStartGivesGemsOnceDrawsLevelXpAndSoundThenAdsAfterTwoSeconds()
	{
		string output = Play("ExperirnceLevel=3 3stage0=1 3stage4=1 2stage1=1 soundOff=1", "show", "frames 18");
		// PlayerPrefs stays loaded after Run returns, so the asserts read the values the game
		// saved.
		Assert.Equal(10, PlayerPrefs.GetInt("TotalDaimonds"));
		Assert.Contains("label \"3\"", output);
		Assert.Contains("texture stageFull at (173, 302, 50, 24)", output);
		Assert.Contains("button soundBtn showing Sound_off", output);
		Assert.Contains("object pannel at (0.0, 0.0, 0.0) image BG", output);
		Assert.DoesNotContain("ad:", output);

		// SetInt writes the file, so the next Play starts with 4 gems.
		PlayerPrefs.SetInt("TotalDaimonds", 4);
		output = Play("", "frames 22");
		Assert.Equal(4, PlayerPrefs.GetInt("TotalDaimonds"));
		Assert.Contains("ad: AdMob interstitial shown\nad: banner shown", output);
	}

	[Fact]
	public void PlayOpensMapListWithBalancesAndPageArrows()
	{
		// After swiping to map page 3 the arrows change: only the right one shows on the first
		// page, and only the left one on page 3.
		string[] screens = Screens(Play("FirstTime=1 TotalCoins=1234 TotalDaimonds=7", "tap playBtn", "show", "swipe maps 3", "show"));
		Assert.Contains("sound: soundeffects/menu button click", screens[0]);
		Assert.Contains("label \"1234\"", screens[1]);
		Assert.Contains("label \"7\"", screens[1]);
		Assert.Contains("object scrollViewMaps ", screens[1]);
		Assert.DoesNotContain("button playBtn", screens[1]);
		Assert.Contains("texture rightStyle", screens[1]);
		Assert.DoesNotContain("texture leftStyle", screens[1]);
		Assert.Contains("texture leftStyle", screens[2]);
		Assert.DoesNotContain("texture rightStyle", screens[2]);
	}

	[Fact]
	public void ChoosingTrackSavesItAndOpensGarage()
	{
		string output = Play("FirstTime=1", "tap playBtn", "call playScene3", "show");
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedScene"));
		// Two clicks: one for tapping play and one for choosing track 3.
		Assert.Equal(2, Count(output, "sound: soundeffects/menu button click"));
		foreach (string shown in new[] { "scrollViewCars", "ShowRoom", "ShowRoomCamera", "pannelButton" })
		{
			Assert.Contains("object " + shown + " ", output);
		}
		Assert.DoesNotContain("object scrollViewMaps", output);
		Assert.Contains("image Garage_BG", output);
	}

	[Fact]
	public void GaragePageShowsOnlyItsLockedCarsBuyButton()
	{
		// With Car3=1, car 3 is owned, so page 3 has no buy button. buyButtons looks only at cars
		// 1 to 4, and page 0 shows none of them.
		string[] screens = Screens(Play("FirstTime=1 Car3=1", "call playScene1", "swipe cars 2", "show", "swipe cars 3", "show", "swipe cars 0", "show", "swipe cars 4", "show"));
		Func<string, int[]> buyButtons = screen => Enumerable.Range(1, 4).Where(car => screen.Contains("object buyCar" + car)).ToArray();
		Assert.Equal(new[] { 2 }, buyButtons(screens[1]));
		Assert.Contains("texture leftStyle", screens[1]);
		Assert.Contains("texture rightStyle", screens[1]);
		Assert.Empty(buyButtons(screens[2]));
		Assert.Empty(buyButtons(screens[3]));
		Assert.DoesNotContain("texture leftStyle", screens[3]);
		Assert.Equal(new[] { 4 }, buyButtons(screens[4]));
		Assert.DoesNotContain("texture rightStyle", screens[4]);
	}

	[Fact]
	public void CarsAreBoughtWithCoinsOrGems()
	{
		// Worked totals: the two coin cars together take all 25000 coins, and the two gem cars
		// take 270 of the 310 gems, leaving 40.
		Play("FirstTime=1 TotalCoins=25000 ExperirnceLevel=10 TotalDaimonds=310", "call UnclockCar1Coins", "call UnclockCar2Coins", "call UnclockCar3Daimond", "call UnclockCar4Daimond");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(40, PlayerPrefs.GetInt("TotalDaimonds"));
		for (int car=1; car<=4; car++)
		{
			Assert.Equal(1, PlayerPrefs.GetInt("Car" + car));
		}
	}

	[Fact]
	public void PurchasesShortOfCoinsGemsOrLevelTakeNothing()
	{
		Play("FirstTime=1 TotalCoins=9999 TotalDaimonds=89 ExperirnceLevel=6", "call UnclockCar1Coins", "call UnclockCar3Daimond", "call UnclockCar4Daimond");
		Assert.Equal(9999, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(89, PlayerPrefs.GetInt("TotalDaimonds"));
		// The appended TotalCoins=60000 still buys neither car 2 nor track 2, since the saved
		// level is still 6.
		Play("TotalCoins=60000", "call UnclockCar2Coins", "call Unlock2");
		Assert.Equal(60000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockScene2") + PlayerPrefs.GetInt("Car1") + PlayerPrefs.GetInt("Car2") + PlayerPrefs.GetInt("Car3"));

		// Car 2 for gems needs no level.
		Play("", "call UnclockCar2Daimond");
		// Gems fall from 89 to 49, so car 2 costs 40 gems here.
		Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
		Assert.Equal(49, PlayerPrefs.GetInt("TotalDaimonds"));
	}

	[Fact]
	public void TracksAreUnlockedWithCoinsAtTheirLevel()
	{
		// Level 23 and 300000 coins buy all three tracks and spend every coin. lockMap2 shows
		// before the purchase and no lock shows after it.
		string[] screens = Screens(Play("FirstTime=1 TotalCoins=300000 ExperirnceLevel=23", "tap playBtn", "show", "call Unlock2", "call Unlock3", "call Unlock4", "show"));
		Assert.Contains("object lockMap2 ", screens[1]);
		Assert.DoesNotContain("object lockMap", screens[2]);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockScene2") + PlayerPrefs.GetInt("UnlockScene3") + PlayerPrefs.GetInt("UnlockScene4"));
		// A fresh start still shows no locks, so the unlocks were saved.
		Assert.DoesNotContain("object lockMap", Play("", "tap playBtn", "show"));
	}

	[Fact]
	public void StartDriveLoadsChosenTrackWithBoughtCar()
	{
		// Track 4 with the owned car 3: the first show is still the menu, with the loading
		// particle at the origin. Eight frames later it has moved up to y 3.6 and fireworks show.
		// Ten frames after that, scene 4 shows car3 as its only car.
		string[] screens = Screens(Play("FirstTime=1 Car3=1", "call playScene4", "swipe cars 3", "call PlayCar", "show", "frames 8", "show", "frames 10", "show"));
		Assert.Equal(3, PlayerPrefs.GetInt("EnableCar"));
		Assert.Contains("ad: bottom banner hidden", screens[0]);
		Assert.Contains("object loadingParticle at (0.0, 0.0, 0.0)", screens[1]);
		Assert.DoesNotContain("object startDriveBtn", screens[1]);
		Assert.DoesNotContain("object fireWorkParticle", screens[1]);
		Assert.Contains("object loadingParticle at (0.0, 3.6, 0.0)", screens[2]);
		Assert.Contains("object fireWorkParticle", screens[2]);
		Assert.StartsWith("4 ---", screens[3]);
		Assert.Contains("object car3 ", screens[3]);
		Assert.Equal(1, Count(screens[3], "object car"));
	}

	[Fact]
	public void BoughtCarFourLoadsFromPageFour()
	{
		// 180 gems buy car 4, and PlayCar on page 4 saves 4 as EnableCar.
		string output = Play("FirstTime=1 TotalDaimonds=180", "call playScene2", "call UnclockCar4Daimond", "swipe cars 4", "call PlayCar", "frames 20", "show");
		Assert.Equal(4, PlayerPrefs.GetInt("EnableCar"));
		Assert.Contains("loaded scene 2", output);
		Assert.Contains("object car4 ", output);
	}

	[Fact]
	public void LockedCarDoesNotLoad()
	{
		// Car 1 is not owned, so PlayCar hides no banner, shows no loading and never loads scene
		// 2.
		string output = Play("FirstTime=1", "call playScene2", "swipe cars 1", "call PlayCar", "frames 20", "show");
		Assert.DoesNotContain("ad: bottom banner hidden", output);
		Assert.DoesNotContain("object loadingParticle", output);
		Assert.DoesNotContain("loaded scene 2", output);
	}

	[Fact]
	public void SoundButtonFlipsIconAndClicksOnlyWhenTurningOnAndMutesRace()
	{
		// Turning sound off plays no click before the icon flips. The race started by the next
		// Play then has its camera at volume 0.
		string[] screens = Screens(Play("FirstTime=1", "tap soundBtn", "show"));
		Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));
		Assert.DoesNotContain("sound:", screens[0]);
		Assert.Contains("button soundBtn showing Sound_off", screens[1]);
		Assert.Contains("object camera at (0.0, 0.0, 0.0) volume 0", Play("", Race("show")));

		screens = Screens(Play("", "tap soundBtn", "show"));
		Assert.Equal(0, PlayerPrefs.GetInt("soundOff"));
		Assert.Contains("sound: soundeffects/menu button click", screens[0]);
		Assert.Contains("button soundBtn showing Sound_on", screens[1]);
	}

	[Fact]
	public void MoreGamesShareAndAchievements()
	{
		string output = Play("FirstTime=1", "tap moreBtn", "tap shareBtn", "tap achievementBtn");
		Assert.Contains("opened https://play.google.com/store/apps/developer?id=Sample+Studio", output);
		Assert.Contains("share sheet: Racing Car in Traffic https://play.google.com/store/apps/details?id=com.samplestudio.racing.car", output);
		Assert.Contains("sign-in: not signed in\nachievements screen opened", output);
	}

	[Fact]
	public void BackOpensQuitPromptThatNoOrBackCloseAndYesQuits()
	{
		// The fourth show never runs: tapping yes calls Application.Quit, which ends Run's loop.
		// So screens has four entries, and both the quit line and the reminder sent on
		// OnApplicationQuit end screens[3].
		string[] screens = Screens(Play("FirstTime=1", "key Escape", "show", "tap no", "show", "key Escape", "key Escape", "show", "key Escape", "tap yes", "show"));
		Assert.Contains("texture quitTex", screens[1]);
		Assert.Contains("button yes", screens[1]);
		Assert.Contains("button playBtn", screens[2]);
		Assert.Contains("button playBtn", screens[3]);
		Assert.Equal(4, screens.Length);
		Assert.Contains("quit\nnotification 1", screens[3]);
	}

	[Fact]
	public void BackgroundOrQuitSchedulesReminderInMenuAndRace()
	{
		// The menu and the race each print two reminders, with different titles, over a pause, a
		// resume and the OnApplicationQuit that Run sends at the end.
		string output = Play("FirstTime=1", "pause", "resume");
		Assert.Equal(2, Count(output, "notification 1 in 7200 s: Turbo Speed Rush: Turbo Speed Rush waiting for ur responce."));
		output = Play("", Race("pause", "resume", "quit"));
		Assert.Equal(2, Count(output, "notification 1 in 7200 s: Racing Car in Traffic: Racing Car in Traffic waiting for ur responce."));
	}

	[Fact]
	public void HudShowsStageGoalCoinsDistanceAndTurbo()
	{
		// set changes a static field without running a frame, so the show draws the new values. At
		// stage 1 and level 1 the coin goal reads 12 / 100, and three turbo slots show two on and
		// one off for a turboCount of 2.
		string output = Play("FirstTime=1 stage=1 ExperirnceLevel=1", Race("set powerUpsTrigger.coinsInc 12", "set powerUpsTrigger.distanceCovered 345", "set powerUpsTrigger.turboCount 2", "show"));
		Assert.Contains("text \"Collect Coins\"", output);
		Assert.Contains("text \"12 / 100\"", output);
		Assert.Contains("text \"12\"", output);
		Assert.Contains("text \"345+\"", output);
		Assert.Equal(2, Count(output, "texture turboOn"));
		Assert.Equal(1, Count(output, "texture turboOff"));
	}

	[Fact]
	public void GoalNotYetMetSavesNothing()
	{
		// At level 0 the same stage 1 goal reads 49 / 50, against 100 at level 1 in the test
		// above, so 49 coins fall one short.
		string output = Play("FirstTime=1 stage=1", Race("set powerUpsTrigger.coinsInc 49", "show"));
		Assert.Contains("text \"49 / 50\"", output);
		Assert.DoesNotContain("Goal Accomplished", output);
		Assert.Equal(1, PlayerPrefs.GetInt("stage"));
		Assert.Equal(0, PlayerPrefs.GetInt("0stage1"));
	}

	[Fact]
	public void MetGoalIsAccomplishedAndSavesStage()
	{
		// Meeting the goal saves the key 1stage1 and moves stage from 1 to 2. The level stays at
		// 1.
		string output = Play("FirstTime=1 ExperirnceLevel=1 stage=1", Race("set powerUpsTrigger.coinsInc 100", "show", "frames 10"));
		Assert.Contains("text \"Goal Accomplished\"", output);
		Assert.Equal(1, PlayerPrefs.GetInt("1stage1"));
		Assert.Equal(2, PlayerPrefs.GetInt("stage"));
		Assert.Equal(1, PlayerPrefs.GetInt("ExperirnceLevel"));
	}

	[Fact]
	public void TenthGoalRaisesLevelAddsGemsAndReportsAchievement()
	{
		// Meeting stage 9's goal sets stage back to 0, raises the level from 1 to 2, adds 2 gems
		// (10 to 12) and reports the achievement once.
		string output = Play("FirstTime=1 TotalDaimonds=10 ExperirnceLevel=1 stage=9", Race("set powerUpsTrigger.shieldInc 10", "frames 1"));
		Assert.Equal(1, PlayerPrefs.GetInt("1stage9"));
		Assert.Equal(0, PlayerPrefs.GetInt("stage"));
		Assert.Equal(2, PlayerPrefs.GetInt("ExperirnceLevel"));
		Assert.Equal(12, PlayerPrefs.GetInt("TotalDaimonds"));
		Assert.Equal(1, Count(output, "achievement ACHIEVEMENT_ID_2: 100%"));
	}

	[Fact]
	public void PauseShowsAdsAndPauseScreenWithResumeRestartAndHome()
	{
		// The first Escape pauses and shows both ads, and the second Escape resumes. Ending with
		// home also checks that Time.timeScale is back to 1.
		string[] screens = Screens(Play("FirstTime=1", Race("key Escape", "show", "key Escape", "show", "tap pauseBtnTex", "show", "tap resumeBtn", "show", "tap pauseBtnTex", "tap restartBtn", "show", "tap pauseBtnTex", "tap homeBtn", "show")));
		Assert.EndsWith("ad: banner shown\nad: Heyzap interstitial shown\n", screens[0]);
		Assert.Contains("texture pauseBackground", screens[1]);
		Assert.Contains("button resumeBtn", screens[1]);
		Assert.DoesNotContain("button pauseBtnTex", screens[1]);
		Assert.Contains("volume 1", screens[1]);
		Assert.Contains("button pauseBtnTex", screens[2]);
		Assert.Contains("texture pauseBackground", screens[3]);
		Assert.Contains("volume 0", screens[3]);
		Assert.Contains("ad: banner hidden", screens[3]);
		Assert.Contains("button pauseBtnTex", screens[4]);
		Assert.Contains("loaded scene 1", screens[4]);
		Assert.StartsWith("1 ---", screens[5]);
		Assert.Contains("button pauseBtnTex", screens[5]);
		Assert.Contains("loaded scene 0", screens[5]);
		Assert.StartsWith("0 ---", screens[6]);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void NoPauseOnceRunHasFailed()
	{
		// With gamefailed already true, Escape brings neither the pause screen nor its ad.
		string output = Play("FirstTime=1", Race("set gamemanager.gamefailed true", "key Escape", "show"));
		Assert.DoesNotContain("texture pauseBackground", output);
		Assert.DoesNotContain("ad: Heyzap", output);
	}

	[Fact]
	public void EndOfRunShowsSummaryWithAdsOnceThenRestartOrHome()
	{
		// The output is cut at the race's load, so screens[0] holds only the race frames before
		// the first show. The summary adds the run's 30 coins to the saved 100, giving 130, and
		// the ad pair appears once across the summary and the five frames after it.
		string output = Play("FirstTime=1 TotalCoins=100", Race("set powerUpsTrigger.coinsInc 30", "set powerUpsTrigger.distanceCovered 500", "set gamemanager.gamefailed true", "set GUIManagerScript.showUI true", "show", "frames 5", "tap restartBtn", "show", "set GUIManagerScript.showUI true", "tap homeBtn", "show"));
		string[] screens = Screens(output.Substring(output.IndexOf("loaded scene 1")));
		Assert.Contains("texture backGround", screens[1]);
		Assert.Contains("label \" 30\"", screens[1]);
		Assert.Contains("label \" 500 m\"", screens[1]);
		Assert.Contains("button homeBtn", screens[1]);
		Assert.Equal(1, Count(screens[0] + screens[1], "ad: AdMob interstitial shown\nad: banner shown"));
		Assert.Equal(130, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Contains("button pauseBtnTex", screens[2]);
		Assert.DoesNotContain("texture backGround", screens[2]);
		// The restarted scene's Start has reset distanceCovered to 0 before this show draws.
		Assert.Contains("text \"0+\"", screens[2]);
		Assert.StartsWith("0 ---", screens[3]);
	}
}
