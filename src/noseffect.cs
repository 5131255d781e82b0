using UnityEngine;

public class noseffect : MonoBehaviour {
	/// <summary>
	/// Static, so one value is shared by every reader, such as check_nos.
	/// </summary>
	public static int n=0;
	// Use this for initialization
	void Start ()
	{
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void nos_down()
	{
		n = 1;

	}
	public void nos_up()
	{
		n = 0;
	}

}
