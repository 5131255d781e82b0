/*
 * On the first left click that hits a collider named with play_cube, sets the static nitro flag,
 * clears noseffect.n and loads the car selection scene three seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playbutton : MonoBehaviour {
	public RaycastHit hit;
	bool onlyOnce;
	public static int nitro=0;
	// Use this for initialization
	void Start () {
	
	}
	void selection()
	{
		SceneManager.LoadScene("CarSelection 1");
	}
	// Update is called once per frame
	void Update () 
	{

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
				      // Guards against scheduling the scene load more than once.
				      onlyOnce=true;

				      nitro =1;

					noseffect.n = 0;
					Invoke("selection",3f);
				        }
		}
	}

	public void play()
	{
		Application.LoadLevel(1);	
	}

	public void Quit()
	{
		Application.Quit();
	}
}
