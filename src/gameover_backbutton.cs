/*
 * Logs once when a left click hits a collider named with play_cube, using a ray from the main
 * camera.
 */
using UnityEngine;

public class gameover_backbutton : MonoBehaviour {
	public RaycastHit hit;
	bool onlyOnce;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0) && Time.timeSinceLevelLoad>1)
			control (Input.mousePosition);
	}
	void control(Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		if (Physics.Raycast (ray, out hit)) 
		{
			if(hit.collider.name.Contains("play_cube"))
			if(!onlyOnce)
			{
				// Set before logging, so later clicks on the cube are ignored.
				onlyOnce=true;
				Debug.Log("hit play");
				
			}
		}
	}
}
