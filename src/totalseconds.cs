using UnityEngine;
using UnityEngine.UI;

public class totalseconds : MonoBehaviour {
    public Text totalsecondstext;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Pads to five digits; a missing key shows 00000 s.
		totalsecondstext.text = PlayerPrefs.GetInt("Stats.Totalseconds").ToString("00000") + " s";
	}
}
