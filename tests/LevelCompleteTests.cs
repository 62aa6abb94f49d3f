/*
 * Checks the results scene: the saved ScoreValue and LevelEnd decide the shown score and title,
 * the buttons ask for their scenes, and level unlocking and the rate answer are kept in prefs.
 * Each Load builds the scene anew, while prefs set earlier in a test carry over.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelCompleteTests : GameTest
{
	[Fact]
	public void OpensWithScoreAndGameOverTitle()
	{
		PlayerPrefs.SetInt("ScoreValue", 120);
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		Host.Load("LevelComplete");
		Assert.Equal("120", Get<TextMesh>("Score").text);
		Assert.NotNull(Find("GameOver"));
		Assert.Null(Find("Complete"));
	}

	[Fact]
	public void HomeReplayAndNextLoadTheirScenes()
	{
		Host.Load("LevelComplete");
		Host.Tap("Home");
		Assert.NotNull(Find("Loading"));
		Assert.Null(Find("AllObjects"));
		Assert.Equal("MainMenu", SceneManager.pending);
		Host.Load("LevelComplete");
		Host.Tap("Replay");
		Assert.Equal("Gameplay", SceneManager.pending);
		Host.Load("LevelComplete");
		Host.Tap("Next");
		Assert.Equal("interstitial", AdNetwork.lastAd);
		Assert.Equal("Selection", SceneManager.pending);
	}

	[Fact]
	public void UnlocksNextLevelOnlyAfterHighestUnlockedIsWon()
	{
		// Unlock count 3: winning level 2 leaves it, winning level 3 raises it to 4, and a
		// GameOver on level 4 leaves 4.
		PlayerPrefs.SetInt("unlocking_no_pref", 3);
		PlayerPrefs.SetInt("Level", 2);
		Host.Load("LevelComplete");
		Assert.Equal(3, PlayerPrefs.GetInt("unlocking_no_pref"));
		PlayerPrefs.SetInt("Level", 3);
		Host.Load("LevelComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("unlocking_no_pref"));
		PlayerPrefs.SetInt("Level", 4);
		PlayerPrefs.SetString("LevelEnd", "GameOver");
		Host.Load("LevelComplete");
		Assert.Equal(4, PlayerPrefs.GetInt("unlocking_no_pref"));
	}

	[Fact]
	public void RateYesStoresRateAndNoHidesDialog()
	{
		Host.Load("LevelComplete");
		Host.Tap("No");
		Assert.Null(Find("RateDialog"));
		Host.Load("LevelComplete");
		Host.Tap("Yes");
		Assert.Equal(AdNetwork.rateUsLink(), Application.openedURL);
		Assert.Equal(1, PlayerPrefs.GetInt("rate"));
		Host.Load("LevelComplete");
		// With rate saved as 1, the dialog stays hidden on the next visit.
		Assert.Null(Find("RateDialog"));
	}

	[Fact]
	public void PopUpOpensOtherApp()
	{
		Host.Load("LevelComplete");
		Host.Tap("PopUp");
		Assert.Contains("com.example.otherapp", Application.openedURL);
	}
}
