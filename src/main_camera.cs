using UnityEngine;

public class main_camera : MonoBehaviour {
	public int ch, c;
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (ch == 0) 
		{
			Invoke ("c1", 6f);
		} 
		else 
		{
			// Translate is not scaled by time, so the camera keeps moving while paused.
			Time.timeScale = 0;
			transform.Translate(0.5f,0,0);
		}
	}
	void c1()
	{
		c=1;
		ch=1;
	}
}
