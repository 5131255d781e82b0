using UnityEngine;

public class camera_move : MonoBehaviour {
	public GameObject cam1, plays,quits,cam2;
	public int ch, c;
	// Use this for initialization
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (c == 1) 
		{
			cam1.SetActive(false);
			plays.SetActive(true);
			quits.SetActive(true);
			cam2.SetActive(true);
			c = 2;
		}
		if (ch == 0)
		{
			Invoke ("a", 4.967f);
		} 
		else 
		{
			// Moves 0.5 units along local -z per frame, so speed follows the frame rate.
			transform.Translate(0, 0, -0.5f);
		}
	}
	void a()
	{
		c = 1;
		ch = 1;
	}
}
