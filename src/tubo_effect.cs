/*
 * When an object tagged Player enters this trigger, sets noseffect.n to 1 and marks the
 * RCC_UIController on the object tagged nos as pressing, then effectoff clears both six seconds
 * later.
 */
using UnityEngine;

public class tubo_effect : MonoBehaviour
{

    public GameObject nos;
    // Use this for initialization
    void Start()
    {
        findObject();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            noseffect.n = 1;
            nos.GetComponent<RCC_UIController>().pressing=true;
            Invoke("effectoff",6f);

        }

    }

    void effectoff()
    {
        noseffect.n = 0;
        nos.GetComponent<RCC_UIController>().pressing = false;
    }
    void findObject()
    {
        nos = GameObject.FindWithTag("nos");
    }
}
