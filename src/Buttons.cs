using UnityEngine;

/// <summary>
/// A tappable button. A tap going down over its own collider raises TouchDown_Click_Event with its
/// object; while disabled it ignores taps.
/// </summary>
public class Buttons : MonoBehaviour
{
	public event System.Action<GameObject> TouchDown_Click_Event;

	RaycastHit hit;

	void Update () {
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)
			&& hit.collider.gameObject == gameObject && TouchDown_Click_Event != null) {
			TouchDown_Click_Event (gameObject);
		}
	}
}
