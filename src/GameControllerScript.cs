/*
 * Runs the gameplay scene's controls. Awake picks the cheetah material from a saved choice, and
 * Start wires each on-screen button's TouchDown_Click_Event to a handler; the handlers pause,
 * resume, reload scenes or play animations. Play begins only after the objective dialog's OK is
 * pressed. The first time ever, tracked by the "First" pref, the intro camera animation runs and
 * the same enabling steps follow after a 10 second wait; otherwise they run at once. Pause and
 * resume toggle the same objects, so anything hidden on pause must be restored on resume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameControllerScript : MonoBehaviour
{

	public GameObject PAuseBtn;
	public GameObject RestartBtn;
	public GameObject ResumeBtn;
	public GameObject HomeBtn;
	public GameObject PauseDialog;
	public GameObject Player;
	public GameObject PlayerAnimal;
	public GameObject HudCam_Joystick1;
	public GameObject HudCam_Joystick2;
	
	
	public GameObject FirstStag;
	public Camera MAinCam;
	public  Camera FirstCam;


	public GameObject Objective_Dialog;
	public GameObject Objective_Dialog_okBtn;
	public AudioClip CheetaSound;

	public GameObject AttackButton;
	public GameObject RoarBtn;

	public GameObject CheetahBody;


	public Material[]  cheetahMats;

	public GameObject Timer_;

	public GameObject Timer2_;

	public GameObject MApCam;
	void Awake(){	
		
		// Keys other than the three listed leave the renderer's current material. The cases map to
		// cheetahMats indices 0 to 2, so the array needs at least three entries.
		switch (PlayerPrefs.GetString ("SelectedCArs")) {
		case "cheetah_white":
			CheetahBody.GetComponent<Renderer> ().material = cheetahMats [0];
			break;

		
		case "cheetah_yellow":
			CheetahBody.GetComponent<Renderer> ().material = cheetahMats [1];
			break;
		case "cheetah_brown":
			CheetahBody.GetComponent<Renderer> ().material = cheetahMats [2];
			break;
		
		
	}
		

	}
	
	void Start () {
		
		PAuseBtn.GetComponent<Buttons> ().TouchDown_Click_Event += PauseBtnOnClickListener;
		
		RestartBtn.GetComponent<Buttons> ().TouchDown_Click_Event += RestartBtnOnClickListener;
		
		ResumeBtn.GetComponent<Buttons> ().TouchDown_Click_Event += ResumeBtnOnClickListener;
		
		HomeBtn.GetComponent<Buttons> ().TouchDown_Click_Event += HomeBtnOnClickListener;


		AttackButton.GetComponent<Buttons> ().TouchDown_Click_Event += AttackButtonOnClickListener;


		RoarBtn.GetComponent<Buttons> ().TouchDown_Click_Event += RoarBtnOnClickListener;
		

		Objective_Dialog_okBtn.GetComponent<Buttons> ().TouchDown_Click_Event += Objective_Dialog_okBtn_ClickListener;
	}

	/// <summary>
	/// Repeats the else branch of the OK handler, delayed so the intro camera animation can play
	/// first. Like any coroutine, it stops if this object is deactivated or destroyed before the 10
	/// seconds pass.
	/// </summary>
	IEnumerator FirstCamAnimation()
	{

	
		yield return new WaitForSeconds(10);
		Camera.main.GetComponent<AudioSource>().PlayOneShot(CheetaSound);
		
		Player.GetComponent<PlayerScript>().enabled = true;
		
		
		
		HudCam_Joystick1.GetComponent<Renderer> ().enabled = true ;
		HudCam_Joystick2.GetComponent<Renderer> ().enabled = true ;
		
		
		
		FirstStag.GetComponent<Path_>().enabled = true;
		
		// The intro camera is switched off only here, so it stays in view for the whole wait.
		FirstCam.enabled = false;
		
		MAinCam.enabled = true;
		
		
		PAuseBtn.SetActive(true);
		
		AttackButton.SetActive(true);
		RoarBtn.SetActive(true);
	}
	
	public void PauseBtnOnClickListener(GameObject sender) {
		
		// Time.timeScale is not touched, so only what is switched off here stops; animations and
		// coroutines keep running.
		Player.GetComponent<PlayerScript>().enabled = false;
		
		PauseDialog.SetActive(true);

		Timer_.SetActive (false);

		Timer2_.SetActive (false);

		MApCam.SetActive (false);

		//manage ad
		AdNetwork.Game_Over_Pause_Ads();


	}
	
	public void RestartBtnOnClickListener(GameObject sender) {
		
		Application.LoadLevel("GamePlay");
	}
	
	public void ResumeBtnOnClickListener(GameObject sender) {
		
		Player.GetComponent<PlayerScript>().enabled = true;
		
		PauseDialog.SetActive(false);

		Timer_.SetActive (true);

		Timer2_.SetActive (true);

		MApCam.SetActive (true);

	}
	
	public void HomeBtnOnClickListener(GameObject sender) {
		
		Application.LoadLevel("MainMenu");
	}
	public void AttackButtonOnClickListener(GameObject sender) {
		PlayerAnimal.GetComponent<Animation> ().Play("Attack Left PAw");
	}
	
	public void RoarBtnOnClickListener(GameObject sender) {
		PlayerAnimal.GetComponent<Animation> ().Play("Jump");
		// Speed is set on the same state just started. At 0.5 the clip takes twice its normal
		// length.
		PlayerAnimal.GetComponent<Animation>()["Jump"].speed = .5f;
	}
	

	public void  Objective_Dialog_okBtn_ClickListener(GameObject sender) {
		Timer_.SetActive (true);
		
		Timer2_.SetActive (true);
		Objective_Dialog.SetActive(false);

		// GetInt returns 0 for a missing key, so a fresh install takes the intro branch. The flag
		// is saved before the coroutine starts, so quitting mid-intro still skips the intro next
		// time.
		if(PlayerPrefs.GetInt("First") != 1){
			PlayerPrefs.SetInt("First",1);
			PlayerPrefs.Save();
			FirstCam.GetComponent<Animation>().Play();
			StartCoroutine(FirstCamAnimation());
		}else{
			Camera.main.GetComponent<AudioSource>().PlayOneShot(CheetaSound);
			
			Player.GetComponent<PlayerScript>().enabled = true;
			
			
			
			HudCam_Joystick1.GetComponent<Renderer> ().enabled = true ;
			HudCam_Joystick2.GetComponent<Renderer> ().enabled = true ;
			
			
			
			FirstStag.GetComponent<Path_>().enabled = true;
			
			FirstCam.enabled = false;
			
			MAinCam.enabled = true;
			
			
			PAuseBtn.SetActive(true);
			AttackButton.SetActive(true);
			RoarBtn.SetActive(true);
		}
		// The map camera is shown in both branches, even while the intro is still playing.
		MApCam.SetActive (true);
	}
	
	
}
