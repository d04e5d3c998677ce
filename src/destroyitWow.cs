/*
 * Reset sets the Text alpha to 1 and starts a coroutine that sets it to 0 after timeToDestroy
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class destroyitWow : MonoBehaviour {
	public float timeToDestroy;
	int shown;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Reset()
	{
		Color temp = gameObject.GetComponent<Text>().color;
		temp.a = 1f;
		gameObject.GetComponent<Text>().color = temp;
		StartCoroutine(HideAfterTime(++shown));
	}

	IEnumerator HideAfterTime(int call)
	{
	    Debug.Log("Yirld");
	    yield return new WaitForSeconds(timeToDestroy);
		Debug.Log("Waited");
		// A later Reset bumped shown during the wait, so this older call leaves the text visible.
		if (call != shown) yield break;
			Color tempa = gameObject.GetComponent<Text>().color;
		tempa.a = 0f;
		gameObject.GetComponent<Text>().color = tempa;
	}
}
