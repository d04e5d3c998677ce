using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour {
	
	public GameObject behind;
	public GameObject front;
	public GameObject menupanel;
	public GameObject menubutton;
	
	
	public GameObject playsymbol;
	public GameObject pausesymbol;
	
	public GameObject helppanel;
	public GameObject helpoverlay;
	public bool helpon;
	
	// Use this for initialization
	void Start () {
		// Saved so unpausing restores the scale in effect at start.
		currentTimeScale = Time.timeScale;
		menupanel.SetActive (false);
		
		
		
		//check if this is first time seeing help
		if (!PlayerPrefs.HasKey ("HelpShown") || PlayerPrefs.GetInt ("HelpShown") != 1) {
			showhelp ();	//opens help
			PlayerPrefs.SetInt ("HelpShown", 1);	//disables it for next time
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	private float currentTimeScale;
	
	public void pressed() {
		// A zero timeScale is what marks the game as paused; help sets it too.
		if (Time.timeScale == 0) {
			//close menu
			Time.timeScale = currentTimeScale;
			menupanel.SetActive(false);
			// Parenting under behind or front sets what draws on top.
			menupanel.transform.SetParent(behind.transform);
			playsymbol.transform.SetParent(behind.transform);
			pausesymbol.transform.SetParent(menubutton.transform);
		} else {
			//open menu
			Time.timeScale = 0; //freeze game
			menupanel.SetActive(true);
			menupanel.transform.SetParent(front.transform);
			playsymbol.transform.SetParent(menubutton.transform);
			pausesymbol.transform.SetParent(behind.transform);
		}
	}
	
	/// <summary>
	/// Toggles help; opening pauses and closes the menu, closing unpauses.
	/// </summary>
	public void showhelp() {
		if (helpon) {
			//close help from top menu, unpause
			Time.timeScale = currentTimeScale;
			playsymbol.transform.SetParent(behind.transform);
			pausesymbol.transform.SetParent(menubutton.transform);
			helppanel.transform.SetParent(behind.transform);
			helpon = false;
		} else {
			//close top menu, pause, open help
			Time.timeScale = 0;
			menupanel.SetActive (false);
			menupanel.transform.SetParent(behind.transform);
			playsymbol.transform.SetParent(menubutton.transform);
			pausesymbol.transform.SetParent(behind.transform);
			helppanel.transform.SetParent(helpoverlay.transform);
			helpon = true;
		}
	}
}
