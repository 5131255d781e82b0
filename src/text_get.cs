using UnityEngine;
using UnityEngine.UI;

public class text_get : MonoBehaviour {
	public UnityEngine.UI .Text a;
	public UnityEngine.UI .Slider sl;
	string txt;
	public float f;
	// Use this for initialization
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		txt = a.text;
        // float.Parse uses the current culture and throws on non-numeric text.
        f = float.Parse(txt);
        sl.value = f;		
	}
}
