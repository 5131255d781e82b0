using UnityEngine;

public class rotation_wheel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The negative angle spins the opposite way at 750 degrees per second.
		transform.Rotate (-750 * Time.deltaTime, 0, 0);
	}
}
