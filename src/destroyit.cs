using UnityEngine;

public class destroyit : MonoBehaviour {
	public float timeToDestroy;
	public Rigidbody2D rb;
	// Use this for initialization
	void Start () {
		// Start leaves the body kinematic, so nothing falls until Reset runs.
		rb = GetComponent<Rigidbody2D>();
		rb.isKinematic = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < -15)
		{
			rb.isKinematic = true;
		}
	}

	/// <summary>
	/// Zeroing velocity first makes each fall start from rest.
	/// </summary>
	public void Reset()
	{
		rb.velocity = new Vector2(0,0);
		rb.isKinematic = false;
	}
}
