using UnityEngine;

public class rotateCar : MonoBehaviour
{
	public float sensitivity;

	Vector3 mouseReference;
	Vector3 mouseOffset;
	Vector3 rotation;

	Rect lowerHalf;

	Touch touch;
	// Use this for initialization
	void Start ()
	{
		rotation = Vector3.zero;
		mouseReference = Input.mousePosition;

		// Screen coordinates start at the bottom-left, so this rectangle is the lower half of the
		// screen.
		lowerHalf  = new Rect(0,0,Screen.width,Screen.height*0.5f);
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.touchCount>0)
		{
			touch = Input.GetTouch(0);
			// A new touch starts from where it lands, not from where the last one ended.
			if(touch.phase == TouchPhase.Began)
				mouseReference = Input.mousePosition;
			if(lowerHalf.Contains(touch.position))
			{

				mouseOffset = (Input.mousePosition - mouseReference);
				rotation.y = -(mouseOffset.x + mouseOffset.y)*sensitivity;
				transform.Rotate(rotation);

				// Reset the reference so the next frame rotates only by new movement.
				mouseReference = Input.mousePosition;
			}
		}
		else
		{
			transform.Rotate(Vector3.up * sensitivity);
		}
	}
}
