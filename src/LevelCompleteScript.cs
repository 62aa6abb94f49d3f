/*
 * Drives the end-of-level screen. Start shows the saved score, advances the unlock counter, and
 * picks the completed or game-over text from the "LevelEnd" pref; each button handler then plays a
 * click sound and leaves the scene or opens a link. The unlock counter and "Level" are the same
 * prefs that MissionSelection reads and writes, so both scripts must use the same keys. The rate
 * dialog stays hidden once "rate" is 1, which only the Yes handler sets.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCompleteScript : MonoBehaviour {

	public AudioClip clickSound;

	public GameObject homeButton;
	
	public GameObject RefreshButton;
	
	public GameObject NextButton;

	public GameObject RateDialog;
	public GameObject RateDialogYesButton;
	public GameObject RateDialogNoButton;
	
	public TextMesh score;

	public GameObject loading;
	
	public GameObject AllObjects;

	public GameObject Complete_Text;

	public  GameObject OverText;
	
	
	// Use this for initialization
	void Awake () {
		
	}
	
	// Use this for initialization
	void Start () {
		//managing buttons event listener
		homeButton.GetComponent<Buttons> ().TouchDown_Click_Event += homeButton_OnClickListener;
		
		RefreshButton.GetComponent<Buttons> ().TouchDown_Click_Event += RefreshButton_OnClickListener;
		
		NextButton.GetComponent<Buttons> ().TouchDown_Click_Event += NextButton_OnClickListener;

		RateDialogYesButton.GetComponent<Buttons> ().TouchDown_Click_Event += RateDialogYesButton_YesButton_OnClickListener;

		RateDialogNoButton.GetComponent<Buttons> ().TouchDown_Click_Event += RateDialogNoButton_NoButton_OnClickListener;
		

		// Shows whatever "ScoreValue" holds, or 0 if it was never set.
		score.text = PlayerPrefs.GetInt ("ScoreValue").ToString ();

		
		// Unlocks the next level only when the level just played is the highest one unlocked and was
		// not lost. For example, with 3 unlocked, finishing level 3 gives 4, while replaying level 2
		// or losing level 3 leaves 3.
		if( PlayerPrefs.GetInt("unlocking_no_pref") ==PlayerPrefs.GetInt (  "Level") && !PlayerPrefs.GetString ("LevelEnd").Equals ("GameOver") ){
			// The new count is set but not saved here. It reaches disk at a later PlayerPrefs.Save
			// or a normal quit.
			PlayerPrefs.SetInt("unlocking_no_pref",PlayerPrefs.GetInt("unlocking_no_pref") + 1);
			
		}
		if (PlayerPrefs.GetInt ("rate") == 1) {
			RateDialog.SetActive(false);
		}
		else {
			RateDialog.SetActive(true);
		}

		if (PlayerPrefs.GetString ("LevelEnd").Equals ("GameOver")) {

			Complete_Text.SetActive(false);
			OverText.SetActive(true);
		}else{
			Complete_Text.SetActive(true);
			OverText.SetActive(false);
		}
			

	}
	
	
	public void homeButton_OnClickListener(GameObject sender) {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
		
		// Showing the loading image and hiding everything else before the load keeps the loading
		// image on screen while the next scene loads.
		loading.SetActive (true);
		
		AllObjects.SetActive (false);
		
		Application.LoadLevel("MainMenu");
		
	}
	
	public void RefreshButton_OnClickListener(GameObject sender) {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
		
		loading.SetActive (true);
		
		AllObjects.SetActive (false);
		
		Application.LoadLevel("Gameplay");
	}
	
	public void NextButton_OnClickListener(GameObject sender) {
		
		
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
		
		AllObjects.SetActive (false);

		// Unlike Home and Refresh, this handler shows no loading image.
		AdNetwork.Chartboost_Interstitial_Show ();
		
		Application.LoadLevel("Selection");
		
	}

	
	public void RateDialogYesButton_YesButton_OnClickListener(GameObject sender)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
		
		Application.OpenURL (AdNetwork.rateUsLink ());
		
		// Saving at once keeps the dialog hidden on later level ends, even if the app is closed
		// while the rating page is open.
		PlayerPrefs.SetInt ("rate", 1);
		PlayerPrefs.Save ();
	}

	public void RateDialogNoButton_NoButton_OnClickListener(GameObject sender)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
		// No leaves "rate" unset, so the dialog appears again on the next level end.
		RateDialog.SetActive (false);
	}
	
	
	public void PopUpButton(){
		
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.otherapp"); 
		
		
	}
}
