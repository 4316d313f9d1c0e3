using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class Jobs : Play {

	[Fact]
	public void TitleLoadsTheMenuHalfASecondLater()
	{
		Assert.DoesNotContain("Scene0", Launch(false, "wait 0.45"));
		Assert.Contains("Scene Scene0 loaded", Run("wait 0.1"));
	}

	[Fact]
	public void MenuStartsANewGameThenContinuesAndQuits()
	{
		// Fuel keys are stored beforehand so that New game can be shown to remove them.
		PlayerPrefs.SetInt("FuelCount", 3);
		PlayerPrefs.SetInt("Fuel8", 1);
		string shown = InGame(false);
		Assert.Contains("Continue hidden", shown);
		Assert.Contains("Time scale 1\nScene Scene1 loaded", shown);
		Assert.False(PlayerPrefs.HasKey("FuelCount") || PlayerPrefs.HasKey("Fuel8"));
		// This second launch still sees what the first one's New game stored, because prefs are
		// cleared only when the test class is constructed.
		shown = Launch(false, "wait 1", "click OnContinue");
		Assert.Contains("Continue shown", shown);
		Assert.Contains("Time scale 1\nScene Scene1 loaded", shown);
		Assert.Contains("Game quits", Launch(false, "wait 1", "click OnQuit"));
	}

	[Fact]
	public void VRinfoPanelOpensAndCloses()
	{
		Assert.Contains("VRinfoPanel shown\nButtonSound plays Click\nVRinfoPanel hidden", Launch(false, "wait 1", "click VRinfo", "click VRback"));
	}

	[Fact]
	public void StoreLinksOpenTheirMarketPages()
	{
		string shown = Launch(false, "wait 1", "click OnRateUS", "click MoreGames");
		Assert.Contains("Open URL market://details?id=", shown);
		Assert.Contains("Open URL market://play.google.com/store/search?q=", shown);
	}

	[Fact]
	public void EachLanguageSetsItsFlagAndWordsAndTheNextLaunchKeepsThem()
	{
		string shown = Launch(false, "wait 1", "click OnSelect", "click OnBack", "click OnSelect", "click English", "click Japanese", "click Chinese",
			"click Spanish", "click Russian", "click Arabic", "click French", "click Portuguese");
		Assert.Contains("LanguagePanel shown\nButtonSound plays Click\nLanguagePanel hidden", shown);
		// The first EN comes from the menu showing the default flag at launch; OnSelect and OnBack
		// set no flag.
		Assert.Equal("EN EN JP CN SP RU AR FR PO", string.Join(" ", Regex.Matches(shown, "Flag sprite (..)").Select(m => m.Groups[1].Value)));
		// Eight words for nine language settings: the launch and the English click both give
		// "Exit", and the Text stub prints only when the label changes.
		Assert.Equal("Exit 終了 退出 Salir Выход خروج Quitter Sair", string.Join(" ", Regex.Matches(shown, "ExitText text: (.+)").Select(m => m.Groups[1].Value)));
		// The new launch reads the last code chosen, PO, from prefs.
		shown = Launch(false, "wait 1");
		Assert.Contains("Flag sprite PO", shown);
		Assert.Contains("NewGameText text: Novo jogo", shown);
	}

	[Fact]
	public void PauseLabelsFollowTheLanguageEvenWhilePaused()
	{
		Assert.Contains("ResumeText text: Reprendre", Launch(false, "wait 1", "click French", "click OnNewGame", "wait 0.1", "click OnPauseButton"));
		// Called straight on the manager while time is stopped; the label still changes on the
		// next frame, because Update keeps running with a zero time scale.
		LocalizationManager.instance.SetLang("JP");
		Assert.Contains("MenuText text: メニュー", Run("wait 0.1"));
	}

	[Fact]
	public void EveryButtonPlaysTheClick()
	{
		string shown = Launch(false, "wait 1", "click OnSelect", "click Arabic", "click OnBack", "click VRinfo", "click VRback", "click OnRateUS",
			"click MoreGames", "click OnNewGame", "click OnPauseButton", "click OnResumeButton", "click OnHomeButton", "click OnContinue", "click OnHomeButton", "click OnQuit");
		// Fourteen click commands above, each expected to play the sound exactly once.
		Assert.Equal(14, Count(shown, "ButtonSound plays Click"));
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndHomeStartItAgain()
	{
		string shown = InGame(false, "click OnPauseButton", "click OnResumeButton", "click OnPauseButton", "click OnRestartButton", "wait 0.1", "click OnPauseButton", "click OnHomeButton");
		Assert.Contains("PausePanel shown\nPlayerControls hidden\nTime scale 0\nAd: interstitial shown\nButtonSound plays Click\nPausePanel hidden\nPlayerControls shown\nTime scale 1", shown);
		Assert.Contains("Time scale 0\nScene Scene1 loaded\nTime scale 1", shown);
		Assert.Contains("Time scale 0\nAd: stopped\nTime scale 1\nButtonSound plays Click\nScene Scene0 loaded", shown);
	}

	[Fact]
	public void DeathShowsTheDiePanelAndWaitsForRestart()
	{
		string shown = InGame(false, "click EvilTrig", "click Die", "wait 3");
		Assert.Contains("RunNormal image hidden\nRunVRleft image hidden\nRunVRright image hidden\nTime scale 0\nPausePanel hidden\nPlayerControls hidden\nDiePanel shown\nAd: interstitial shown", shown);
		// The only Scene1 load is the one from New game, so a death outside VR does not restart by
		// itself within three seconds.
		Assert.Equal(1, Count(shown, "Scene Scene1 loaded"));
	}

	[Fact]
	public void RunWarningShowsAndEscapeHidesIt()
	{
		Assert.Contains("RunNormal image shown\nRunNormal image hidden\nRunVRleft image hidden\nRunVRright image hidden", InGame(false, "click EvilTrig", "click Escape"));
	}

	[Fact]
	public void CrouchLowersAndRestoresTheControllerHeight()
	{
		string shown = InGame(false, "press Croch", "release Croch", "click OnBendButtonDown", "click OnBendButtonUp");
		// Key and button each lower the height to 1.8 and restore it to 2.6.
		Assert.Contains("Player height 1.8\nPlayer height 2.6\nPlayer height 1.8\nPlayer height 2.6", shown);
	}

	[Fact]
	public void SavedPositionIsWhereContinueStarts()
	{
		Assert.Contains("Save plays SaveSound", InGame(false, "move 5 2 7", "press Save"));
		Launch(false, "wait 1", "click OnContinue", "wait 0.1");
		Assert.Equal(new Vector3(5, 2, 7), At("Player"));
	}

	[Fact]
	public void GhostPatrolsThenRunsAtThePlayerAndKills()
	{
		InGame(false);
		Vector3[] points = { At("Waypoint0"), At("Waypoint1"), At("Waypoint2") };
		string visits = "";
		// 1450 frames of 0.02 s give 29 seconds; a waypoint index is recorded when the ghost comes
		// within 0.6 of it and differs from the last one recorded, so "0120" is a full round back
		// to the start.
		for (int frame = 0; frame < 1450; frame++)
		{
			Run("wait 0.02");
			int near = System.Array.FindIndex(points, p => (At("Ghost") - p).magnitude < 0.6f);
			if (near >= 0 && !visits.EndsWith(near.ToString()))
				visits += near;
		}
		Assert.Equal("0120", visits);
		// Moving the player first, then touching the ghost's trigger, starts the chase, checked by
		// the faster speed of 4.
		Run("move 40 1 5", "enter Ghost", "wait 1");
		Assert.Equal(4, GameObject.Find("Ghost").GetComponent<NavMeshAgent>().speed);
		// Stops at the first frame where "Kill True" has been printed, or after 500 frames.
		for (int frame = 0; frame < 500 && !Run("wait 0.02").Contains("Kill True"); frame++)
		{
		}
		Assert.InRange((At("Ghost") - At("Player")).magnitude, 2.6f, 3.1f);
		// The die panel appears between 1.9 and 2.1 seconds after the kill.
		Assert.DoesNotContain("DiePanel shown", Run("wait 1.9"));
		Assert.Contains("DiePanel shown", Run("wait 0.2"));
	}

	[Fact]
	public void CreepingBodyShowsAndMovesUntilTheTriggerGoes()
	{
		Assert.Contains("EvilBody hidden", InGame(false, "enter Creeping"));
		Run("wait 2");
		// The body starts at z = 30 with its target at z = 10; it is near 24 after two seconds and
		// stops near 18 once the trigger object is destroyed.
		Assert.Equal(24, At("EvilBody").z, 0.1);
		Assert.Contains("Creeping destroyed", Run("wait 3"));
		Assert.Equal(18, At("EvilBody").z, 0.1);
	}

	[Fact]
	public void HumanoidFacesThePlayerAndAttacks()
	{
		InGame(false, "move 10 5 -20");
		// The player is 10 away along x and 5 higher; forward (1, 0, 0) shows that the turn leaves
		// out the height difference.
		Assert.Equal(new Vector3(1, 0, 0), GameObject.Find("Humanoid").transform.forward);
		string shown = Run("enter Humanoid", "wait 1.9");
		Assert.Contains("Humanoid animator Attack True\nHumanoid pushed (210, 0, 0)\nHumanoid plays Shout", shown);
		Assert.DoesNotContain("DiePanel shown", shown);
		Assert.Contains("DiePanel shown", Run("wait 0.2"));
	}

	[Fact]
	public void JumpScareShowsForTwoSecondsOnce()
	{
		string shown = InGame(false, "enter JumpScare", "wait 1.9");
		Assert.Contains("JumpScare plays Scare\nJumpScareUI shown", shown);
		Assert.DoesNotContain("JumpScare destroyed", shown);
		Assert.Contains("JumpScareUI hidden\nVRjumpScareUI hidden\nJumpScare destroyed", Run("wait 0.2"));
		// The trigger object is gone by now, so the second "enter" finds nothing and the scare
		// sound appears once in the whole launch.
		Assert.Equal(1, Count(Run("enter JumpScare"), "plays Scare"));
	}
}
