/*
 * Checks level selection: a first visit saves one unlocked level, an unlocked level's button saves
 * Level and loads Gameplay, a locked one does nothing, and Back or Escape asks for MainMenu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MissionSelectionTests : GameTest
{
	[Fact]
	public void FirstVisitUnlocksLevelOneOnly()
	{
		Host.Load("Selection");
		Assert.Equal(1, PlayerPrefs.GetInt("unlocking_no_pref"));
		Assert.Null(Find("Lock1"));
		Assert.NotNull(Find("Lock2"));
	}

	[Fact]
	public void TappingUnlockedLevelStartsIt()
	{
		PlayerPrefs.SetInt("unlocking_no_pref", 2);
		Host.Load("Selection");
		Host.Tap("Level2");
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.NotNull(Find("Loading"));
		// The load happens on this frame, after the tap asked for it.
		Engine.Frame();
		Assert.Equal("Gameplay", Application.loadedLevelName);
	}

	[Fact]
	public void TappingLockedLevelDoesNothing()
	{
		Host.Load("Selection");
		Host.Tap("Level2");
		Assert.Equal(0, PlayerPrefs.GetInt("Level"));
		Assert.Null(SceneManager.pending);
	}

	[Fact]
	public void BackButtonAndEscapeGoToMainMenu()
	{
		Host.Load("Selection");
		Host.Tap("Back");
		Assert.Equal("MainMenu", SceneManager.pending);
		Host.Load("Selection");
		Input.key = KeyCode.Escape;
		Engine.Frame();
		Assert.Equal("MainMenu", SceneManager.pending);
	}
}
