/*
 * Drives the game through Program.Step and Status as Main does, capturing console output and
 * checking the printed lines. The constructor resets the static Globals and the ad stub's fields,
 * then builds a scene and runs one frame, so each test starts alike. A later NewScene keeps
 * Globals, which is how carried-over energy is tested. Play clears the captured text first, so
 * each call returns only its own lines.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One class: the scripts share static state, and xunit runs one class's tests one at a time.
public class GameTests
{
	readonly StringWriter log = new();

	public GameTests()
	{
		// Redirects all Console output, including status lines and any text the scripts write.
		Console.SetOut(log);
		Globals.PlayerEnergy = 500;
		Globals.CarEnergy = 200;
		Globals.InCar = Globals.MissionFailed = Globals.AdWatched = 0;
		Advertisement.isSupported = true;
		Advertisement.isInitialized = false;
		Advertisement.result = ShowResult.Finished;
		NewScene();
	}

	static void NewScene()
	{
		Program.Build();
		Engine.Frame();
	}

	// Each line through Program.Step, then its status line, as Main prints them.
	string Play(params string[] lines)
	{
		log.GetStringBuilder().Clear();
		foreach (var line in lines) {
			Program.Step(line);
			Console.WriteLine(Program.Status());
		}
		return log.ToString();
	}

	/// <summary>
	/// Escaping makes the parentheses in "DeadHero(Clone)" match literally.
	/// </summary>
	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	[Fact]
	public void LoadingScreenWaitsForNineTenthsThenStartsLevelOnTap()
	{
		// Three frames after the constructor's do not yet show the prompt, and the early tap loads
		// nothing. The next frame shows the prompt, and only then does a tap load Training1.
		var o = Play("tap", "", "");
		Assert.DoesNotContain("Tap to start", o);
		Assert.DoesNotContain("level Training1", o);
		Assert.Contains("Tap to start", Play(""));
		Assert.StartsWith("Loaded level Training1", Play("tap"));
	}

	[Fact]
	public void PlayerDamageReachesGlobalsSliderAndNextScene()
	{
		// 500 − 120 = 380 in both Globals and the slider. After NewScene the 380 carries over, and
		// 380 − 20 = 360.
		Assert.Contains("player 380 (380)", Play("hit player 120"));
		NewScene();
		Assert.Contains("player 360 (360)", Play("hit player 20"));
	}

	[Fact]
	public void PlayerDiesOnceAndFailsMission()
	{
		// The second hit lands after death and must not spawn a second body.
		var o = Play("hit player 500", "hit player 5");
		Assert.Equal(1, Count(o, "Instantiate DeadHero(Clone)"));
		Assert.Contains("Destroy Player", o);
		Assert.Contains("failed 1", o);
		Play("restart");
		NewScene();
		// After restart, energy is back to 500, and 500 − 20 = 480.
		Assert.Contains("player 480 (480)", Play("hit player 20"));
	}

	[Fact]
	public void CarDeathFailsMissionOnlyWithPlayerInCar()
	{
		Assert.Contains("car 150 (150)", Play("hit car 50"));
		// 200 − 50 = 150, then 150 more wrecks the car, but the mission only fails once "incar" is
		// set.
		var o = Play("hit car 150");
		Assert.Contains("Instantiate WreckedCar(Clone)", o);
		Assert.Contains("failed 0", o);
		Play("restart");
		NewScene();
		Assert.Contains("car 180 (180)", Play("hit car 20"));
		Assert.Contains("failed 1", Play("incar", "hit car 180"));
	}

	[Fact]
	public void RestartReloadsLoadedLevel()
	{
		Application.loadedLevel = 3;
		Assert.Contains("Loaded level 3", Play("restart"));
		Assert.Null(GameObject.FindGameObjectWithTag("Slider"));
	}

	[Fact]
	public void ShareStartsOneIntentPerShare()
	{
		var o = Play("share", "");
		Assert.Equal(1, Count(o, "startActivity"));
		Assert.Contains("setAction(android.content.Intent.ACTION_SEND)", o);
		Assert.Contains("Check this game out", o);
		Assert.Contains("setType(text/plain)", o);
		Program.share.ShareButton();
		Program.share.ShareButton();
		// Two calls in the same frame still start one intent.
		Assert.Equal(1, Count(Play("", ""), "startActivity"));
		// (500,500) lies outside the 100×50 inset, so nothing starts. (10,10) lies inside it.
		Assert.Equal(0, Count(Play("touch 500 500", "", ""), "startActivity"));
		Assert.Equal(1, Count(Play("touch 10 10", "", ""), "startActivity"));
		Assert.True(Program.share.GetComponent<GUITexture>().enabled);
	}

	[Theory]
	[InlineData(ShowResult.Finished, 1, false)]
	[InlineData(ShowResult.Failed, 2, true)]
	[InlineData(ShowResult.Skipped, 3, true)]
	public void RewardedVideoRecordsResultAndClosesContinue(ShowResult result, int code, bool othersOpen)
	{
		Assert.Contains("continue True | ad 0", Play(""));
		Advertisement.result = result;
		// Continue closes for every result. The codes are Finished 1, Failed 2, Skipped 3, and
		// only Finished also closes Facebook and Tags.
		Assert.Contains($"continue False | ad {code}", Play("ad"));
		Assert.Equal(othersOpen, Program.fullAd.FaceBookButtonADS.GetComponent<Button>().interactable);
		Assert.Equal(othersOpen, Program.fullAd.TagsButtonADS.GetComponent<Button>().interactable);
	}

	[Fact]
	public void AdsStayOffWherePlatformIsNotSupported()
	{
		Advertisement.isSupported = false;
		Advertisement.isInitialized = false;
		log.GetStringBuilder().Clear();
		NewScene();
		Assert.Contains("Platform not supported", log.ToString());
		Assert.False(Advertisement.isInitialized);
		Assert.Contains("continue False | ad 0", Play("ad"));
	}

	[Fact]
	public void SpineYawFollowsThisFramesMouseOnTopOfBody()
	{
		Program.player.transform.rotation = Quaternion.Euler(0, 90, 0);
		// A body yaw of 90 plus this frame's mouse 30 gives 120. A frame with no mouse input
		// leaves the spine at the body's rotation.
		Assert.EndsWith("spine " + Quaternion.Euler(0, 120, 0), Play("mouse 30").TrimEnd());
		Assert.EndsWith("spine " + Program.player.transform.rotation, Play("").TrimEnd());
	}
}
