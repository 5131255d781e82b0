using UnityEngine;

public class car_tyres : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		// Scaling by deltaTime keeps the spin at 1250 degrees per second.
		transform.Rotate (1250 * Time.deltaTime, 0, 0);
	}
}
