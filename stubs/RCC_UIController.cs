// Stand-in for the car-physics asset's UI button (RCC_UIController): only the state that tubo_effect presses.
using UnityEngine;

public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}
