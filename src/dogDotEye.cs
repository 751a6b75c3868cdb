using UnityEngine;

/// <summary>
/// The eye sits on the dot's child. Its pupil (child 0) drifts toward a target point that is chosen
/// again every 0.2 to 0.7 seconds.
/// </summary>
public class dogDotEye : MonoBehaviour {
	//follows dot wherever it goes
	//if pusher, stares at target at all time
	//if repeller type, stares at target for a bit, when other repelling (getting clicked) looks away
		//then slowly rotates back to the target

	dogGameScript _theGame;

	public bool repulser;
	public bool lookAtTarget;

	dogDot _parentDot;
	Transform _child;
	Renderer _rend;
	float _radius = 0.5f;

	Vector3 _heading = Vector3.zero;
	Vector3 _endPos = Vector3.zero;

	float _eyeFollowLag;
	Color _defaultColor;
	Color _greyedOutColor;
	Color _clearColor;
	public float lookAwayLag;



	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find ("TheGame").GetComponent<dogGameScript> ();
		// The eye sits two levels below the dogDot.
		_parentDot = transform.parent.parent.GetComponent<dogDot> ();

		_child = transform.GetChild (0);
		_rend = GetComponent<Renderer> ();

		string dotColor = _parentDot.name;
		if (dotColor.Contains ("Blue")) {
			_rend.material = _theGame.matList.eyeBlue_mat;
		}
		else if (dotColor.Contains ("Red")) {
			_rend.material = _theGame.matList.eyeRed_mat;
		}
		else if (dotColor.Contains ("Grey")) {
			_rend.material = _theGame.matList.eyeGrey_mat;
		}

		transform.localScale = _parentDot.childDot.localScale;
		_child.localScale = Vector3.one * _radius;

		transform.localPosition = _parentDot.childDot.localPosition + Vector3.forward * 0.05f;
		_child.localPosition = Vector3.back * 0.1f;

		_defaultColor = _rend.material.color;
		_greyedOutColor = _theGame.matList.eyeGrey_mat.color;
		// Used as the eye's target colour while the dot is dying.
		_clearColor = _greyedOutColor * _theGame.clearAlpha;

		if (repulser == false) {
			lookAtTarget = true;
		}

		_eyeFollowLag = Random.Range (0.2f, 0.7f);
	}
	
	// Update is called once per frame
	void LateUpdate () {
		//Make the eyes look at something
		if (lookAwayLag > 0f) {
			// While lookAwayLag is counting down, the eye is forced to look at the target.
			lookAwayLag -= _theGame.myTimeDelta;
			lookAtTarget = true;
		}
		else if (_parentDot.repulser) {
			lookAtTarget = false;
		}

		// Seekers override the repulser logic above, so they look at the target unless seeking is
		// switched off.
		if (_parentDot.seeker) {
			if (_parentDot.turnOffSeeking) {
				lookAtTarget = false;
			}
			else {
				lookAtTarget = true;
			}
		}

		_eyeFollowLag -= Time.deltaTime;

		if (_eyeFollowLag <= 0f) {
			if (lookAtTarget == false) {
				
				float pos = 0.1f;
				// With no target, the pupil wanders to a random offset within plus or minus 0.1 on
				// each axis.
				_endPos = new Vector3 (Random.Range(-pos, pos), Random.Range(-pos, pos), -0.1f);
					
			}
			else {
				_heading = (Vector3)_parentDot.seekerTarget - _parentDot.transform.position;
				// The pupil goes 0.45 units toward the target (0.7 minus half of the 0.5 radius),
				// then is jittered by up to 15 degrees.
				_endPos = _heading.normalized * (0.7f - _radius / 2f) + new Vector3(0f, 0f, -0.1f);
				Vector2 randomRot = Vector2Extension.Rotate(new Vector2(_endPos.x, _endPos.y), Random.Range(-15f, 15f));
				_endPos = new Vector3(randomRot.x, randomRot.y, _endPos.z);
			}
			_eyeFollowLag = Random.Range (0.2f, 0.7f);
		}

		_child.localPosition = Vector3.Lerp(_child.localPosition, _endPos, 4f * Time.deltaTime);
		

		//Make things red or grey
		if (_parentDot.currentPoints == 0f) {
			_defaultColor = _greyedOutColor;
		}
		if (_parentDot.dying) {
			_defaultColor = _clearColor;
		}

		//here we check if were knocked out, because the color scripts only trigger if it changes by a large enough number
		//but the shade will change enough to trigger them if it has been knocked out for a while and not alerted the color change
		//back to grey
		if (_parentDot.knockedOut) {
			float darkValue = 0.6f;
			_rend.material.color = _defaultColor * new Color (darkValue, darkValue, darkValue, 1f);
		}		
		//but if its not knockedout, and the two colors arent basically the same, then we slowly fade to the main color
		else if ((((Vector4)(_defaultColor - _rend.material.color)).sqrMagnitude) > 0.0001f) {
			_rend.material.color = Color.Lerp (_rend.material.color, _defaultColor, 4f * Time.deltaTime); 
		}


		//Just because the child shrinks down cause its on kinda a pulse script, but if its a hot dog dot for example, and we
		//want it to stay shrunken down, we disable that by checking if current points == 0
		//but we also check that the seekerlocker bool is true, because otherwise some dots like glassdots are on an
		//infinite life/death cycle of being enabled and disabled and thats /super laggy/
		if (_parentDot.currentPoints == 0f) {
			if (_child.localScale.x > 0.01f && _parentDot.seekerLocker) {
				// Lerping by myTimeDelta alone gives a slow shrink, and it stops once the scale
				// drops to 0.01 or below.
				_child.localScale = Vector3.Lerp (_child.localScale, Vector3.zero, _theGame.myTimeDelta);
			}
		}
	}
}
