using UnityEngine;
using UnityEngine.UI;

public class text_get : MonoBehaviour {
	public Text a;
	public Slider sl;
	public float f;
	// Use this for initialization
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // float.Parse uses the current culture and throws on non-numeric text.
        f = float.Parse(a.text);
        sl.value = f;		
	}
}
