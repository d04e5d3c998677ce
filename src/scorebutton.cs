/*
 * Toggles a score panel on each press, showing it and moving it under front, or hiding it and
 * moving it under behind.
 */
using UnityEngine;

public class scorebutton : MonoBehaviour {
	
	public GameObject scorepanel;
	public GameObject behind;
	public GameObject front;
	/// <summary>
	/// Mirrors whether the panel is shown.
	/// </summary>
	private bool active;

	// Use this for initialization
	void Start () {
		scorepanel.SetActive (false);
		active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void pressed() {
		if (!active) {
			active = true;
			scorepanel.SetActive(true);
			scorepanel.transform.SetParent(front.transform);
		} else {
			active = false;
			scorepanel.SetActive(false);
			scorepanel.transform.SetParent(behind.transform);
		}
	}
}
