/*
 * Keeps a parent dogDot on a straight or circular track and pushes it along the track from tilt
 * input and the dot's repulsion. Start lays out the track, places the dot at a random point within
 * startRange and sets its drag. FixedUpdate parks a dot with zero points as kinematic and drops a
 * dying dot. Otherwise, when the dot is not locked or frozen, it makes the body dynamic and runs
 * LineUpdate or CircleUpdate. The path object is destroyed in the Level Ending phase.
 */
using UnityEngine;

public class dogDotPath : MonoBehaviour {
	//for making dot line paths!


	dogGameScript _theGame;
	dogInputManager _theInput;
	public dogDot parentDot;
	LineRenderer _lineRend;
	public bool line;
	public bool circle;
	public bool invisiblePath;


	Transform _posDummy1;
	Transform _posDummy2;
	Transform _lineHelper;
	Transform _circleHelper;
	float _lineWidth = 4f;

	float _gravity;
	float _currentLerp;
	Vector3 _axis;
	/// <summary>
	/// Fractions of the track, from 0 to 1, between which the dot's starting point is picked.
	/// </summary>
	public float[] startRange = new float[]{ 0f, 1f };
	/// <summary>
	/// Used both as the width of the tilt-angle band around 90 degrees and as the minimum input
	/// magnitude on a 0 to 100 scale.
	/// </summary>
	float _tiltDeadZone = 0.06f;
	float angle;

	float _radius;
	float _angleToVelocity;

	public float debugVelocity;
	[Header ("Circle Stuff")]
	Vector3 pivot;
	Vector3 heading;
	Vector2 heading2;
	Vector3 pivotToDot;
	float dot;
	float det;
	float wise;
	Vector2 inputNorm;
	float inputAccelToDotAngle;
	float inputAccelToDotVelocity;

	public bool bounceAround;
	Vector2 _startVector;
	public float startForceAngle;
	public bool randomAngle;

	CircleCollider2D _cirCol2d;
	Rigidbody2D _rigidBod2d;

	Vector3 _repulsion = Vector3.zero;
	float _repulsionDrag = 0.3f;
	public float customMass = -1f;

	void Awake () {
		_theGame = GameObject.Find ("TheGame").GetComponent<dogGameScript> ();
		_theInput = _theGame.GetComponent<dogInputManager> ();

		_lineRend = GetComponent<LineRenderer> ();
		_posDummy1 = transform.Find ("PosDummy1");
		_posDummy2 = transform.Find ("PosDummy2");
		_lineHelper = transform.Find ("LineHelper");
		_circleHelper = transform.Find ("CircleHelper");
		_lineHelper.GetComponent<Renderer> ().enabled = false;
		_circleHelper.GetComponent<Renderer> ().enabled = false;
	}

	// Use this for initialization
	void Start () {
		Color col = _theGame.colorManager.palette [10];
		_lineRend.SetColors (col, col);

		if (line == false && circle == false) {
			line = true;
		}
		if (line == true) {
			_circleHelper.gameObject.SetActive (false);

			// The line's length is LineHelper's x scale, centered on this object; for example, a
			// scale of 4 puts the ends at -2 and +2.
			_posDummy1.localPosition = new Vector3 (_lineHelper.localScale.x / -2f, 0f, 0f);
			_posDummy2.localPosition = new Vector3 (_lineHelper.localScale.x / 2f, 0f, 0f);
			_lineHelper.gameObject.SetActive (false);

			_lineRend.SetPosition (0, _posDummy1.position + Vector3.forward);
			_lineRend.SetPosition (1, _posDummy2.position + Vector3.forward);
			_lineWidth = 4f / dogGameScript.pixelsPerUnit;
			_lineRend.SetWidth(_lineWidth, _lineWidth);

			parentDot.transform.position = Vector3.Lerp (_posDummy1.position, _posDummy2.position, Random.Range (startRange [0], startRange [1]));

			_axis = _posDummy2.position - _posDummy1.position;
			_axis = _axis.normalized;
		} 
		else if (circle == true) {
			_lineHelper.gameObject.SetActive (false);
			_lineRend.useWorldSpace = false;

			// An unscaled path takes its radius from CircleHelper. Otherwise its own x scale
			// becomes the radius and the scale is reset to 1, so the local-space circle is not
			// scaled twice.
			if (this.transform.localScale == Vector3.one) {
				_radius = _circleHelper.localScale.x;
			} else {
				_radius = this.transform.localScale.x;
				this.transform.localScale = Vector3.one;
			}

			dogLineEffects.MakeCircle (_lineRend, 180, 360f, 3f, _radius);
			transform.Translate (Vector3.forward);


			float randAngle = Random.Range (startRange [0], startRange [1]) * 360f;
			Vector2 randAngleVect = Vector2Extension.Rotate (Vector2.up, randAngle);
			// Here startRange is a fraction of a full turn (0.25 gives 90 degrees). Vector3.back
			// offsets the forward move made just above.
			parentDot.transform.position = this.transform.position + Vector3.back + (new Vector3 (randAngleVect.x, randAngleVect.y).normalized * (_radius));
			parentDot.rigidBod2D.mass = 1f;

			_circleHelper.gameObject.SetActive (false);


			if (bounceAround) {
				_cirCol2d = GetComponent<CircleCollider2D> ();
				_cirCol2d.enabled = true;
				// bounceAround makes the path itself a dynamic body with a unit-radius collider.
				_cirCol2d.radius = 1f;

				_rigidBod2d = GetComponent<Rigidbody2D> ();

				if (randomAngle) {
					startForceAngle = Random.Range (0f, 360f);
				}

				_startVector = Vector2Extension.Rotate (Vector2.up, startForceAngle);
				_rigidBod2d.bodyType = RigidbodyType2D.Dynamic;
			}
		}

		parentDot.rigidBod2D.drag = 0.5f;

		if (invisiblePath) {
			_lineRend.enabled = false;
		}
	}

	void FixedUpdate() {
		if (bounceAround) {
			if (_theGame.levelManager.currentLevel.levelStarted) {
				// Exact zero velocity covers both the first frame and any dead stop, so either one
				// relaunches the path along _startVector with force 200.
				if (_rigidBod2d.velocity.sqrMagnitude == 0f) {
					_rigidBod2d.AddRelativeForce (_startVector * 200f);
				}
			}
		}

		// parentDot is cleared once the dot starts dying, and from then on the rest of the step is
		// skipped.
		if (parentDot == null) {
			return;
		}
		

		if (parentDot.currentPoints == 0f) {
			if (parentDot.rigidBod2D.bodyType != RigidbodyType2D.Kinematic) {
				parentDot.rigidBod2D.bodyType = RigidbodyType2D.Kinematic;
				parentDot.rigidBod2D.velocity = Vector2.zero;
			}
		}
		else {
			if (parentDot.messageFromSpawner == "Dense Circle Level") {
				//within the dense circle level, paths scaled above 1 add their extra size as points
				if (this.transform.localScale.x > 1) {
					// Example: a path scaled to 1.5 adds (1.5 - 1) * 300 = 150 points to the dot
					// and to maxPoints. Clearing the message makes this happen only once.
					float ptCorrection = (this.transform.localScale.x - 1f) * 300f;
					parentDot.currentPoints += ptCorrection;
					_theGame.maxPoints += ptCorrection;
					parentDot.messageFromSpawner = string.Empty;
				}
			}

			if (parentDot.dying == false) {
				if (!parentDot.locked && !parentDot.frozen) {

					if (parentDot.repulsing) {
						//Stolen from dogMotion, repeller AI
						_repulsion += -parentDot.dotToPlayer.normalized * parentDot.repulseStr * 100f * _theGame.myTimeDelta;
						_repulsion = Vector3.ClampMagnitude (_repulsion, 100f);
					}
					else {
						if (_repulsion != Vector3.zero) {
							// With no repulsion, the stored vector is multiplied by 0.3 times the
							// frame delta; with a delta of 0.02 it keeps 0.6 percent.
							_repulsion *= _repulsionDrag * _theGame.myTimeDelta;
						}
					}

					if (parentDot.rigidBod2D.bodyType == RigidbodyType2D.Kinematic) {
						parentDot.rigidBod2D.bodyType = RigidbodyType2D.Dynamic;
					}
					if (line == true) {
						LineUpdate ();
					} else if (circle == true) {
						CircleUpdate ();
					}
				} 
				else {
					parentDot.rigidBod2D.bodyType = RigidbodyType2D.Kinematic;
					parentDot.rigidBod2D.velocity = Vector2.zero;
				}
			} 
			else {
				parentDot = null;
			}
		}
	}

	void LateUpdate () {
		if (dogGamePhases.gamePhase == "Level Ending") {
			Destroy (this.gameObject);
		}
	}
		

	void LineUpdate () {
		// Gravity scales with input magnitude, divided by 100 for tilt and by 300 for touch; a
		// tilt magnitude of 50 gives half of linePathGravity.
		_gravity = _theGame.linePathGravity * (_theInput.accelInput.magnitude / 100f);
		if (_theInput.touchControls) {
			_gravity = _theGame.linePathGravity * (_theInput.accelInput.magnitude / 300f);
		} 
		float parentScale = parentDot.transform.localScale.x;
		parentDot.rigidBod2D.mass = parentScale;

		dot = Vector3.Dot(_theInput.accelInput.normalized, _axis);
		angle = Vector3.Angle(_theInput.accelInput, _axis);
		// Angles from 84.6 to 95.4 degrees, or input shorter than 6, are treated as exactly 90,
		// which gives zero tilt force.
		float[] angleRange = {90f - (90f * _tiltDeadZone), 90f + (90f * _tiltDeadZone)};
		if (angle > angleRange [0] && angle < angleRange [1] 
			|| _theInput.accelInput.sqrMagnitude < Mathf.Pow(100f * _tiltDeadZone, 2f)) {
			angle = 90f;
		}

		//get repulsion orientation
		Vector3 repForce = Vector3.Project(_repulsion, _axis);

		//get if repulse is positive or negative so we can add or remove it to the force
		float repForceSign = 1f; 
		// The projected repulsion's magnitude carries no sign, so the sign comes from whether the
		// repulsion points against the axis.
		if (Vector3.Angle (_axis, _repulsion) > 90f) {
			repForceSign = -1f;
		}

		// The force falls from full gravity at 0 degrees to zero at 90 and turns negative past 90;
		// 45 degrees gives half.
		float forceMagnitude = (((90f - angle) / 90f) * _gravity * _theGame.myTimeDelta);

		//stoping the dot when it gets attempted to be moved bc the game is paused
		float lineMovePauseReducer = 1f;
		if (_theGame.gamePaused == true) {
			lineMovePauseReducer = 0f;
		}

		//Keepin it in line
		Vector3 fromLineSide1 = parentDot.transform.position - _posDummy1.position;
		Vector3 fromLineSide2 = parentDot.transform.position - _posDummy2.position;
		float angleFromLine = Vector3.Angle (fromLineSide1, parentDot.rigidBod2D.velocity);
		// At 99 percent of the length from one end, the dot is stopped, its repulsion is cleared
		// and it is snapped onto the far end. The step then returns without adding force.
		if (fromLineSide1.magnitude >= _lineHelper.localScale.x * 0.99f) {
			if (forceMagnitude > 0f || angleFromLine == 0f && parentDot.rigidBod2D.velocity != Vector2.zero) {
				parentDot.rigidBod2D.velocity *= 0f;
				repForce = Vector3.zero;
				_repulsion = Vector3.zero;
				parentDot.transform.position = new Vector3 (_posDummy2.position.x, _posDummy2.position.y, parentDot.transform.position.z);
				return;
			}
		}
		if (fromLineSide2.magnitude >= _lineHelper.localScale.x * 0.99f) {
			if (forceMagnitude < 0f || angleFromLine == 180f) {
				parentDot.rigidBod2D.velocity *= 0f;
				repForce = Vector3.zero;
				_repulsion = Vector3.zero;
				parentDot.transform.position = new Vector3 (_posDummy1.position.x, _posDummy1.position.y, parentDot.transform.position.z);
				return;
			}
		}

		//finally we add the force 
		parentDot.rigidBod2D.AddForce ((forceMagnitude + repForce.magnitude * repForceSign) * lineMovePauseReducer * _axis);
 	}


	void CircleUpdate () {
		
		float inputMag = _theInput.accelInput.magnitude;
		// The dead zone is scaled to the 0-100 input, as on lines.
		if (inputMag < 100f * _tiltDeadZone) {
			inputMag = 0f;
		}

		// Touch divides by 40 instead of 100, so the same magnitude pushes 2.5 times harder than
		// tilt.
		_gravity = _theGame.circlePathGravity * (inputMag / 100f);
		if (_theInput.touchControls) {
			_gravity = _theGame.circlePathGravity * (inputMag / 40f);
		} 		
		float parentScale = parentDot.transform.localScale.x;
		parentDot.rigidBod2D.mass = parentScale;

		// The dot is snapped back onto the circle of _radius every step, so drift from the physics
		// is corrected before the velocity is reshaped.
		pivot = this.transform.position + Vector3.back;
		heading = parentDot.transform.position - pivot;
		pivotToDot = heading.normalized * _radius;
		parentDot.transform.position = pivotToDot + pivot;


		heading2 = heading.normalized;


		// determine wise of point 2 from point 3
		// if det < 0 then Clock wise
		// if det > 0 then CounterClock wise
		// if det = 0 then Point2 lies on the line formed by point 1 and point 3.
		// Math.Atan2(value range -PI to PI) >> Rad 2 Deg >> value range -180.0 to 180.0
		// if wise is positive then dot will spin counterclockwise
		dot = ((parentDot.rigidBod2D.velocity.x * heading.x) + (parentDot.rigidBod2D.velocity.y * heading.y));
		det = ((parentDot.rigidBod2D.velocity.x * heading.y) - (parentDot.rigidBod2D.velocity.y * heading.x));
		wise = Mathf.Atan2(det, dot);

		// wiseOverride picks the perpendicular of the heading that keeps the dot's current sense
		// of travel; it is reused below for the direction of the input push.
		float wiseOverride = 1;
		if (wise > 0f) {
			wiseOverride = -1f;
		}

		inputNorm = _theInput.accelInput.normalized;
		if (inputNorm.magnitude != 0f) {
			// A dot at rest gets a small nudge along the input, so it has a velocity to turn.
			if (parentDot.rigidBod2D.velocity.magnitude == 0f) {
				parentDot.rigidBod2D.AddForce (inputNorm);
			}
		}
			
		//circle dynamic bodies always stay wised so when velocity is Vec3 dot = 0 it will turn in same direction CCW
		//taking the right angle of the heading lets us constantly "right turn" the dot velocity around the circle
		parentDot.rigidBod2D.velocity = Vector2Extension.Rotate (heading2, 90f * wiseOverride).normalized * parentDot.rigidBod2D.velocity.magnitude; 

		// The force is scaled by this angle over 90: input along the radius gives none, input
		// tangent to the circle gives full force, and 45 degrees gives half.
		inputAccelToDotAngle = Vector3.Angle (inputNorm, heading);
		if (inputAccelToDotAngle > 90f) {
			inputAccelToDotAngle = 180f - inputAccelToDotAngle; //makes 180 input be the same with 0 input which would trigger by default
		}

		// Input pointing against the motion flips the push, which slows or reverses the dot.
		inputAccelToDotVelocity = Vector3.Angle (inputNorm, parentDot.rigidBod2D.velocity);
		if (inputAccelToDotVelocity > 90f) {
			wiseOverride = -1f;
		} else {
			wiseOverride = 1f;
		}



		parentDot.rigidBod2D.AddForce (parentDot.rigidBod2D.velocity.normalized
			* _gravity 
			* (inputAccelToDotAngle / 90f) 
			* wiseOverride
			* _theGame.myTimeDelta);
	}
}
