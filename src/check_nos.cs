using UnityEngine;

public class check_nos : MonoBehaviour {
	public GameObject efct;
	// Use this for initialization

	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		// Follows the shared flag each frame; the effect shows only while n is 1.
		if (noseffect.n == 1) 
		{
			efct.SetActive(true);
		}
		else
			efct.SetActive(false);
	}
}
