/*
 * A MonoBehaviour whose Start and Update methods are empty.
 */
using UnityEngine;

public class dogPrefabs : MonoBehaviour 
{   
    void Start () 
    {
        
    }

    void Update () 
    {
        
    }
}
