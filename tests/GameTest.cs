using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from cleared prefs and a fresh record of what the game asked for.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Register();
		PlayerPrefs.DeleteAll();
		SceneManager.pending = Application.openedURL = AdNetwork.lastAd = null;
		Application.quitAsked = false;
	}

	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
}
