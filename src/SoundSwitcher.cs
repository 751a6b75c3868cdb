/*
 * When key 1, 2 or 3 goes down, puts theClips entry 0, 1 or 2 on this object's AudioSource; only
 * the clip is set, nothing here calls Play.
 */
using UnityEngine;
public class SoundSwitcher : MonoBehaviour {

    AudioSource _aSource;
    public AudioClip[] theClips;

	// Use this for initialization
	void Start () {
        _aSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            _aSource.clip = theClips[0];
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            _aSource.clip = theClips[1];
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            _aSource.clip = theClips[2];
        }
	}
}
