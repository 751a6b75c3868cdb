using UnityEngine;
using System.Collections.Generic;

// Handles / Controls Player (Whale) object, see Player Prefab) Behaviour
public class dogPlayer : MonoBehaviour {
	
	private dogGameScript _theGame;
	private Renderer _playerRend;
	private LineRenderer _lineRend;

	public dogPlayerTimerCircle timerCircle;

	public Transform thresholdCircle;

	public Transform pointCircle;
	[HideInInspector]
	public Renderer pointCircleRend;
	
	public Transform pointCircleRed;
	[HideInInspector]
	public Renderer pointCircleRedRend;

	/// <summary>
	/// The player rigidbody2d.
	/// </summary>
	[HideInInspector]
	public Rigidbody2D rigidBod2D;

	/// <summary>
	/// The stuck parent.
	/// </summary>
	public Transform stuckParent;
	public List<dogDot> stuckDots = new List<dogDot> ();

	Transform _shadow;
	Renderer _shadowRend;
	
	/// <summary>
	/// Lerp speed per second for the point circles; at 60 fps each frame closes about 13% of the
	/// gap.
	/// </summary>
	float pointCircleScaleSpd = 8f;

	float _lastThresholdCopy;
	float _thresholdCopyRate = 0.2f;
	
	float _lastThreshold;
	float _currentThreshold;
	public bool thresholdGrowing = false;
	public bool thresholdShrinking = false;

	float _lineMed;
	float _lineThin;

	float _redDecayRate = 35;
	float _redDecayClock;

	public List<Collider2D> dotsToStick = new List<Collider2D>();

	/// <summary>
	/// Load some objects and sets up ring lines.
	/// </summary>
	void Start () {

		LoadObjects();

		// The ring is built at the starting threshold; the circle's localScale follows later
		// threshold changes.
		dogLineEffects.MakeCircle(_lineRend, 180, 360, 3f, _theGame.playerThreshold);
		_lineRend.SetColors(_theGame.colorManager.palette[10],_theGame.colorManager.palette[10]);

		// Outside play the whole component is switched off, so none of the update methods run.
		if (!_theGame.inGame){
			enabled = false;
		}

		pointCircleRedRend.material.color = _theGame.colorManager.palette[4] * new Color (1f, 1f, 1f, 0.2f);

		_lastThreshold = _theGame.playerThreshold;
		_currentThreshold = _lastThreshold;

		_lastThresholdCopy = _theGame.playerThreshold;

		_lineThin = 2f / dogGameScript.pixelsPerUnit;
		_lineMed = 4f / dogGameScript.pixelsPerUnit;

		_redDecayClock = _redDecayRate;

	}
	
	/// <summary>
	/// Removes lost stuck dots and monitors the threshold.
	/// </summary>
	void Update () {

		// Safety
		stuckDots.RemoveAll(d => d == null);

		ThresholdMonitor();


	}
	
	/// <summary>
	/// Updates the dots that have stuck. FixedUpdate does the Physics.
	/// </summary>
	void FixedUpdate(){
		
		// For Previously Stuck Dots (updates are forced here as costly math needs to be here too)
		if (dotsToStick.Count > 0) {
			for (int k = 0; k < dotsToStick.Count; k++) {
				UpdateStuckDot (dotsToStick [k]);
			}
			// Cleared after the loop; a contact added during the loop is handled in the same pass
			// because Count is read each time.
			dotsToStick.Clear ();
		}
		
	}
	
	void LateUpdate () {
		
		// To Avoid Pivot Points being nearby player for all the circles off the hook
		stuckParent.position = transform.position;
		stuckParent.rotation = Quaternion.identity;

		UpdatePointCircles();
		UpdateThresholdCircle();
		RedPointParticles();
		
		if (dogGameScript.shadowsOn) {
			UpdateShadow ();
		} else {
			if (_shadow.gameObject.activeSelf){
				_shadow.gameObject.SetActive(false);
			}
		}
		
	}
		
	void LoadObjects(){
		
		// Set Scripts / Components etc from Prefabs or already in scene
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_playerRend = GameObject.Find("Player_render").GetComponent<Renderer>();

		thresholdCircle = transform.Find("Player_threshold");
		pointCircle = transform.Find ("Player_pointCircle");
		pointCircleRend = pointCircle.GetComponent<Renderer>();

		pointCircleRed = transform.Find ("Player_pointCircleRed");
		pointCircleRedRend = pointCircleRed.GetComponent<Renderer>();
		
		_lineRend = thresholdCircle.GetComponent<LineRenderer>();

		timerCircle = GameObject.Find("Player_timerCircle").GetComponent<dogPlayerTimerCircle>();
		
		stuckParent = transform.Find("Player_stuckParent");
		
		_shadow = GameObject.Find("Player_shadow").transform;
		_shadowRend = _shadow.GetComponent<Renderer>();
		rigidBod2D = GetComponent<Rigidbody2D>();
		
	}

	/// <summary>
	/// Monitors the threshold changes and copies previous threshold circles.
	/// </summary>
	void ThresholdMonitor(){

		_currentThreshold = _theGame.playerThreshold;

		// Colour and width show the direction of change: palette 2 while growing, 4 while
		// shrinking, back to 10 and thin once steady.
		if (_currentThreshold > _lastThreshold){
			thresholdGrowing = true;
			thresholdShrinking = false;
			_lineRend.SetColors(_theGame.colorManager.palette[2],_theGame.colorManager.palette[2]);
			_lineRend.SetWidth(_lineMed, _lineMed);
		}
		else if (_currentThreshold < _lastThreshold){
			thresholdShrinking = true;
			thresholdGrowing = false;
			_lineRend.SetColors(_theGame.colorManager.palette[4],_theGame.colorManager.palette[4]);
			_lineRend.SetWidth(_lineMed, _lineMed);
		}
		else if (thresholdShrinking || thresholdGrowing){
			thresholdShrinking = false;
			thresholdGrowing = false;
			_lineRend.SetColors(_theGame.colorManager.palette[10],_theGame.colorManager.palette[10]);
			_lineRend.SetWidth(_lineThin, _lineThin);
		}

		_lastThreshold = _currentThreshold;

		// A fading copy ring is spawned each time the threshold has moved more than 0.2 since the
		// last copy, e.g. from 3.0 to 3.25.
		if (Mathf.Abs(_lastThresholdCopy - _theGame.playerThreshold) > _thresholdCopyRate){
			Instantiate(_theGame.prefabList.thresholdCopyPrefab, transform.position, Quaternion.identity);
			_lastThresholdCopy = _theGame.playerThreshold;
			}

		}

	/// <summary>
	/// Updates the threshold circle.
	/// </summary>
	void UpdateThresholdCircle(){

		thresholdCircle.localScale = Vector3.one * _theGame.playerThreshold;

		// thresholdScalingAcive is cleared at the end of every frame, so callers must set it again
		// each frame to hold the threshold away from its default.
		if (_theGame.playerThreshold != _theGame.playerThresholdDefault && !_theGame.thresholdScalingAcive){
			if (_theGame.playerThreshold > _theGame.playerThresholdDefault){
				// Snaps to the default when one step would pass it, so the threshold never
				// overshoots and keeps swinging.
				if ((_theGame.playerThreshold - _theGame.playerThresholdDefault) < _theGame.playerThresholdHealRate * Time.deltaTime){
					_theGame.playerThreshold = _theGame.playerThresholdDefault;
				}
				else {
					_theGame.playerThreshold -= _theGame.playerThresholdHealRate * Time.deltaTime;
				}
			}
			if (_theGame.playerThreshold < _theGame.playerThresholdDefault){
				if ((_theGame.playerThresholdDefault - _theGame.playerThreshold) < _theGame.playerThresholdHealRate * Time.deltaTime){
					_theGame.playerThreshold = _theGame.playerThresholdDefault;
				}
				else {
					// Growing back to the default runs at a third of the shrink rate.
					_theGame.playerThreshold += _theGame.playerThresholdHealRate * Time.deltaTime * 0.33f;
				}
			}
		}
		
		_theGame.thresholdScalingAcive = false;
	}

	/// <summary>
	/// Updates the shadow.
	/// </summary>
	void UpdateShadow(){

		if (!_shadow.gameObject.activeSelf) _shadow.gameObject.SetActive(true);
		_shadowRend.enabled = _playerRend.enabled;
		_shadow.position = transform.position + _theGame.shadowLength;
		_shadow.rotation = transform.rotation;

	}

	/// <summary>
	/// Updates the point circles.
	/// </summary>
	void UpdatePointCircles(){
		
		Vector3 workingVector;
		if (_theGame.maxPoints != 0 && _theGame.points > 0) {
			// The green circle's scale is points divided by maxPoints times the threshold, e.g. 5
			// of 10 points at threshold 3 gives 1.5. Negative points use maxRedPoints instead.
			workingVector = Vector3.one * (Mathf.Abs (_theGame.points) / _theGame.maxPoints) * _theGame.playerThreshold;
		} else if (_theGame.maxPoints != 0 && _theGame.points < 0){
			// Only the maxPoints guard applies here, not maxRedPoints.
			workingVector = Vector3.one * (Mathf.Abs (_theGame.points) / _theGame.maxRedPoints) * _theGame.playerThreshold;
		} else {
			workingVector = Vector3.zero;
		}
		pointCircle.localScale = Vector3.Lerp (pointCircle.localScale, workingVector, pointCircleScaleSpd * Time.deltaTime);
		
		if (_theGame.redPoints > 0) {
			workingVector = Vector3.one * (_theGame.redPoints / _theGame.maxRedPoints) * _theGame.playerThreshold;
		} else {
			workingVector = Vector3.zero;
		}
		pointCircleRed.localScale = Vector3.Lerp (pointCircleRed.localScale, workingVector, pointCircleScaleSpd * Time.deltaTime);
		
	}

	// Called in game script
	//Scale on circles is finnicky, this just fixes the absence of it
	public void FixPointCircleForEndScoring(bool win){

		if (win){
			pointCircle.localScale = Vector3.one * _theGame.playerThreshold;
		}
		else{
			pointCircleRed.localScale = Vector3.one * _theGame.playerThreshold;
		}

	}

	/// <summary>
	/// Resets the threshold circle.
	/// </summary>
	public void ResetThresholdCircle(){

		thresholdCircle.localScale = Vector3.one * _theGame.playerThreshold;
		
		_lineRend.SetWidth(_lineThin, _lineThin);
		_lineRend.SetColors(_theGame.colorManager.palette[10],_theGame.colorManager.palette[10]);

		thresholdGrowing = false;
		thresholdShrinking = false;

		_lastThresholdCopy = _theGame.playerThreshold;
		_lastThreshold = _theGame.playerThreshold;
		_currentThreshold = _theGame.playerThreshold;

	}
	
	/// <summary> 
	/// Shakes the previously stuck dots off.
	/// </summary>
	public void ShakeDotsOff(){

		foreach (dogDot dot in stuckDots) {

			// Set Layer
			dot.gameObject.layer = 11;

			// Shift from whale child to current level child
			dot.transform.parent = _theGame.levelManager.currentLevel.transform;

			// Make dynamic
			dot.rigidBod2D.bodyType = RigidbodyType2D.Dynamic;

			// Set various dot stuff
			dot.stuck = false;
			// The transfer delay stops a dot from sticking straight back on after being thrown
			// off.
			dot.transferDelayClock = _theGame.stickyDotContactDelay;
			
			// Throw Away
			Vector3 workingVec = dot.transform.position - transform.position;
			// Dots with no start speed are given stuckThrowAway so every dot flies outward from
			// the player's centre.
			if (dot.startSpd == 0){
				dot.startSpd = _theGame.stuckThrowAway;
			}
			dot.rigidBod2D.velocity = new Vector2(workingVec.x, workingVec.y).normalized * dot.startSpd;



			// Switch Colliders
			dot.TransferStuckCollider(false);
			
			// dot render back in
			dot.dotRender.localPosition = Vector3.forward * 0.2f;
			
			// Short Circuit for Dead Sticky Sliders
			if (dot.deadStickySlider){
				dot.startSpd = 0;
			}
			else{
				dot.rigidBod2D.mass = 1;
				dot.rigidBod2D.drag = 0;
			}
			if (dot.seeker){
				dot.KnockOutDot();
			}
			
		}
		
		// Clear the ones to update list
		stuckDots.Clear();
		
		// Camera shake
		_theGame.camHolder.position += new Vector3(Random.Range(-2f,2f), Random.Range(-2f,2f), 0);
		
		// Sound
		_theGame.soundManager.PlayShakeOff();
		
	}
	
	void RedPointParticles(){
		
		if (_theGame.redDecayAmount > 0){
			// The clock drops by redDecayAmount each frame, so a larger decay spawns red particles
			// more often; at 35 a particle comes every 35 units of decay.
			_redDecayClock -= _theGame.redDecayAmount;
			if (_redDecayClock <= 0){
				Transform trans = Instantiate(_theGame.prefabList.pointParticlePrefab, transform.position, Quaternion.identity) as Transform;
				dogPointParticle script = trans.GetComponent<dogPointParticle>();
				script.particleType = "red decay";
				script.spawnPoint = transform;
				trans.localScale = Vector3.zero;
				_redDecayClock = _redDecayRate;
			}
		}
		
	}

	/// <summary>
	///  Called from the player trigger when it hits a normal dot. Pushes player away from that thing, if it was bouncy it pushes less
	/// </summary>
	public void DotContactThrowback(Collider2D thing, bool knockout){
		
		dogDot script = thing.GetComponent<dogDot>();
		
		Vector3 vec = transform.position - thing.transform.position;

		// Scales throwBack by DotScale
		float dotScaler;
		// Dots smaller than the default radius push the player back in proportion to their size;
		// larger dots push at full strength.
		if (thing.transform.localScale.x < _theGame.defaultDotRadius){
			dotScaler = thing.transform.localScale.x / _theGame.defaultDotRadius;
		}
		else if (script.glass){
			dotScaler = 0.7f;
		}
		else if (script.frozen){
			dotScaler = 0.85f;
		}
		else{
			dotScaler = 1;
		}
		
		Vector3 wP = vec.normalized * _theGame.basicDotThrowBack * dotScaler;
		_theGame.inputManager.throwingDir = new Vector2(wP.x, wP.y);
		
		// Take it back to menial labour
		if (script.interactable && knockout){
			
			// Only blue and grey interactable dots are knocked out by name on contact.
			if (thing.name.Contains("Blue") || thing.name.Contains("Grey")){
				script.KnockOutDot();
			}
		}
		if (knockout && script.seeker){
			script.KnockOutDot();
		}
		
		// Delay and bounce
		script.transferDelayClock += _theGame.basicDotContactDelay;
		script.scaleBounce = true;
		_theGame.camHolder.position += vec.normalized * 0.8f;
		
		// SoundFX, but Glass makes its own
		if (!script.glass && !script.frozen){
			_theGame.soundManager.PlayDotBasicBounce();
		}
		
	}

	public void KillStuckDots () {
		
		if (stuckParent.childCount > 0) {
			dogDot[] arr = stuckParent.GetComponentsInChildren<dogDot>();
			for (int g = 0; g < arr.Length; g++) {
				arr[g].dying = true;
			}
		}
	}

	// Stick Dots
	public void StickyDotContact(Collider2D thing){
		
		// Queue for sticking in FixedUpdate
		dotsToStick.Add (thing);
		
	}
	void UpdateStuckDot(Collider2D thing){
		
		dogDot script = thing.GetComponent<dogDot>();
		
		// Freeze in place
		thing.gameObject.layer = 12;
		script.rigidBod2D.bodyType = RigidbodyType2D.Kinematic;
		script.rigidBod2D.angularVelocity = 0;
		script.rigidBod2D.velocity = Vector2.zero;
		thing.transform.parent = stuckParent;
		script.stuck = true;
		script.dotRender.localPosition = Vector3.forward;
		
		// Interaction
		if (script.interactable){
			script.interacting = true;
		}
		
		// Add to Lists
		stuckDots.Add(script);
		
		// Switch Colliders
		script.TransferStuckCollider(true);
		
		// Sound!
		_theGame.soundManager.PlayDotStick();
		
	}

}
