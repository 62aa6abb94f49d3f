/*
 * Drives the Gameplay scene through Host: each test sets prefs, loads the scene, taps objects by
 * name and checks what Find and GetComponent return afterwards. A First pref of 1 makes the
 * objective's OK hand control over in the same frame; without it the OK tap saves First=1 to the
 * prefs file, plays the Intro camera animation and hands over after about ten seconds. Find gives
 * null for any object that is hidden or under a hidden parent, so Assert.Null(Find(...)) checks
 * that something was hidden. Each reload rebuilds the scene from scratch.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameControllerTests : GameTest
{
	[Fact]
	public void SkinFollowsSelectedCarsAndUnknownKeepsMaterial()
	{
		PlayerPrefs.SetString("SelectedCArs", "cheetah_brown");
		Host.Load("Gameplay");
		Assert.Equal("brown", Get<Renderer>("CheetahBody").material.name);
		// The reload builds a new body with the spotted material, so a skin the controller does
		// not know leaves it unchanged.
		PlayerPrefs.SetString("SelectedCArs", "cheetah_pink");
		Host.Load("Gameplay");
		Assert.Equal("spotted", Get<Renderer>("CheetahBody").material.name);
	}

	[Fact]
	public void ObjectiveOkAfterFirstPlayHandsOverAtOnce()
	{
		PlayerPrefs.SetInt("First", 1);
		Host.Load("Gameplay");
		var firstCam = Get<Camera>("FirstCam");
		Host.Tap("OK");
		Assert.True(Find("Timer") && Find("Timer2") && Find("MapCam"));
		Assert.Null(Find("Objective"));
		Assert.Equal("cheetah", firstCam.GetComponent<AudioSource>().played.name);
		Assert.True(Get<PlayerScript>("Player").enabled);
		Assert.True(Get<Renderer>("Joystick1").enabled && Get<Renderer>("Joystick2").enabled);
		Assert.True(Get<Path_>("Stag").enabled);
		Assert.True(Get<Camera>("MainCam").enabled);
		Assert.False(firstCam.enabled);
		Assert.True(Find("Pause") && Find("Attack") && Find("Roar"));
	}

	[Fact]
	public void ObjectiveOkOnFirstPlayRunsIntroForTenSeconds()
	{
		Host.Load("Gameplay");
		Host.Tap("OK");
		Assert.Contains("First=1", System.IO.File.ReadAllLines(PlayerPrefs.file));
		Assert.Equal("Intro", Get<Animation>("FirstCam").playing);
		// 540 frames after the tap the player is still off; 60 more, about ten seconds in all,
		// turn it on.
		Host.Wait(9);
		Assert.False(Get<PlayerScript>("Player").enabled);
		Host.Wait(1);
		Assert.True(Get<PlayerScript>("Player").enabled);
		Assert.NotNull(Find("Pause"));
	}

	[Fact]
	public void PauseAndResume()
	{
		PlayerPrefs.SetInt("First", 1);
		Host.Load("Gameplay");
		Host.Tap("OK");
		Host.Tap("Pause");
		Assert.False(Get<PlayerScript>("Player").enabled);
		Assert.NotNull(Find("PauseDialog"));
		Assert.False(Find("Timer") || Find("Timer2") || Find("MapCam"));
		Assert.Equal("pause ad", AdNetwork.lastAd);
		Host.Tap("Resume");
		Assert.True(Get<PlayerScript>("Player").enabled);
		Assert.Null(Find("PauseDialog"));
		Assert.True(Find("Timer") && Find("Timer2") && Find("MapCam"));
	}

	[Fact]
	public void RestartAndHomeLoadTheirScenes()
	{
		PlayerPrefs.SetInt("First", 1);
		Host.Load("Gameplay");
		Host.Tap("OK");
		Host.Tap("Pause");
		Host.Tap("Restart");
		// Compared in lower case; Engine.Scenes matches scene names ignoring case.
		Assert.Equal("gameplay", SceneManager.pending.ToLower());
		Host.Load("Gameplay");
		Host.Tap("OK");
		Host.Tap("Pause");
		Host.Tap("Home");
		Assert.Equal("MainMenu", SceneManager.pending);
	}

	[Fact]
	public void AttackAndRoarPlayTheirAnimations()
	{
		PlayerPrefs.SetInt("First", 1);
		Host.Load("Gameplay");
		Host.Tap("OK");
		var cheetah = Get<Animation>("Cheetah");
		Host.Tap("Attack");
		Assert.Equal("Attack Left PAw", cheetah.playing);
		Host.Tap("Roar");
		Assert.Equal("Jump", cheetah.playing);
		Assert.Equal(.5f, cheetah["Jump"].speed);
	}

	[Fact]
	public void HealthBarShrinksEachFrameDownToZero()
	{
		Host.Load("Gameplay");
		Assert.Equal(.9f, Find("HealthBar").transform.localScale.x, 3);
		Host.Wait(.5f);
		// Wait(.5) is 30 frames; the exact 0 shows the bar stops at zero instead of going
		// negative.
		Assert.Equal(0f, Find("HealthBar").transform.localScale.x);
	}
}
