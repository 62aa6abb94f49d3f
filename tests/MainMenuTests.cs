/*
 * Checks the main menu scene built by Host: the banner and animal animations started on load, what
 * each button asks of the ad stub, the URL recorder and the scene manager, the back key's exit
 * dialog and the purchase results. Taps go through the raycast in Buttons.Update, so a hidden
 * object or a disabled button gets no event.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void TapOverButtonsRaisesItsEventUnlessDisabled()
	{
		Host.Load("MainMenu");
		var button = Get<Buttons>("MoreApps");
		GameObject sender = null;
		button.TouchDown_Click_Event += s => sender = s;
		Host.Tap("MoreApps");
		Assert.Same(button.gameObject, sender);
		sender = null;
		// A disabled behaviour gets no Update from Engine.Frame, so the raycast never runs.
		button.enabled = false;
		Host.Tap("MoreApps");
		Assert.Null(sender);
	}

	[Fact]
	public void OpensWithBannerAndAnimalSequences()
	{
		Host.Load("MainMenu");
		Assert.Equal("banner", AdNetwork.lastAd);
		var cheeta = Get<Animation>("Cheeta");
		// The stub's queue never advances, so the whole sequence stays listed after the first
		// clip.
		Assert.Equal(new[] { "Attack", "Fight Idle", "Attack", "Lie Down", "Wake Up", "Stand Up", "Attack Left PAw", "Fight Idle2" },
			new[] { cheeta.playing }.Concat(cheeta.queue));
		Assert.Equal(WrapMode.Loop, cheeta["Fight Idle2"].wrapMode);
		Assert.Equal("Eating", Get<Animation>("Cheeta2").playing);
	}

	[Fact]
	public void PlayAsksInterstitialAndOpensLevelSelect()
	{
		Host.Load("MainMenu");
		Host.Tap("Play");
		Assert.Equal("click", Get<AudioSource>("MainMenu").played.name);
		Assert.Equal("interstitial", AdNetwork.lastAd);
		// The load asked for by Play happens only on the next frame, which sets loadedLevelName.
		Engine.Frame();
		Assert.Equal("Selection", Application.loadedLevelName);
		Assert.NotNull(Get<MissionSelection>("Selection"));
	}

	[Fact]
	public void LinksOpenTheirPages()
	{
		Host.Load("MainMenu");
		Host.Tap("MoreApps");
		Assert.Equal(AdNetwork.moreAppsLink(), Application.openedURL);
		Host.Tap("Privacy");
		Assert.Equal("http://developer.example/privacy.html", Application.openedURL);
		Host.Tap("Feedback");
		Assert.StartsWith("mailto:", Application.openedURL);
	}

	[Fact]
	public void BackKeyOpensExitDialogUntilNoClosesItAndYesQuits()
	{
		Host.Load("MainMenu");
		Input.key = KeyCode.Escape;
		Engine.Frame();
		Assert.True(Find("ExitDialog").activeSelf);
		// With the exit dialog open, the menu ignores other buttons.
		Host.Tap("MoreApps");
		Assert.Null(Application.openedURL);
		Host.Tap("No");
		Assert.Null(Find("ExitDialog"));
		Host.Tap("MoreApps");
		Assert.NotNull(Application.openedURL);
		Input.key = KeyCode.Escape;
		Engine.Frame();
		Host.Tap("Yes");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void PurchaseButtonShowsDialogueAndPlaysItsAnimation()
	{
		Host.Load("MainMenu");
		Host.Tap("Purchase");
		Assert.True(Find("PurchaseDialogue").activeSelf);
		Assert.Equal("Open", Get<Animation>("PurchasePanel").playing);
	}

	[Fact]
	public void FulfillRemoveAdsStoresItAndHidesBanner()
	{
		Host.Load("MainMenu");
		var purchase = Get<PurchaseResults>("MainMenu");
		// An unknown id and a null product change nothing; only the remove-ads id saves
		// removeAds=1 to the file and hides the banner.
		purchase.Fulfill(new Product("com.example.unknown"));
		purchase.Fulfill(null);
		Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
		Assert.True(AdNetwork.bannerShown);
		purchase.Fulfill(new Product("com.angry.cheetah.wild.sim.removeads"));
		Assert.Contains("removeAds=1", System.IO.File.ReadAllLines(PlayerPrefs.file));
		Assert.False(AdNetwork.bannerShown);
	}
}
