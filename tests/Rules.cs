/*
 * Plays launches of the example to check the game's limits: a trigger fires only for the player's
 * collider, New game ignores a saved position, a ghost that loses the player never kills, a bought
 * flag suppresses every ad line, and VR uses its own images and restarts by itself after death.
 */
using UnityEngine;
using Xunit;

public class Rules : Play {

	[Fact]
	public void OnlyThePlayerSetsOffATrigger()
	{
		// Each second word names a collider other than the player's.
		string shown = InGame(false, "enter Ghost Humanoid", "enter Creeping Ghost", "enter Humanoid Ghost", "enter JumpScare Ghost", "wait 3");
		foreach (string line in new[] { "Run True", "EvilBody shown", "Attack", "plays Scare", "DiePanel shown" })
			Assert.DoesNotContain(line, shown);
	}

	[Fact]
	public void NewGameStartsAtTheSpawnThoughAPositionWasSaved()
	{
		InGame(false, "move 5 2 7", "click SaveButton");
		InGame(false);
		Assert.Equal(new Vector3(0, 1, 0), At("Player"));
	}

	[Fact]
	public void GhostLeftBehindNeverKills()
	{
		Assert.DoesNotContain("Kill", InGame(false, "enter Ghost", "wait 1", "exit Ghost", "enter Ghost", "wait 10"));
	}

	[Fact]
	public void BoughtKeyStopsEveryAdCall()
	{
		PlayerPrefs.SetInt("Bought_", 1);
		Assert.DoesNotContain("Ad:", InGame(false, "click OnPauseButton", "click OnResumeButton", "click Die", "click OnHomeButton"));
	}

	[Fact]
	public void VRShowsItsImagesKeepsControlsHiddenAndRestartsAfterDeath()
	{
		string shown = InGame(true, "click EvilTrig", "enter JumpScare", "click OnPauseButton", "click OnResumeButton", "click Die", "wait 1.9");
		Assert.Contains("RunVRleft image shown\nRunVRright image shown", shown);
		Assert.DoesNotContain("RunNormal image shown", shown);
		Assert.Contains("VRjumpScareUI shown", shown);
		Assert.DoesNotContain("\nJumpScareUI shown", shown);
		Assert.Contains("PlayerControls shown\nPlayerControls hidden\nTime scale 1", shown);
		// One load only, the New game one, until 0.2 seconds later, when the VR death restarts
		// Scene1.
		Assert.Equal(1, Count(shown, "Scene1 loaded"));
		Assert.Contains("DiePanel shown\nScene Scene1 loaded\nTime scale 1", Run("wait 0.2"));
	}
}
