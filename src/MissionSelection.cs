/*
 * Runs the level selection screen. Start makes sure at least level 1 is unlocked, uncovers the
 * images of unlocked levels, and wires the back button. On each frame, a ray from the pointer
 * finds which entry in Buttons was released on. That entry's index plus one becomes the level
 * number, which loads only if it does not exceed "unlocking_no_pref".
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MissionSelection : MonoBehaviour
{

    public GameObject loadingImage;
    public AudioClip clickSound;
    RaycastHit hit;
    Ray myRay;
    public GameObject[] Buttons;
    public GameObject[] LevelImages;
    public int unlocking_no;
    public GameObject BackButton;
    int levelNum = 1 ;
	void Awake(){
	
		
	}
    
    // Use this for initialization
    void Start()
    {


        // A missing key reads as 0, so the first launch stores 1. No Save follows this Set here.
        if (PlayerPrefs.GetInt("unlocking_no_pref") == 0)
        {
            PlayerPrefs.SetInt("unlocking_no_pref",1);
            unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref");
        }
        else
        {
            unlocking_no = PlayerPrefs.GetInt("unlocking_no_pref");
        }

        unlockLevels(unlocking_no);

        BackButton.GetComponent<Buttons>().TouchDown_Click_Event += BackButton_OnClickListener;


     


    }


    // Update is called once per frame
    void Update()
    {
		//For debuging

	

		Debug.Log("pref" + PlayerPrefs.GetInt("unlocking_no_pref"));
		
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(myRay, out hit))
        {
            if (Input.GetMouseButtonUp(0))
            {
                myBtnUpFunctions(hit);
            }
            if (Input.GetMouseButtonDown(0))
            {
                myBtnDownFunctions(hit);
            }
        }

        //Back Button

        if (Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("MainMenu");
        }
    }



    void myBtnUpFunctions(RaycastHit mhit)
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            // The array index maps to the level: Buttons[0] is level 1 and Buttons[2] is level 3.
            if (mhit.collider.gameObject == Buttons[i])
            {
                levelSelect(i);


                // With 3 unlocked, tapping Buttons[3] gives level 4, which fails this test and
                // does nothing. levelNum keeps 4 until the next tap.
                if (PlayerPrefs.GetInt("unlocking_no_pref") >= levelNum)
                {

                    gameObject.GetComponent<AudioSource>().PlayOneShot(clickSound);
					PlayerPrefs.SetInt("Level",levelNum);
					PlayerPrefs.Save();

					loadingImage.SetActive(true);
                    Application.LoadLevel( "Gameplay");

                }


            }

        }
    }

    void myBtnDownFunctions(RaycastHit mhit)
    {



    }

    void levelSelect(int level)
    {
        levelNum = level + 1;
        Debug.Log("(levelSelect)Level Number " + levelNum + " is Clicked ");

    }

    void unlockLevels(int num)
    {
        for (int i = 0; i < num && i < LevelImages.Length; i++)
        {
            // Child 0 of each unlocked level's image is hidden; with num 2, images 0 and 1 lose
            // it. The bound on LevelImages.Length stops the loop when more levels are unlocked
            // than there are images.
            LevelImages[i].transform.GetChild(0).gameObject.SetActive(false);
        }

    }

    void BackButton_OnClickListener(GameObject sender)
    {
        Application.LoadLevel("MainMenu");
    }

}
