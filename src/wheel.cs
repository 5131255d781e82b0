using UnityEngine;

public class wheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaled by deltaTime, this is 750 degrees per second about local x.
		transform.Rotate (750 * Time.deltaTime, 0, 0);


	}
}
