// One test for each job in shared/JOBS.md, each playing a fresh game through the start (example/) and
// reading what it printed. They run one at a time, as the scripts share static state.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a whole game from a command string and checks the printed lines. Tests run one
/// after another because Console output and static game state are shared.
/// </summary>
public class JobTests
{
	/// <summary>
	/// 9 s is 450 frames, exactly when the loading screen switches to the menu.
	/// </summary>
	const string Menu = "wait 9\n";
	/// <summary>
	/// The level starts at time scale 0, and choosing a control is what starts it.
	/// </summary>
	const string LevelOne = "wait 9\ntap Play\ntap LevelOne\ntap steeringcontrol\n";

	/// <summary>Each test keeps its saved values in a folder of its own, apart from the player's.</summary>
	public JobTests() => Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);

	/// <summary>
	/// Console.Out is left redirected; each test replaces it with its own writer.
	/// </summary>
	static string Play(string commands)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Game.Play(new StringReader(commands));
		return output.ToString();
	}

	/// <summary>What the last look printed.</summary>
	static string LastLook(string output) => output.Substring(output.LastIndexOf("> look"));

	/// <summary>
	/// The two leading spaces match how Look indents each object; the dot stops at the end of the
	/// line.
	/// </summary>
	static string[] Looks(string output, string name) => Regex.Matches(output, "  " + name + " at .*").Select(m => m.Value).ToArray();

	[Fact]
	public void LoadingScreenFillsTheBarIn9SecondsThenShowsTheMenu()
	{
		// Each look adds a frame, so the second look falls at 225 frames (4.5 s) and the third at
		// 449 (8.98 s). Scene 1 then loads on frame 450.
		var output = Play("look Bar\nwait 4.48\nlook Bar\nwait 4.46\nlook Bar\n");
		// Nothing printed during a scene build shows, so output opens with the load line.
		Assert.StartsWith("scene 0 loaded\nad: nativeadd\n", output);
		// "fill \S+" also takes the trailing comma, hence the TrimEnd.
		Assert.Equal(new[] { "fill 0.10", "fill 0.55", "fill 1.00" }, Regex.Matches(output, "fill \\S+").Select(m => m.Value.TrimEnd(',')));
		Assert.EndsWith("fill 1.00, image on\nad: ShowInterstitial\nad: nativeadddestroy\nad: ShowInterstitial\nad: ShowSmartBannerAtTop\nscene 1 loaded\nhidden: Previous_Car\nshown: Car1\n", output);
	}

	[Fact]
	public void ChooseACarShowsEachInTurnWhileTheCameraOrbitsAndTheWheelsSpin()
	{
		var output = Play(Menu + "look MenuCamera\nlook Wheel1\ntap Next_Car\ntap Next_Car\nlook MenuCamera\nlook Wheel1\ntap Previous_Car\ntap Previous_Car\n");
		// Two Next_Car taps go Car1, Car2, Car3, and reaching the last car hides Next_Car.
		Assert.Contains("> tap Next_Car\nhidden: Car1\nshown: Previous_Car\nshown: Car2\n> tap Next_Car\nhidden: Car2\nhidden: Next_Car\nshown: Car3\n", output);
		Assert.Contains("> tap Previous_Car\nhidden: Car3\nshown: Next_Car\nshown: Car2\n> tap Previous_Car\nhidden: Car2\nhidden: Previous_Car\nshown: Car1\n", output);
		// Any change in pose between the two looks shows movement.
		Assert.NotEqual(Looks(output, "MenuCamera")[0], Looks(output, "MenuCamera")[1]);
		Assert.NotEqual(Looks(output, "Wheel1")[0], Looks(output, "Wheel1")[1]);
	}

	[Fact]
	public void PlayShowsTheLevelsAndSavesTheCarAndBackReturns()
	{
		var output = Play(Menu + "tap Next_Car\ntap Play\ntap Back\n");
		Assert.Contains("> tap Play\nsound: MainMenu\nhidden: MainPanel\nshown: LevelSelection\n> tap Back\nsound: MainMenu\nhidden: LevelSelection\nshown: MainPanel\n", output);
		// Read after the game from the test's own file; Car2 is saved as index 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Car_Selected"));
	}

	[Fact]
	public void AClearedLevelLosesItsLockInTheMenuAndAfterARestart()
	{
		// Both games share the test's folder, so the second, fresh game reads what the first
		// saved.
		foreach (var output in new[] { Play(Menu + "tap Play\ntap LevelTwo\ntap steeringcontrol\nhit Finish\ntap Main_Menu\nwait 9\ntap Play\nlook\n"), Play(Menu + "tap Play\nlook\n") })
		{
			var locks = Regex.Matches(LastLook(output), "Lock\\d+").Select(m => m.Value);
			// Every lock is still shown except Lock2.
			Assert.Equal(Enumerable.Range(1, 12).Where(i => i != 2).Select(i => "Lock" + i), locks);
		}
	}

	[Fact]
	public void ALevelStartsWithTheChosenCarAtItsSpawnPointAndOnlyThatLevel()
	{
		var output = Play(Menu + "tap Next_Car\ntap Play\ntap LevelThree\nlook\n");
		Assert.Contains("shown: LoadingPanel\nad: nativeadddestroy\nad: ShowInterstitial\nad: ShowSmartBannerAtTop\nscene 2 loaded\n", output);
		var look = LastLook(output);
		// Only numbered level objects match; level buttons have word names.
		Assert.Equal(new[] { "Level3" }, Regex.Matches(look, "Level\\d+").Select(m => m.Value));
		// Car index 1 gives Taxi2, placed at the spawn point (0, 0, -5).
		Assert.Equal(new[] { "Taxi2 at (0.0, 0.0, -5.0)" }, Regex.Matches(look, "Taxi\\d at \\S+ \\S+ \\S+").Select(m => m.Value));
	}

	[Fact]
	public void SoundOffAndOnPausesAndResumesAllAudio()
	{
		var output = Play(Menu + "tap SoundOn\ntap Play\ntap SoundOff\n");
		Assert.Contains("> tap SoundOn\nsound: MainMenu\naudio paused\nhidden: SoundOn\nshown: SoundOff\n> tap Play\nhidden: MainPanel\n", output);
		// SoundOff is a child of the now hidden MainPanel, so tap finds nothing.
		Assert.Contains("> tap SoundOff\nno button SoundOff is shown\n", output);
		output = Play(Menu + "tap SoundOn\ntap SoundOff\n");
		Assert.EndsWith("> tap SoundOff\naudio resumed\nhidden: SoundOff\nshown: SoundOn\n", output);
	}

	[Fact]
	public void MoreGamesAndRateUsOpenTheStore()
	{
		var output = Play(Menu + "tap More\ntap RateUs\n");
		// Only the start of each opened address is checked.
		Assert.Contains("> tap More\nsound: MainMenu\nopened https://play.google.com/store/apps/developer?id=", output);
		Assert.Contains("> tap RateUs\nsound: MainMenu\nopened https://play.google.com/store/apps/details?id=", output);
	}

	[Fact]
	public void QuitDialogNoReturnsAndYesQuits()
	{
		var output = Play(Menu + "tap Quit\ntap No\ntap Quit\ntap Yes\nlook\n");
		Assert.Contains("> tap Quit\nsound: MainMenu\nhidden: MainPanel\nshown: QuitPanel\n> tap No\nsound: MainMenu\nhidden: QuitPanel\nshown: MainPanel\n", output);
		// The trailing look is never read because the loop stops on quit.
		Assert.EndsWith("> tap Yes\nsound: MainMenu\nthe game quits\n", output);
	}

	[Fact]
	public void BackKeyShowsTheReadyAdThenQuits()
	{
		var output = Play(Menu + "back\nback\nlook\n");
		// The first back shows the ready ad; the second, with none ready, quits.
		Assert.EndsWith("> back\nback-screen ad shown\n> back\nthe game quits\n", output);
	}

	[Fact]
	public void EachSteeringButtonStartsTheFrozenLevelWithItsFlags()
	{
		var output = Play(Menu + "tap Play\ntap LevelOne\nwait 1\nlook TimerText\ntap steeringcontrol\nlook Map\ntap Pause\ntap Restart\ntap Buttoncontrol\nlook Map\ntap Pause\ntap Restart\ntap Tiltcontrol\nlook Map\n");
		// Time is frozen before a control is chosen, so a second of waiting leaves the timer at
		// 1:15.
		Assert.Matches("scene 2, time scale 0, .*\n  TimerText .* text 1:15\n", output);
		Assert.Equal(3, Regex.Matches(output, "time scale 1\nshown: Map\nhidden: ControlPanel\n").Count);
		// Captures the flags from the look line that is followed by the Map line.
		var steering = Regex.Matches(output, "time scale 1, (.*)\n  Map").Select(m => m.Groups[1].Value);
		Assert.Equal(new[] { "steering wheel True, tilt False", "steering wheel False, tilt False", "steering wheel False, tilt True" }, steering);
	}

	[Fact]
	public void PauseFreezesThenResumeRestartAndMainMenuRunTimeAgain()
	{
		var output = Play(LevelOne + "tap Pause\nwait 2\nlook TimerText\ntap Resume\ntap Pause\ntap Restart\ntap steeringcontrol\ntap Pause\ntap Main_Menu\n");
		Assert.Contains("> tap Pause\nshown: PausePanel\nad: HideBanner\nad: ShowInterstitial\nad: nativeadd\ntime scale 0\n", output);
		Assert.Contains("text 1:14\n> tap Resume\ntime scale 1\nhidden: PausePanel\nad: nativeadddestroy\nad: ShowSmartBannerAtTop\n", output);
		// Restart reloads scene 2, which starts frozen again.
		Assert.Contains("> tap Restart\ntime scale 1\nhidden: PausePanel\nad: nativeadddestroy\nad: ShowSmartBannerAtTop\nscene 2 loaded\ntime scale 0\n", output);
		// Main_Menu loads scene 0, the loading screen, not the menu directly.
		Assert.Contains("> tap Main_Menu\ntime scale 1\nad: nativeadddestroy\nscene 0 loaded\n", output);
	}

	[Fact]
	public void FemalePassengerBoardsAtTheNearerDoorAndGetsOffToWinTheLevel()
	{
		var output = Play(LevelOne + "drive pickf1\nwait 0.2\nlook Female1\nwait\ndrive dropf1\nwait 1.46\nlook WinPanel\n");
		Assert.Contains("> drive pickf1\nFemale1: PassengerScript enabled\ndestroyed: FemalePickup1\nshown: FemaleDrop1\nshown: DropArrow\nFemale1 plays walk\n", output);
		// Female1 began at x 24, so 23.6 shows she has walked toward the taxi at x 20.
		Assert.Contains("Female1 at (23.6, 0.0, 20.0)", output);
		Assert.Contains("hidden: Female1\n", output);
		Assert.Contains("> drive dropf1\nshown: FemaleDropped1\nFemaleDropped1: PassengerScript enabled\ndestroyed: FemaleDrop1\nshown: ParkingArrow\nFemaleDropped1 plays walk\n", output);
		Assert.Contains("hidden: FemaleDropped1\n", output);
		// At the look, the drop-off walk has not yet ended in a win.
		Assert.Empty(Looks(output, "WinPanel"));
		Assert.EndsWith("time scale 0\nshown: WinPanel\nad: HideBanner\nad: Show_Admob_Heyzap_Unity\nad: nativeadd\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
	}

	[Fact]
	public void MalePassengerBoardsAndGetsOffToWinTheLevel()
	{
		var output = Play(LevelOne + "drive pickm2\nwait\ndrive dropm2\nwait 2\n");
		Assert.Contains("> drive pickm2\nMale2: PassengerScript enabled\ndestroyed: MalePickup2\nshown: MaleDrop2\nshown: DropArrow\nMale2 plays maleWalk\n", output);
		Assert.Contains("hidden: Male2\n", output);
		Assert.Contains("> drive dropm2\nshown: MaleDropped2\nMaleDropped2: PassengerScript enabled\ndestroyed: MaleDrop2\nshown: ParkingArrow\nMaleDropped2 plays maleWalk\n", output);
		Assert.Contains("hidden: MaleDropped2\n", output);
		Assert.EndsWith("time scale 0\nshown: WinPanel\nad: HideBanner\nad: Show_Admob_Heyzap_Unity\nad: nativeadd\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("level1"));
	}

	[Fact]
	public void FinishLineWinsAtOnceAndSavesTheLevel()
	{
		var output = Play(Menu + "tap Play\ntap LevelTwelve\ntap steeringcontrol\nhit Finish\n");
		Assert.EndsWith("> hit Finish\ntime scale 0\nshown: WinPanel\nad: HideBanner\nad: Show_Admob_Heyzap_Unity\nad: nativeadd\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("level12"));
	}

	[Fact]
	public void CrashOrPedestrianShowsItsSignThenFailsASecondLater()
	{
		var output = Play(LevelOne + "hit Crash\nwait 0.96\nlook FailPanel\ntap Restart\ntap steeringcontrol\nhit Human\nwait 1\n");
		Assert.Contains("> hit Crash\nshown: CrashSign\n", output);
		Assert.Empty(Looks(output, "FailPanel"));
		// The fail panel follows right after the look line, which ends "tilt False". Hit plus wait
		// is 49 frames (0.98 s), and the look's own frame reaches 1.00 s.
		Assert.Contains("tilt False\ntime scale 0\nhidden: CrashSign\nshown: FailPanel\nad: HideBanner\nad: ShowHeyzappUnityAndAdmob\nad: nativeadd\n", output);
		Assert.Contains("> hit Human\nshown: DeadPedestrianSign\n", output);
		Assert.EndsWith("time scale 0\nhidden: DeadPedestrianSign\nshown: FailPanel\nad: HideBanner\nad: ShowHeyzappUnityAndAdmob\nad: nativeadd\n", output);
	}

	[Fact]
	public void VoiceTriggersShowTheVoicesAndACarCollisionFailsAtOnce()
	{
		var output = Play(LevelOne + "drive MaleVoiceZone\ndrive FemaleVoiceZone\nhit carcolide\n");
		Assert.Contains("> drive MaleVoiceZone\nshown: MaleVoice\n> drive FemaleVoiceZone\nshown: FemaleVoice\n", output);
		Assert.EndsWith("> hit carcolide\ntime scale 0\nshown: FailPanel\nad: HideBanner\nad: ShowHeyzappUnityAndAdmob\nad: nativeadd\n", output);
	}

	[Fact]
	public void TimerCountsDownInMinutesAndTwoDigitSecondsThenFails()
	{
		// Before the first look, 516 frames have run, leaving 64.68 of 75 s. Before the second,
		// 772 frames leave 59.56 s. The third wait ends at 74.96 s, so the panel is still hidden
		// until the last 0.1 s.
		var output = Play(LevelOne + "wait 10.3\nlook TimerText\nwait 5.1\nlook TimerText\nwait 59.5\nlook FailPanel\nwait 0.1\n");
		Assert.Equal(new[] { "1:04", "0:59" }, Regex.Matches(output, "text (\\S+)").Select(m => m.Groups[1].Value));
		Assert.Empty(Looks(output, "FailPanel"));
		Assert.Contains("time scale 0\nshown: FailPanel\n", output);
	}

	[Fact]
	public void NextLoadsTheNextLevel()
	{
		var output = Play(LevelOne + "hit Finish\ntap Next\n");
		// A fresh folder means car 0, so Taxi1 is shown.
		Assert.Contains("> tap Next\ntime scale 1\nad: ShowSmartBannerAtTop\nad: nativeadddestroy\nscene 2 loaded\ntime scale 0\nshown: Taxi1\nshown: Level2\n", output);
	}

	[Fact]
	public void NextAfterTheLastLevelLoadsNothing()
	{
		var output = Play(Menu + "tap Play\ntap LevelTwelve\ntap steeringcontrol\nhit Finish\ntap Next\n");
		// After level 12, Next only restores time and loads nothing.
		Assert.EndsWith("> tap Next\ntime scale 1\n", output);
	}

	[Fact]
	public void GlowCubesShowOnlyTheNextOneAndNoneAfterTheLast()
	{
		var output = Play(LevelOne + "drive GlowCube1\ndrive GlowCube2\ndrive GlowCube3\ndrive GlowCube4\nlook\n");
		// A cube must be shown before drive can find it, so each drive succeeds only if the one
		// before it showed the next.
		Assert.Contains("> drive GlowCube1\nhidden: GlowCube1\nshown: GlowCube2\n> drive GlowCube2\nhidden: GlowCube2\nshown: GlowCube3\n", output);
		Assert.Contains("> drive GlowCube4\nhidden: GlowCube4\n> look", output);
		Assert.DoesNotContain("GlowCube", LastLook(output));
	}

	[Fact]
	public void DamageShowsTheDriverForASecond()
	{
		var output = Play(LevelOne + "hit damage\nwait 0.96\nlook Driver\n");
		Assert.Contains("> hit damage\nshown: Driver\n", output);
		// The look falls at 0.98 s while Driver is still shown; its own frame reaches 1.00 s and
		// hides it.
		Assert.Single(Looks(output, "Driver"));
		Assert.EndsWith("hidden: Driver\n", output);
	}

	[Fact]
	public void WaterSplashShowsTyresAndSplashesOnlyWhileInside()
	{
		// SpawnPoint is far from the puddle, so that drive exits the puddle trigger.
		var output = Play(LevelOne + "drive Puddle\ndrive SpawnPoint\n");
		Assert.Contains("> drive Puddle\nshown: Tyre1\nshown: Tyre2\nshown: Splash1\nshown: Splash2\n", output);
		Assert.EndsWith("> drive SpawnPoint\nhidden: Tyre1\nhidden: Tyre2\nhidden: Splash1\nhidden: Splash2\n", output);
	}

	[Fact]
	public void FlashingImageTogglesEveryHalfSecond()
	{
		// Setup plus wait plus look make 25 frames, so the look at 0.48 s shows the image on and
		// its frame disables it at 0.5 s. The following 50 frames re-enable it at 1.0 s.
		var output = Play(LevelOne + "wait 0.46\nlook Flash\nwait 0.5\n");
		Assert.Contains("image on\nFlash: Image disabled\n> wait 0.5\nFlash: Image enabled\n", output);
	}

	[Fact]
	public void NativeAdButtonRequestsANativeAd()
	{
		Assert.EndsWith("> tap NativeLarge\nad: nativeadd\n", Play(Menu + "tap NativeLarge\n"));
	}
}
