using UnityEngine;

public class move : MonoBehaviour 
{
	public GameObject a;
	public int che;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (playbutton.nitro == 1)
		{
			a.SetActive(true);
			// che becomes 1 one second after nitro starts, which delays the forward drive.
			Invoke("a1",1f);
			if(che==1)
			{
				transform.Translate (0, 0, 1.2f);
			}
		} 
	}
	void a1()
	{
		che=1;
	}

}
