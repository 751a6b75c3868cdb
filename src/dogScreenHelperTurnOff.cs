using UnityEngine;

/// <summary>
/// Hides this object's renderer once at start; the object stays active, so its other components
/// keep running.
/// </summary>
public class dogScreenHelperTurnOff : MonoBehaviour
{
	// Use this for initialization
	void Start () {
        this.GetComponent<Renderer>().enabled = false;
	}
}
