// The start: plays the engine's part. It builds each scene the scripts load, sets their public fields as the
// editor would, and turns each line of standard input into a tap, the back key or a wait.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>
	/// Next free x position for Make; it only grows, across every scene built in one run, so no two
	/// objects made here share a spot.
	/// </summary>
	static float x;

	public static void Main(string[] args)
	{
		// Scenes must be registered before the first load, since Engine.Load looks builders up by
		// name and only logs a name it lacks.
		Register();
		Load(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		// Stops at end of input or once Application.Quit has set quitAsked, as the exit dialog's
		// Yes does.
		while (!Application.quitAsked && (line = Console.ReadLine()) != null) {
			line = line.Trim();
			// A tap on the previous line may have asked for a scene; this frame builds it first,
			// so the command below acts on the new scene's objects rather than the old ones.
			if (SceneManager.pending != null) Engine.Frame();
			if (line == "Escape") { Input.key = KeyCode.Escape; Engine.Frame(); }
			else if (line.StartsWith("wait ")) Wait(float.Parse(line.Substring(5)));
			else if (!Tap(line)) Console.WriteLine("nothing named " + line + " is on screen");
		}
		PlayerPrefs.Save();
	}

	public static void Register()
	{
		Engine.Scenes["MainMenu"] = MainMenuScene;
		Engine.Scenes["Selection"] = SelectionScene;
		Engine.Scenes["Gameplay"] = GameplayScene;
		Engine.Scenes["LevelComplete"] = LevelCompleteScene;
	}

	/// <summary>
	/// LoadScene only marks the scene pending; the frame builds it and runs the first Awake, Start
	/// and Update of its enabled scripts.
	/// </summary>
	public static void Load(string scene) { SceneManager.LoadScene(scene); Engine.Frame(); }

	// One frame with the mouse down and up over the named active object.
	public static bool Tap(string name)
	{
		// Only active objects under active parents are found; where two share a name, the one made
		// first wins, as GameObject.All keeps creation order.
		var g = GameObject.Find(name);
		if (!g) return false;
		// The stub camera maps screen x and y straight to world x and y, so the ray starts on this
		// object and the 2-unit spacing keeps its neighbours out.
		Input.mousePosition = g.transform.position;
		// Down and up in the same frame, so handlers of either edge fire; Frame clears both
		// afterwards.
		Input.mouseDown = Input.mouseUp = true;
		Engine.Frame();
		// True means only that the object was found; one with no collider or no listener reacts to
		// nothing.
		return true;
	}

	/// <summary>
	/// Counts frames up to seconds*60 at 60 a second: Wait(.5) runs 30 frames, Wait(9) runs 540,
	/// Wait(1.01) runs 61.
	/// </summary>
	public static void Wait(float seconds) { for (int i = 0; i < seconds * 60; i++) Engine.Frame(); }

	// A named object, placed apart from the others so a tap finds only it.
	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		// Each object sits 2 units right of the one before; a default collider reaches 0.5 either
		// side, so a point on one object misses its neighbours.
		g.transform.position = new Vector3(x += 2, 0, 0);
		// A child of an inactive parent stays unfindable and untappable until the parent is shown.
		if (parent) g.transform.SetParent(parent.transform);
		g.SetActive(active);
		return g;
	}

	static GameObject Button(string name, GameObject parent = null, bool active = true)
	{
		var g = Make(name, parent, active);
		// The raycast in Buttons.Update hits this collider; without it the button never raises its
		// event.
		g.AddComponent<Collider>();
		g.AddComponent<Buttons>();
		return g;
	}

	// A button of the engine's own UI that calls a method set in the editor.
	static void Wire(string name, Action method) { Button(name).GetComponent<Buttons>().TouchDown_Click_Event += sender => method(); }

	static Camera Cam(string name, bool on)
	{
		var g = Make(name);
		// Camera.main takes the first active, enabled camera with this tag, so in Gameplay taps
		// aim through FirstCam until MainCam is enabled.
		g.tag = "MainCamera";
		g.AddComponent<AudioSource>();
		var c = g.AddComponent<Camera>();
		c.enabled = on;
		return c;
	}

	static T Script<T>(string name) where T : MonoBehaviour, new() { var g = Make(name); g.AddComponent<AudioSource>(); return g.AddComponent<T>(); }

	static GameObject Animated(string name, GameObject parent = null) { var g = Make(name, parent); g.AddComponent<Animation>(); return g; }

	static Renderer Shown(string name, bool on) { var r = Make(name).AddComponent<Renderer>(); r.enabled = on; return r; }

	static void MainMenuScene()
	{
		Cam("Camera", true);
		var m = Script<MainMenu>("MainMenu");
		m.clickSound = new AudioClip { name = "click" };
		m.playButton = Button("Play");
		m.moreappsButton = Button("MoreApps");
		m.feedbackButton = Button("Feedback");
		// Hidden at start, so Yes and No below cannot be tapped until the menu shows the dialog.
		m.exitDialog = Make("ExitDialog", null, false);
		m.exitDialogYesButton = Button("Yes", m.exitDialog);
		m.exitDialogNoButton = Button("No", m.exitDialog);
		m.Cheeta = Animated("Cheeta");
		m.Cheeta2 = Animated("Cheeta2");
		Wire("Privacy", m.Privacy);
		var p = m.gameObject.AddComponent<PurchaseResults>();
		p.Purhase_Dialogue = Make("PurchaseDialogue", null, false);
		p.Success_Dialogue = Make("SuccessDialogue", null, false);
		var panel = Animated("PurchasePanel", p.Purhase_Dialogue);
		panel.GetComponent<Animation>().clip = "Open";
		p.Purchase_Dialogue_Anim = panel.AddComponent<RectTransform>();
		Wire("Purchase", p.Play_Purchase_Dialogue_Anim);
	}

	static void SelectionScene()
	{
		Cam("Camera", true);
		var s = Script<MissionSelection>("Selection");
		s.clickSound = new AudioClip { name = "click" };
		s.loadingImage = Make("Loading", null, false);
		s.BackButton = Button("Back");
		// One array serves both fields, so each level button is also its own level image.
		s.Buttons = s.LevelImages = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			s.Buttons[i] = Button("Level" + (i + 1));
			Make("Lock" + (i + 1), s.Buttons[i]);
		}
	}

	static void GameplayScene()
	{
		var g = Script<GameControllerScript>("GameController");
		// MainCam starts disabled and FirstCam enabled; the tests expect the objective's OK to
		// swap them.
		g.MAinCam = Cam("MainCam", false);
		g.FirstCam = Cam("FirstCam", true);
		g.FirstCam.gameObject.AddComponent<Animation>().clip = "Intro";
		g.PAuseBtn = Button("Pause", null, false);
		g.AttackButton = Button("Attack", null, false);
		g.RoarBtn = Button("Roar", null, false);
		g.PauseDialog = Make("PauseDialog", null, false);
		g.RestartBtn = Button("Restart", g.PauseDialog);
		g.ResumeBtn = Button("Resume", g.PauseDialog);
		g.HomeBtn = Button("Home", g.PauseDialog);
		g.Player = Make("Player");
		// Disabled behaviours get no Awake, Start or Update from the stub's frames until enabled.
		g.Player.AddComponent<PlayerScript>().enabled = false;
		g.PlayerAnimal = Animated("Cheetah");
		g.cheetahMats = new[] { new Material { name = "white" }, new Material { name = "yellow" }, new Material { name = "brown" } };
		g.CheetahBody = Shown("CheetahBody", true).gameObject;
		g.CheetahBody.GetComponent<Renderer>().material = new Material { name = "spotted" };
		g.HudCam_Joystick1 = Shown("Joystick1", false).gameObject;
		g.HudCam_Joystick2 = Shown("Joystick2", false).gameObject;
		g.FirstStag = Make("Stag");
		g.FirstStag.AddComponent<Path_>().enabled = false;
		g.Objective_Dialog = Make("Objective");
		g.Objective_Dialog_okBtn = Button("OK", g.Objective_Dialog);
		g.CheetaSound = new AudioClip { name = "cheetah" };
		g.Timer_ = Make("Timer", null, false);
		g.Timer2_ = Make("Timer2", null, false);
		g.MApCam = Make("MapCam", null, false);
		Script<HealthBarManager>("HealthBarManager").HealthBar = Make("HealthBar");
	}

	static void LevelCompleteScene()
	{
		Cam("Camera", true);
		var l = Script<LevelCompleteScript>("Results");
		l.clickSound = new AudioClip { name = "click" };
		l.AllObjects = Make("AllObjects");
		l.homeButton = Button("Home", l.AllObjects);
		l.RefreshButton = Button("Replay", l.AllObjects);
		l.NextButton = Button("Next", l.AllObjects);
		l.RateDialog = Make("RateDialog", l.AllObjects, false);
		l.RateDialogYesButton = Button("Yes", l.RateDialog);
		l.RateDialogNoButton = Button("No", l.RateDialog);
		l.score = Make("Score", l.AllObjects).AddComponent<TextMesh>();
		l.loading = Make("Loading", null, false);
		l.Complete_Text = Make("Complete", l.AllObjects);
		l.OverText = Make("GameOver", l.AllObjects);
		Wire("PopUp", l.PopUpButton);
	}
}
