using UnityEngine;

/// <summary>
/// Fades its renderer's material between clear and the starting colour whenever turnOn changes; the
/// renderer is only drawn while the fade is above zero.
/// </summary>
public class dogUIObjectOnOff : MonoBehaviour {

	Renderer _rend;
	public Color defaultColor; // set such as in starscreen3 to a star's materials color, because they fade on off
	public Color clearColor;
	public bool turnOn; // set to true at runtime via other script etc
	public float fadeSpd;
	float _clock;
	// Use this for initialization
	void Start () {
		_rend = GetComponent<Renderer>();
		defaultColor = _rend.material.color;
		// Keeps RGB and zeroes alpha, so the fade changes only transparency, not hue.
		clearColor = defaultColor*new Color(1,1,1,0);
		_rend.material.color = clearColor;
		_rend.enabled = false;
	}

	// Update is called once per frame
	void LateUpdate () {
		if(turnOn && _clock < 1) {
			if(_rend.enabled == false) _rend.enabled = true;
			// At fadeSpd 2 a full fade takes about half a second; the clock can pass 1 slightly,
			// which Lerp clamps.
			_clock+= fadeSpd*Time.deltaTime;
			_rend.material.color = Color.Lerp(clearColor,defaultColor,_clock);
		}

		else if(!turnOn && _clock > 0) {
			_clock-=fadeSpd*Time.deltaTime;
			_rend.material.color = Color.Lerp(clearColor,defaultColor,_clock);
			if(_clock <= 0) _rend.enabled = false;
		}
	}
}
