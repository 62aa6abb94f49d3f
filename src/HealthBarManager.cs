using UnityEngine;

public class HealthBarManager : MonoBehaviour {

	public GameObject HealthBar;
	Renderer renderer;
	// Use this for initialization
	void Start () {
		renderer = HealthBar.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		ManageHealthBar();
	}
	/// <summary>
	/// Shrinks the X scale by 0.1 every frame, down to 0. At 60 fps that is 6 units per second.
	/// </summary>
	public void ManageHealthBar()
	{
		float speed = .1f;
		
		if(HealthBar)
		{
			HealthBar.transform.localScale += new Vector3( - speed, 0f, 0f);
			if (HealthBar.transform.localScale.x < 0f)
				HealthBar.transform.localScale = new Vector3 (0f, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
		}
	}
}
