using UnityEngine;
using UnityEngine.UI;

public class totalclicks : MonoBehaviour {
    public Text totalclickstext;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame; a missing key shows as 000000000.
		totalclickstext.text = PlayerPrefs.GetInt("Stats.Totalclicks").ToString("000000000");
	}
}
