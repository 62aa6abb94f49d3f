/*
 * Runs the main menu. Start wires the menu and exit-dialog buttons, queues animation chains on two
 * cheetah models, and asks AdNetwork to load a banner. Update watches the back key. Yes and No on
 * the exit dialog both turn the menu Buttons back on; Yes then quits, while No hides the dialog.
 * Play, more apps and feedback each play the click sound before they leave the scene or open an
 * external link.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
	
	public AudioClip clickSound;
	
	public GameObject playButton;
	
	public GameObject moreappsButton;
	
	public GameObject feedbackButton;
	
	public GameObject exitDialog;
	
	public GameObject exitDialogYesButton;
	public GameObject exitDialogNoButton;

	RaycastHit hit;
	Ray myRay ;

	public GameObject Cheeta;
	public GameObject Cheeta2;

	void Start ()
	{
		

		//managing buttons event listener
		playButton.GetComponent<Buttons> ().TouchDown_Click_Event += PlayButton_OnClickListener;
		
		feedbackButton.GetComponent<Buttons> ().TouchDown_Click_Event += FeedbackButton_OnClickListener;
		
		moreappsButton.GetComponent<Buttons> ().TouchDown_Click_Event += MoreButton_OnClickListener;
		
		
		exitDialogYesButton.GetComponent<Buttons> ().TouchDown_Click_Event += Exit_YesButton_OnClickListener;

		exitDialogNoButton.GetComponent<Buttons> ().TouchDown_Click_Event += Exit_NoButton_OnClickListener;

		// With CompleteOthers, each clip waits for the one before it, so this plays once as a
		// chain. The chain ends on "Fight Idle2", whose state is set to loop before it is queued.
		Cheeta.GetComponent<Animation> ().PlayQueued ("Attack",QueueMode.CompleteOthers);
		Cheeta.GetComponent<Animation> ().PlayQueued ("Fight Idle",QueueMode.CompleteOthers);

		Cheeta.GetComponent<Animation> ().PlayQueued ("Attack",QueueMode.CompleteOthers);
		Cheeta.GetComponent<Animation> ().PlayQueued ("Lie Down",QueueMode.CompleteOthers);

		Cheeta.GetComponent<Animation> ().PlayQueued ("Wake Up",QueueMode.CompleteOthers);
		Cheeta.GetComponent<Animation> ().PlayQueued ("Stand Up",QueueMode.CompleteOthers);

		Cheeta.GetComponent<Animation> ().PlayQueued ("Attack Left PAw",QueueMode.CompleteOthers);
		Cheeta.GetComponent<Animation>() ["Fight Idle2"].wrapMode = WrapMode.Loop;
		Cheeta.GetComponent<Animation> ().PlayQueued ("Fight Idle2",QueueMode.CompleteOthers);




		// PlayNow starts the first Eating clip at once. The rest queue behind it in the same way
		// as the first model's chain, which ends on a looping Fight Idle2.
		Cheeta2.GetComponent<Animation> ().PlayQueued ("Eating",QueueMode.PlayNow);
		Cheeta2.GetComponent<Animation> ().PlayQueued ("Eating",QueueMode.CompleteOthers);
		Cheeta2.GetComponent<Animation> ().PlayQueued ("Fight Idle",QueueMode.CompleteOthers);
		
		Cheeta2.GetComponent<Animation> ().PlayQueued ("Eating",QueueMode.CompleteOthers);
		Cheeta2.GetComponent<Animation>() ["Fight Idle2"].wrapMode = WrapMode.Loop;
		Cheeta2.GetComponent<Animation> ().PlayQueued ("Fight Idle2",QueueMode.CompleteOthers);
		AdNetwork.IronSource_Banner_Load ();

	}

	// The back key opens the exit dialog and turns the menu Buttons off until it is answered.
	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			exitDialog.SetActive (true);

			// GetKey stays true while the key is held, so these lines run on every frame of the
			// press. Repeating them changes nothing.
			feedbackButton.GetComponent<Buttons> ().enabled = false;

			moreappsButton.GetComponent<Buttons> ().enabled = false;

			playButton.GetComponent<Buttons> ().enabled = false;
		}
	}
	
	public void PlayButton_OnClickListener(GameObject sender) {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);

		// The interstitial is requested before the load, while this scene still exists.
		AdNetwork.Chartboost_Interstitial_Show ();
		Application.LoadLevel("Selection"); 
		
	}
	
	public void MoreButton_OnClickListener(GameObject sender) {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);

		Application.OpenURL (AdNetwork.moreAppsLink());
		
	}
	
	public void FeedbackButton_OnClickListener(GameObject sender) {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);

		SendFeedbackMail ();
		
	}
	
	
	public void Exit_YesButton_OnClickListener(GameObject sender)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);

		// The Buttons are turned back on even on Yes. Application.Quit does nothing in the editor,
		// so the menu stays usable there.
		feedbackButton.GetComponent<Buttons> ().enabled = true;

		moreappsButton.GetComponent<Buttons> ().enabled = true;

		playButton.GetComponent<Buttons> ().enabled = true;

	
		
		Application.Quit ();
	}

	
	public void Exit_NoButton_OnClickListener(GameObject sender)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);

		feedbackButton.GetComponent<Buttons> ().enabled = true;
		
		moreappsButton.GetComponent<Buttons> ().enabled = true;
		
		playButton.GetComponent<Buttons> ().enabled = true;

		exitDialog.SetActive(false);
		
	}

	public void SendFeedbackMail()
	{
		// Opens the mail client through a mailto link with a preset subject.
		Application.OpenURL("mailto:support@developer.example?subject=Feedback");
	}

	public void Privacy()
	{
		Application.OpenURL("http://developer.example/privacy.html");
	}

	
}
