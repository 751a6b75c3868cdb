/*
 * Destroys the GameObject it is attached to when Start runs.
 */
using UnityEngine;

public class dogKillThisOnStart : MonoBehaviour 
{
    void Start () 
    {
        Destroy(gameObject);
    }
}
