using UnityEngine;

public class shibePlayer : MonoBehaviour {
	/// <summary>
	/// Set in the inspector; this class makes no calls on it.
	/// </summary>
	public GoogleAnalyticsV3 googleAnalytics;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
