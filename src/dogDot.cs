/*
 * Runs one dot in the playfield: it wires itself to child transforms and the scene's "TheGame"
 * script, picks meshes, materials and colors from tokens in its GameObject name, then trades
 * points with the player, moves, scales, recolors and finally destroys itself. Awake registers the
 * dot in the game's allDots list and Start builds everything else, so the first LateUpdate can
 * pair keys with locked dots once every Awake has run. Each frame Update handles the player
 * threshold and point transfer, FixedUpdate handles pause caching and the start-speed ramp, and
 * LateUpdate handles greying out, dying, scaling, screen bounds, color and LOD. Other dots
 * recognise each other by name substrings such as "Blue", "Red", "Grey", "_sticky", "_glass" and
 * "_frozen", so renaming a dot changes how it is treated everywhere.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs a LineRenderer, Rigidbody2D and Collider2D on this GameObject, children at "Dot_render",
/// "Dot_render/Dot_inner", "Dot_render/Dot_timer", "Dot_shadow", "StuckCollider" and
/// "Dot_spawnPoint_parent", and a scene object named "TheGame" holding a dogGameScript; LoadObjects
/// throws if any of these is missing.
/// </summary>
public class dogDot : MonoBehaviour
{
	[Header("Loaded Objects")]
	dogGameScript _theGame;
	dogLevels _currentLevel;
	Transform _playerTrans;
	[HideInInspector]
	public Transform childDot, dotRender;
	LineRenderer _lineRend;
	LineRenderer _glassLine;
	/// <summary>
	/// Drawn as a shrinking arc by KnockOutManagement while the dot is knocked out.
	/// </summary>
	LineRenderer _knockoutTimer;
	public dogDotCircle dotCircle;
	Transform _frozenBorder;
	public Transform shadow;
	Transform _lockedDot;
	Transform _eye;
	Renderer _eyeRend;
	dogDotEye _eyeScript;
	/// <summary>
	/// Normally a disabled child; TransferStuckCollider hands it to the player while this dot is
	/// stuck, and OnDestroy destroys it if it is still held there.
	/// </summary>
	Collider2D _stuckCollider;
	/// <summary>
	/// The trail and border exist only for onPath or slider dots, so every use of them sits behind
	/// those flags or a null check.
	/// </summary>
	TrailRenderer _dotTrail;
	Transform _dotBorder;

	[Header("Renderers")]
	Renderer _childDotRend;
	Renderer _dotRenderRend;
	Renderer _shadowRend;
	Renderer _dotBorderRend;
	Renderer _lockedDotRend;
	public Renderer eyePupilRend;
	[HideInInspector]
	public Rigidbody2D rigidBod2D;
	public Collider2D col2d;

	[Header("Dot Stats")]
	public bool interactable;
	bool _frozeInteractable;
	public bool interacting;
	/// <summary>
	/// Starts at whatever the prefab holds and Start adds startPoints; reaching exactly zero makes
	/// LateUpdate grey the dot out.
	/// </summary>
	public float currentPoints;
	public float startPoints = 1000f;
	/// <summary>
	/// Points per second at full distanceMult, e.g. 3000 * 1 * 0.016 s gives 48 points that frame.
	/// </summary>
	public float transferRate = 3000f;
	/// <summary>
	/// Captured from localScale.x in Start before the scale is zeroed for the grow-in.
	/// </summary>
	public float radiusStart;
	public float radiusCurrent;
	/// <summary>
	/// Scale the dot swells to while being drained: always radiusCurrent + 0.5.
	/// </summary>
	float _radiusActivated;
	/// <summary>
	/// LateUpdate eases localScale toward this value; ActiveSwell chooses it unless a bounce is
	/// playing.
	/// </summary>
	public float radiusTarget;
	/// <summary>
	/// Last frame's scale, used as the dot's edge offset when measuring distance to the player.
	/// </summary>
	float _radius;
	float _maxChildRadius;
	/// <summary>
	/// Extra radius: 0.5 while locked, and it grows by 0.0007 per point a red dot absorbs.
	/// </summary>
	float _radiusMod;
	/// <summary>
	/// Threshold change per transferred point, e.g. 48 points move playerThreshold by 0.144.
	/// </summary>
	float _thresholdScaleRate = 0.003f;
	float _swellSpd = 15f;
	float _scaleSpd = 15f;
	/// <summary>
	/// Halves the grow-in speed until the level starts, then LateUpdate pins it at 1.
	/// </summary>
	float _startScaleSpdMod = 0.5f;
	public bool definedStartDir;
	/// <summary>
	/// knockoutClock counts down from knockoutClockMax; any nonzero value makes Update run
	/// KnockOutManagement.
	/// </summary>
	public float knockoutClock, knockoutClockMax;
	public bool knockedOut;
	public float changingColorCooldown;

	[Header("Dot types")]
	public bool basic;
	public bool sticky;
	public bool grower;
	public bool shrinker;
	public bool bumper;
	public bool frozen;
	public bool glass;
	public bool locked;
	public bool key;
	public bool seeker;
	public bool seekerLocker;
	public bool repulser;
	public bool slider;
	public bool deadStickySlider;

	[Header("Interacting stuff")]
	[HideInInspector]
	public Vector3 dotToPlayer;
	dogDot _transferTo;
	/// <summary>
	/// 0 at the threshold edge rising to 1 near contact; scales both the transfer rate and red-dot
	/// priority.
	/// </summary>
	public float distanceMult;
	public bool activated;
	/// <summary>
	/// While stuck the dot keeps draining at a fixed 15% rate whatever the distance and keeps its
	/// current radius.
	/// </summary>
	public bool stuck;
	public Transform lineTarget;
	public Transform[] spawnPoints = new Transform[3];
	public Color _lineColor;
	public Color _lineColorCurrent;
	/// <summary>
	/// While positive no points move and activated is forced false; KnockOutManagement clears it
	/// when a knockout ends.
	/// </summary>
	public float transferDelayClock;
	[HideInInspector]
	public float otherLineEndWidth;
	/// <summary>
	/// A budget spent by transferred points, e.g. with a spawn rate of 100 and 48 points a frame it
	/// reads 100, 52, 4, -44 and the fourth frame spawns a particle and refills.
	/// </summary>
	float _spawnPointClock;
	public Transform spawnPointParent;

	/// <summary>
	/// Two-way links: a key lists its targets in locking and each target lists its keys in
	/// lockedBy; a locked dot frees itself once lockedBy is empty.
	/// </summary>
	public List<dogDot> lockedBy = new List<dogDot>();
	public List<dogDot> locking = new List<dogDot>();
	/// <summary>
	/// On its first frame a key links to every locked dot whose lockNumber equals its keyNumber.
	/// </summary>
	public int keyNumber, lockNumber;
	/// <summary>
	/// Set once this key has let go of its dots.
	/// </summary>
	public bool killDashedLines;
	/// <summary>
	/// Holds the interactable value taken away while locked so the unlock can restore it.
	/// </summary>
	bool _bufferInteractable;
	/// <summary>
	/// Non-blue, unlocked, non-locker keys release their dots after this much game time; blue keys
	/// release only when they grey out or die.
	/// </summary>
	float _unlockClock = 0.25f;
	/// <summary>
	/// True when the last release freed a dot, which keeps LastPointBurst from also playing the
	/// absorb sound.
	/// </summary>
	bool _unlockingADot;

	public bool inSafeZone;

	/// <summary>
	/// While positive, a stuck dot hitting this glass dot does not break it.
	/// </summary>
	public float glassBreakCooldown;
	float _repulserEffectSpawnClock;
	public bool repulsing;
	/// <summary>
	/// 0 at the threshold edge up to 1 near the player; scales the push in RepulserStuff.
	/// </summary>
	public float repulseStr;

	[HideInInspector]
	public bool oneHitKill;

	Color _defaultColor;
	Color _defaultColorIn;
	Color _stuckColor;
	Color _stuckColorIn;
	/// <summary>
	/// Stuck tint multiplier; basic dots dim much more, to 0.3.
	/// </summary>
	float _dim = 0.75f;
	Color _seekerEyeKnockoutColor;
	/// <summary>
	/// The dead colors are the defaults multiplied by the game's clearAlpha; ManageColor fades
	/// toward them while dying.
	/// </summary>
	Color _deadDotColor;
	Color _deadDotColorIn;
	Material _glassLock_mat;
	float _lineOpacityVar;

	[Header("Dying dot stuff")]
	public bool dying;
	float _dyingClock;
	[HideInInspector]
	public float dyingSpd = 2f;
	public float itemSpawnChance;
	float _itemSpawnCalc;
	/// <summary>
	/// Keeps the hourglass from spawning twice.
	/// </summary>
	bool _spawnedItem;

	[Header("Physics stuff")]
	public bool variableStartSpd = true;
	/// <summary>
	/// True while the start-speed ramp runs; FixedUpdate turns it off when _startSpdUpClock reaches
	/// 1.
	/// </summary>
	public bool _startSpdUp = true;
	float _sliderGravity = 15f;
	float _sliderDragMult = 1.5f;

	[Header("Slow down stuff")]
	public bool slowDown;
	public float slowDownTarget;

	/// <summary>
	/// Normalized initial heading, either set in the inspector or derived from the player direction
	/// in Start.
	/// </summary>
	public Vector3 startVector;
	/// <summary>
	/// Cruise speed; zero marks a stationary dot, which skips the ramp, wall handling and speed
	/// restore on collision.
	/// </summary>
	public float startSpd;
	/// <summary>
	/// Ramp input from 0 to 1, advanced 1.5 per second, so the ramp lasts about two thirds of a
	/// second.
	/// </summary>
	public float _startSpdUpClock;
	public bool onPath;
	public dogDotPath thePath;
	Vector3 _previousVelocity;
	/// <summary>
	/// When set, the dot is snapped to this transform's x and y every physics step.
	/// </summary>
	public Transform followThisThing;

	[Header("Seeker Movement stuff")]
	float _wonderClock;
	public Vector2 seekerTarget;
	/// <summary>
	/// The dot a seeker locker is chasing; null makes SeekerMovement search again.
	/// </summary>
	public dogDot seekerTargetDot;
	public bool turnOffSeeking;
	/// <summary>
	/// Random offset from the player that makes seekers wander rather than aim straight at it.
	/// </summary>
	Vector2 _headingOffset = Vector2.zero;
	/// <summary>
	/// Speed factor eased toward 0.08 while knocked out and back toward 1 afterwards.
	/// </summary>
	float _seekerKnockOutSpdMod = 1f;
	float _seekerLockerSearchClock;

	bool _isPaused;
	Vector3 _cachedVelocity;
	/// <summary>
	/// Body type and velocity saved when the game pauses and restored when it resumes.
	/// </summary>
	RigidbodyType2D _cachedKinematic;
	float _velocityCap;

	[Header("Distance to player")]
	public float distance;

	[Header("Mesh stuff")]
	bool _lodActive;
	/// <summary>
	/// Starts at 2, so a dot sized in the middle band keeps its prefab mesh until it crosses a
	/// band.
	/// </summary>
	public int lodLevel = 2;
	/// <summary>
	/// False for growers and shrinkers so LOD swaps leave their inner icon mesh alone.
	/// </summary>
	bool _basicInnerMesh = true;
	MeshFilter[] _basicLODs;
	MeshFilter _mf, _mfInner, _mfShadow;
	/// <summary>
	/// Lock wiring runs in the first LateUpdate, after every dot's Awake has added itself to
	/// allDots.
	/// </summary>
	bool _firstFrame = true;
	/// <summary>
	/// Direction arrow shown before launch; it shrinks during the ramp and is destroyed when the
	/// ramp ends.
	/// </summary>
	Transform _arrow;
	float _v;
	float _lastVelocity;
	
	dogPointParticle pp;
	dogParticleBurst particleBurst;

	[HideInInspector]
	public bool scaleBounce, scalerPulseBounce;
	[HideInInspector]
	public float scaleClock, scalerPulseClock;
	/// <summary>
	/// Value the pulse clock returns to; the grower's -0.35 holds the curve at its start for about
	/// 0.22 s between pulses.
	/// </summary>
	float _scalerPulseBounceDelay;

	/// <summary>
	/// Tag from whoever spawned the dot; Start, SeekerMovement, BreakGlass and FrozenBreak each
	/// compare it against their own strings.
	/// </summary>
	public string messageFromSpawner;
	public bool muteGlassBreak;

	void Awake()
	{
		//SET UP ---------------------------------------- SET UP ------
		LoadObjects();

		//TURN ON/OFF SHADOWS
		if (!dogGameScript.shadowsOn)
			shadow.gameObject.SetActive (false);
		
		// Registering in Awake rather than Start guarantees every dot is in allDots before any
		// first-frame key scan reads it.
		_theGame.allDots.Add(this);
	}

	void Start()
	{
		// Must come first: the frozen border, locked overlay and trail border all copy _mf.mesh
		// later in Start.
		UpdateMesh ();

		// Grey dots are inert unless they change the threshold.
		if (this.name.Contains ("Grey")) {
			if (!grower && !shrinker) {
				interactable = false;
			}
		}

		if (!interactable)
			_childDotRend.enabled = false;

		//PAINT ME ME ME MEEE MEEEEEEE
		if (this.name.Contains ("Blue")) {
			// The color token in the name picks the transfer line color and both materials; a name
			// with none keeps its prefab materials.
			_lineColor = _theGame.colorManager.palette [2];
			_dotRenderRend.material = _theGame.matList.blueDot_mat;
			_childDotRend.material = _theGame.matList.blueDotIn_mat;
		}
		else if (this.name.Contains ("Red")) {
			_lineColor = _theGame.colorManager.palette [4];
			_dotRenderRend.material = _theGame.matList.redDot_mat;
			_childDotRend.material = _theGame.matList.redDotIn_mat;

		}
		else if (this.name.Contains ("Grey")) {
			_lineColor = _theGame.colorManager.palette [6];
			_dotRenderRend.material = _theGame.matList.greyDot_mat;
			_childDotRend.material = _theGame.matList.greyDotIn_mat;
		}

		if (glass) {
			// Keeps this instance's body material for the locked overlay, then lowers the body's
			// alpha to 80%.
			_glassLock_mat = this._dotRenderRend.material;
			_dotRenderRend.material.color = _dotRenderRend.material.color * new Color (1f, 1f, 1f, 0.8f);
			// The "_glass" suffix is what OnCollisionEnter2D checks to decide a stuck dot should
			// break this one.
			this.name = this.name += "_glass";
		}

		//SET UP POINT TRANS
		_spawnPointClock = _theGame.pointParticleSpawnRate;
		// Aims the spawn point parent at the player and places the three points on it.
		SetupPointTransferSpawnPoints ();

		//SET DOT OFFSETS
		if (this.name.Contains ("Blue"))
			dotRender.localPosition = Vector3.forward * 0.2f;
		else if (this.name.Contains ("Grey"))
			dotRender.localPosition = Vector3.forward * 0.5f;
		
		//SET UP START VECTOR
		if (!definedStartDir) {
			// The player direction is passed through Rotate with a random 20 to 340, leaving out
			// the narrow band around zero.
			dotToPlayer = _theGame.player.transform.position - this.transform.position;
			dotToPlayer.Normalize ();
			Vector2 startVec = new Vector2 (dotToPlayer.x, dotToPlayer.y).Rotate (UnityEngine.Random.Range(20f, 340f));
			startVector = new Vector3 (startVec.x, startVec.y, 0f);
		} else
			startVector = startVector.normalized;

		//SET UP STARTING POINTS AMOUNT
		this.currentPoints += startPoints;
		radiusStart = this.transform.localScale.x;
		radiusCurrent = radiusStart;
		this.radiusTarget = this.radiusCurrent;
		this.transform.localScale = Vector3.zero;

		//SET UP ARROW
		if (!frozen && startSpd > 0) {
			_arrow = Instantiate (_theGame.prefabList.dotArrowPrefab, transform.position, Quaternion.identity) as Transform;
			// The -90 makes the arrow's up axis follow startVector, e.g. a heading along +x gives
			// a z rotation of -90.
			float rot = Mathf.Atan2 (startVector.y, startVector.x) * Mathf.Rad2Deg - 90f;
			_arrow.eulerAngles = new Vector3 (0f, 0f, rot);
			_arrow.parent = transform;
			_arrow.transform.localPosition += Vector3.forward;
			_arrow.localScale = Vector3.one;
		}

		//SET VARIABLE START SPEED
		if (variableStartSpd) {
			// Seekers vary by 20% and others by 50%, rounded to two decimals, e.g. 8 * 1.234 =
			// 9.872 becomes 9.87.
			if (seeker)
				startSpd *= UnityEngine.Random.Range (0.8f, 1.2f);
			else
				startSpd *= UnityEngine.Random.Range (0.5f, 1.5f);
			startSpd = Mathf.Round (startSpd * 100f) / 100f;
		}

		//SET VELOCITY CAP
		_velocityCap = _theGame.dotVelocityCap;

		//SET BASIC ADDITIONS
		if (this.name.Contains ("Blue")) {
			// When the level sets no point goal, every blue dot's starting points add to the
			// points available.
			_theGame.blueDots.Add (this);
			if (_currentLevel.pointGoal == 0)
				_theGame.maxPoints += this.currentPoints;
		}

		//SET ITEM CHANCE
		if (this.name.Contains ("Blue"))
			itemSpawnChance = -1;
		else
			itemSpawnChance = -1;
		_itemSpawnCalc = UnityEngine.Random.Range (0f, 100f);

		//SET CHILDDOT START SIZE
		if (grower || shrinker) {
			// Growers and shrinkers start with a large inner icon, and grey ones show it in white.
			childDot.localScale = Vector3.one * 0.9f;
			if (this.name.Contains ("Grey"))
				_childDotRend.material = _theGame.matList.white_mat;
		}

		//SET CHILDCIRCLE MAX STARTING SIZE
		if (seeker || repulser)
			_maxChildRadius = 0.8f;
		else
			_maxChildRadius = childDot.localScale.x;

		//SET UP INTERACTING CHILD TO START RADIUS
		if (sticky)
			this.name = this.name += "_sticky";
		// Full points give _maxChildRadius and zero gives 0.05, e.g. half the points with a max of
		// 0.9 gives 0.475.
		float radius = Mathf.Lerp (0.05f, _maxChildRadius, this.currentPoints / startPoints);
		childDot.localScale = Vector3.one * radius;

		//SET UP GROWER BOUNCE
		if (grower)
			_scalerPulseBounceDelay = -0.35f;
		else if (shrinker)
			_scalerPulseBounceDelay = 0f;
		scalerPulseClock = _scalerPulseBounceDelay;

		//SET UP FROZEN
		if (frozen) {
			// The frozen shell copies the body mesh and sits slightly in front at 1.4 times size.
			_frozenBorder = Instantiate (_theGame.prefabList.frozenBorderPrefab, transform.position, Quaternion.identity) as Transform;
			_frozenBorder.parent = transform;
			_frozenBorder.localPosition = Vector3.back * 0.2f;
			_frozenBorder.localScale = Vector3.one * 1.4f;
			_frozenBorder.GetComponent<MeshFilter> ().mesh = _mf.mesh;

			this.name = this.name += "_frozen";
		}

		if (glass)
			GlassSetup ();
		if (seeker)
			SeekerSetup ();
		if (repulser)
			RepulserSetup ();
		// Runs after the mesh and material are final, because the lock overlay copies both.
		LockAndKeySetup ();

		// Captured only after every material choice above, since stuck and dead colors derive from
		// these.
		_defaultColor = _dotRenderRend.material.color;
		_defaultColorIn = _childDotRend.material.color;
		if(basic)
			_dim = 0.3f;
		_stuckColor = _defaultColor * new Color (_dim, _dim, _dim, 1f);
		_stuckColorIn = _defaultColorIn * new Color (_dim, _dim, _dim, 1f);
		_deadDotColor = _defaultColor * _theGame.clearAlpha;
		_deadDotColorIn = _defaultColorIn * _theGame.clearAlpha;
		// Knockout lasts 0.8 s for red, 1 s for grey, and 2 s for blue dots and every seeker.
		if (this.name.Contains ("Red") && !seeker)
			knockoutClockMax = 0.8f;
		else if (this.name.Contains ("Grey") && !seeker)
			knockoutClockMax = 1f;
		else
			knockoutClockMax = 2f;

		//KNOCKOUT TIMER
		_knockoutTimer.transform.localPosition = Vector3.back * 0.2f;
		if (this.name.Contains ("Grey"))
			_knockoutTimer.SetColors (_theGame.matList.lightGrey_mat.color, _theGame.matList.lightGrey_mat.color);
		else
			_knockoutTimer.SetColors (_defaultColorIn, _defaultColorIn);

		// "in wall" dots go to layer 19, never move and lose their center trigger; "That dot" gets
		// the fixed name a seeker tag searches for.
		if (messageFromSpawner == "in wall") {
			this.gameObject.layer = 19;
			startSpd = 0;
			transform.Find ("Dot_centerTrigger").gameObject.SetActive (false);
		} else if (messageFromSpawner == "That dot")
			this.name = "Dot_Blue_basic_thatDot";

		if (messageFromSpawner == "pusher dot")
			col2d.sharedMaterial = _theGame.noBounceMaterial;

		//SET UP ON PATH
		if (onPath || slider) {
			// Path and slider dots get a trail and a ring border; glass ones push both further
			// back and show a white inner circle instead.
			Transform trail = Instantiate (_theGame.prefabList.dotTrailPrefab, this.transform.position, Quaternion.identity) as Transform;
			trail.parent = dotRender;
			trail.localPosition = Vector3.forward * 0.2f;
			if (glass)
				trail.localPosition = Vector3.forward * 5.5f;

			if (glass) {
				childDot.localPosition = Vector3.forward * 5f;
				_childDotRend.enabled = true;
				_childDotRend.material.color = _theGame.matList.white_mat.color;
				_defaultColorIn = _childDotRend.material.color;
				_deadDotColorIn = _defaultColorIn * _theGame.clearAlpha;

				_maxChildRadius = 0.9f;
			}

			_dotTrail = trail.GetComponent<TrailRenderer> ();
			_dotTrail.enabled = false;
			if (this.name.Contains ("Blue"))
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [15]);
			else if (this.name.Contains ("Red"))
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [16]);
			else if (this.name.Contains ("Grey"))
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [17]);
			
			// The border shares the trail's material so its tint follows the trail color.
			_dotBorder = Instantiate (_theGame.prefabList.circle_iconPrefab, dotRender.position, Quaternion.identity) as Transform;
			_dotBorder.parent = dotRender;
			_dotBorder.localPosition = Vector3.forward * 0.1f;
			_dotBorderRend = _dotBorder.GetComponent<Renderer> ();
			_dotBorder.localScale = Vector3.one;
			_dotBorderRend.material = _dotTrail.material;
			_dotBorder.GetComponent<MeshFilter> ().mesh = _mf.mesh;
		}

		if (seeker || seekerLocker || onPath || slider) {
			// In tutorials these moving dots are held kinematic, and FixedUpdate keeps zeroing
			// their velocity.
			if (_theGame.levelManager.currentLevel.tutorial) {
				rigidBod2D.bodyType = RigidbodyType2D.Kinematic;
				rigidBod2D.angularVelocity = 0f;
				rigidBod2D.velocity = Vector2.zero;
			}
		}
    }
    
	void Update()
	{
		// After the first frame the locked check runs here each frame; the first frame is handled
		// in LateUpdate.
		if (!_firstFrame)
			LockAndKeyManagement ();

		//ADJUST RADIUS TO POINTS
		if (!stuck) {
			// Above the starting points the radius grows in proportion, clamped to 0.1–8, e.g.
			// radiusStart 1 at 2000 of 1000 points gives 2; at or below it the size holds.
			if (currentPoints <= startPoints)
				radiusCurrent = radiusStart + _radiusMod;
			else
				radiusCurrent = Mathf.Clamp (radiusStart * (currentPoints/startPoints) + _radiusMod, 0.1f, 8);
			this._radiusActivated = 0.5f + this.radiusCurrent;
		}

		//RADIUS LOOK AT PLAYER
		spawnPointParent.LookAt (_playerTrans);

		//INTERACION MANAGEMENT
		if (_theGame.playerThresholdTrig.col2ds.Contains (col2d)) {
			if (interactable)
				interacting = true;
			if (repulser)
				repulsing = true;
		} else if (!stuck) {
			if (interactable)
				interacting = false;
			if (repulser)
				repulsing = false;
		}

		//KNOCKOUT MANAGEMENT
		if (knockoutClock != 0)
			KnockOutManagement ();

		// A pending transfer delay blocks all interaction; with no interaction the particle budget
		// refills so the next contact starts fresh.
		if (transferDelayClock > 0) {
			transferDelayClock -= _theGame.myTimeDelta;
			activated = false;
		} else if ((interacting && !frozen) || repulsing)
			CheckForInteraction ();
		else
			_spawnPointClock = _theGame.pointParticleSpawnRate;

		if (repulsing)
			RepulserStuff ();
		else
			_repulserEffectSpawnClock = 0;

		//UNLOCK DOTS
		if (key && !name.Contains ("Blue") && !locked && !seekerLocker) {
			if (_unlockClock > 0)
				_unlockClock -= _theGame.myTimeDelta;
			else
				ReleaseLockedDots ();
		}

		UpdateInnerCircle ();

		if (!stuck)
			ActiveSwell ();

		// Read after scaling so next frame's distance math uses the current size.
		_radius = this.transform.localScale.x;

		if (glassBreakCooldown > 0)
			glassBreakCooldown -= _theGame.myTimeDelta;
    }

	void FixedUpdate ()
	{
		//SHUT DOWN DOTS DURING PAUSE
		if (_theGame.gamePaused && !_isPaused) {
			_cachedVelocity = rigidBod2D.velocity;
			_cachedKinematic = rigidBod2D.bodyType;
			rigidBod2D.bodyType = RigidbodyType2D.Kinematic;
			rigidBod2D.angularVelocity = 0;
			rigidBod2D.velocity = Vector2.zero;
			_isPaused = true;
		} else if (!_theGame.gamePaused && _isPaused) {
			rigidBod2D.bodyType = _cachedKinematic;
			rigidBod2D.velocity = _cachedVelocity;
			_isPaused = false;
		}

		//SLOW DOWN THE DOT
		if (slowDown)
			SlowDownDot ();

		//BASIC MOVEMENT
		if (_currentLevel.levelStarted && _startSpdUp && !frozen) {
			if (onPath || slider)
				_dotTrail.enabled = true;
			
			//SHRINK ARROW
			if (_arrow != null)
				_arrow.localScale = Vector3.Lerp (_arrow.localScale, Vector3.zero, 3.0f * Time.deltaTime);
			
			//SPEED UP
			if (_startSpdUpClock < 1) {
				_startSpdUpClock += 1.5f * Time.fixedDeltaTime;
			} else {
				_startSpdUp = false;

				//KILL ARROW
				if (_arrow != null) {
					Destroy (_arrow.gameObject);
					_arrow = null;
				}
			}
			
			if (startSpd != 0) {
				// A stopped body has no direction to scale, so a small force along startVector
				// gives it one; the speed set on this step stays zero until the force is applied.
				if (rigidBod2D.velocity == Vector2.zero)
					rigidBod2D.AddRelativeForce (startVector * 1f);
				// Speed is the curve's value at the ramp clock times startSpd, keeping the current
				// heading.
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * (startSpd * _theGame.theCurves.dotSpdUp.Evaluate (_startSpdUpClock));
			}
		}

		if (_currentLevel.levelStarted && !_isPaused && slider && !stuck)
			SliderMovement ();

		if (followThisThing != null)
			this.transform.position = new Vector3 (followThisThing.position.x, followThisThing.position.y, this.transform.position.z);
		
		// Kinematic bodies can still carry a velocity, so it is zeroed every step to keep them in
		// place.
		if (rigidBod2D.bodyType == RigidbodyType2D.Kinematic) {
			if (rigidBod2D.velocity != Vector2.zero)
				rigidBod2D.velocity = Vector2.zero;
			if (rigidBod2D.angularVelocity != 0)
				rigidBod2D.angularVelocity = 0;
		}
	}

    void LateUpdate()
	{
		if (_firstFrame) {
			// All dots have run Awake by now, so keys can find their locks in allDots.
			LockAndKeyManagement ();

			_dotRenderRend.enabled = true;
			_shadowRend.enabled = true;
			// Reads as interactable, or glass with an inner mesh, since && binds tighter than ||.
			if (interactable || glass && _mfInner.mesh != null)
				_childDotRend.enabled = true;
			_firstFrame = false;
		}

		// Runs every frame while points stay at zero, not just once.
		if (currentPoints == 0)
			GreyOutDot ();

		// Runs every frame while dying; KillDot destroys the GameObject only once the body has
		// faded out.
		if (dying)
			KillDot ();

		if (scaleBounce)
			BasicDotContactScaleBounce ();
		else if (scalerPulseBounce)
			ScalerPulseBounce ();

		if (_currentLevel.levelStarted)
			if (_startScaleSpdMod != 1.0f)
				_startScaleSpdMod = 1f;
		// Scaling waits until the level's waitClock reaches 0.2 and stops within 0.01 of the
		// target.
		if (Mathf.Abs (transform.localScale.x - radiusTarget) > 0.01f && _currentLevel.waitClock >= 0.2f)
			transform.localScale = Vector3.Lerp (transform.localScale, Vector3.one * radiusTarget, _scaleSpd * _startScaleSpdMod * _theGame.myTimeDelta);

		if (_dotBorder != null)
			if (transform.localScale.x != 0)
				_dotBorder.localScale = Vector3.one * (1f + (0.2f / transform.localScale.x));

		if (_currentLevel.levelStarted) {
			//STAY IN SCREEN
			if (!stuck && !dying && !_currentLevel.tutorial && startSpd > 0) {
				PreventEscape ();
				FixWallStick ();
			}

			ManagePositionAndSpeed ();
		}

		ManageColor ();

		if (dogGameScript.shadowsOn)
			UpdateShadow ();

		if (_lodActive)
			ManageLOD ();

		if (changingColorCooldown > 0) {
			changingColorCooldown -= _theGame.myTimeDelta;
		}
	}

	void LoadObjects()
	{
		// Every lookup here is by a fixed name, so renaming a child or "TheGame" breaks setup.
		_theGame = GameObject.Find ("TheGame").GetComponent<dogGameScript> ();
		_currentLevel = _theGame.levelManager.currentLevel;
		_playerTrans = _theGame.player.transform;

		childDot = this.transform.Find ("Dot_render/Dot_inner");
		_lineRend = this.GetComponent<LineRenderer> ();
		dotRender = this.transform.Find ("Dot_render");
		shadow = this.transform.Find ("Dot_shadow");
		_stuckCollider = this.transform.Find ("StuckCollider").GetComponent<Collider2D> ();
		_knockoutTimer = transform.Find ("Dot_render/Dot_timer").GetComponent<LineRenderer> ();

		_childDotRend = childDot.GetComponent<Renderer> ();
		_dotRenderRend = dotRender.GetComponent<Renderer> ();
		_shadowRend = shadow.GetComponent<Renderer> ();

		rigidBod2D = this.GetComponent<Rigidbody2D> ();
		col2d = this.GetComponent<Collider2D> ();

		spawnPointParent = this.transform.Find ("Dot_spawnPoint_parent");
		spawnPoints [0] = spawnPointParent.Find ("Dot_spawnPoint1");
		spawnPoints [1] = spawnPointParent.Find ("Dot_spawnPoint2");
		spawnPoints [2] = spawnPointParent.Find ("Dot_spawnPoint3");
	}

	void UpdateMesh()
	{
		_mf = dotRender.GetComponent<MeshFilter> ();
		_mfInner = childDot.GetComponent<MeshFilter> ();
		_mfShadow = shadow.GetComponent<MeshFilter> ();

		// The first three basic meshes are the LOD bands used by ManageLOD.
		_basicLODs = new MeshFilter[] {
			_theGame.dotMeshes [0],
			_theGame.dotMeshes [1],
			_theGame.dotMeshes [2],
			_theGame.dotMeshes [3]
		};

		// Priority is sticky, then glass, bumper, seeker locker, repulser; any other dot keeps its
		// mesh and gets size-based LOD.
		if (sticky) {
			if (bumper)
				_mf.mesh = _theGame.dotMeshes [7].mesh;
			else
				_mf.mesh = _theGame.dotMeshes [6].mesh;
		} else if (glass) {
			// Called before Start zeroes the scale, so this reads the prefab's scale.
			if (transform.localScale.x >= 1)
				_mf.mesh = _theGame.dotMeshes [5].mesh;
			else
				_mf.mesh = _theGame.dotMeshes [14].mesh;
		} else if (bumper) {
			_mf.mesh = _theGame.dotMeshes [4].mesh;
		} else if (seekerLocker) {
			_mf.mesh = _theGame.dotMeshes [13].mesh;
			_mfInner.mesh = _theGame.dotMeshes [13].mesh;
			_mfShadow.mesh = _theGame.dotMeshes [13].mesh;
		} else if (repulser) {
			_mf.mesh = _theGame.dotMeshes [12].mesh;
			_mfInner.mesh = _theGame.dotMeshes [12].mesh;
			_mfShadow.mesh = _mf.mesh;
		} else
			_lodActive = true;

		if (grower) {
			_mfInner.mesh = _theGame.dotMeshes [10].mesh;
			_basicInnerMesh = false;
		}

		if (shrinker) {
			_mfInner.mesh = _theGame.dotMeshes [11].mesh;
			_basicInnerMesh = false;
		}

		// The shadow always ends up matching the body mesh.
		_mfShadow.mesh = _mf.mesh;
	}

	void SetupPointTransferSpawnPoints()
	{
		spawnPointParent.LookAt (_playerTrans);
		// After the LookAt, the three points spread along the parent's local y and sit 0.75 toward
		// the player.
		spawnPoints [0].localPosition = new Vector3 (0, 0.4f, 0.75f);
		spawnPoints [1].localPosition = new Vector3 (0, 0, 0.75f);
		spawnPoints [2].localPosition = new Vector3 (0, -0.4f, 0.75f);
	}

	void LockAndKeySetup()
	{
		// Also reached at runtime through LockDot; the overlay sits just in front of the body and
		// shares its mesh and material.
		if (locked) {
			_lockedDot = Instantiate (_theGame.prefabList.lockedDotPrefab, this.transform.position, Quaternion.identity) as Transform;
			_lockedDot.parent = this.transform;
			_lockedDot.localScale = Vector3.one;
			_lockedDot.localPosition = dotRender.localPosition + Vector3.back * 0.15f;
			_lockedDotRend = _lockedDot.GetComponent<Renderer> ();
			_lockedDotRend.GetComponent<MeshFilter> ().mesh = _mf.mesh;

			if (glass) {
				_lockedDot.GetChild (0).GetComponent<Renderer> ().material = _glassLock_mat;
				_lockedDotRend.enabled = false;
			}

			_lockedDotRend.material = _dotRenderRend.material;

			_radiusMod = 0.5f;

			// Interactable is stashed so the unlock can restore it; a dot already inert keeps its
			// previous buffered value.
			if (interactable) {
				this.interactable = false;
				_bufferInteractable = true;
			}
		}
	}

	void LockAndKeyManagement()
	{
		if (key && _firstFrame) {
			for (int i = 0; i < _theGame.allDots.Count; i++) {
				if (_theGame.allDots [i].lockNumber == keyNumber && _theGame.allDots [i].locked) {
					_theGame.allDots [i].lockedBy.Add (this);
					locking.Add (_theGame.allDots [i]);
					
					Transform dashLine = Instantiate (_theGame.prefabList.dashedLinePrefab, transform.position, Quaternion.identity) as Transform;
					dashLine.parent = transform;
					dogDashedLine dashScript = dashLine.GetComponent<dogDashedLine> ();
					dashScript.thingA = transform;
					dashScript.thingB = _theGame.allDots [i].transform;
				}
			}
		}

		if (locked) {
			// Skipped on the first frame so keys have a chance to register before an empty
			// lockedBy counts as unlocked.
			if (lockedBy.Count == 0 && !_firstFrame) {
				this.locked = false;
				this.interactable = _bufferInteractable;
				this._radiusMod = 0;
				_lockedDot.GetComponent<dogLockedIcon> ().enabled = true;
				_childDotRend.enabled = true;

				if (seekerLocker || seeker) {
					// A seeker locked while stationary is given speed 8 and a fresh launch ramp on
					// release.
					if (startSpd == 0) {
						startSpd = 8f;
						_startSpdUpClock = 0f;
						_startSpdUp = true;
					}
				}
			}
		}
	}

	void LockDot(dogDot keyDot)
	{
		locked = true;

		if (grower) {
			dotCircle.lineRend.enabled = false;
		}

		LockAndKeySetup ();
		_theGame.soundManager.PlayDotLock ();
	}

	void ReleaseLockedDots()
	{
		if (key) {
			_unlockingADot = false;
			int unlocksCount = 0;
			for (int i = 0; i < locking.Count; i++) {
				// Seeker lockers never release red dots they locked.
				if (seekerLocker && locking [i].name.Contains ("Red"))
					continue;

				// A dot counts as freed only when this was its last key.
				locking [i].lockedBy.Remove (this);
				if (locking [i].lockedBy.Count == 0) {
					_unlockingADot = true;
					unlocksCount++;
				}
			}
			// Clearing key makes the release happen once; the unlock sound plays once per freed
			// dot, and only in the "Level In Game" phase.
			key = false;
			killDashedLines = true;

			if (_unlockingADot && dogGamePhases.gamePhase == "Level In Game") {
				for (int i = 0; i < unlocksCount; i++) {
					_theGame.soundManager.PlayDotUnlock ();
				}
			}
		}
	}

	void GlassSetup()
	{
		// Plain glass has no inner circle; glass that changes the threshold or moves on a path
		// reuses the body material inside.
		if (!grower && !shrinker && !onPath && !slider)
			_mfInner.mesh = null;
		else
			_childDotRend.material = _dotRenderRend.material;
		// Glass is never drained; it gives up its points only when BreakGlass runs.
		interactable = false;
	}

	void SeekerSetup()
	{
		//SPAWN AND HOOK UP EYE
		_eye = Instantiate (_theGame.prefabList.dotEyePrefab, childDot.position, Quaternion.identity) as Transform;
		_eye.parent = dotRender;
		_eyeRend = _eye.GetComponent<Renderer> ();
		if (glass)
			_eyeRend.enabled = false;
		eyePupilRend = _eye.Find ("Dot_eye_pupil").GetComponent<Renderer> ();

		if (seekerLocker) {
			// Seeker lockers go on layer 22, weigh 2 and are kept out of seekerDots, which lists
			// the seekers lockers hunt first.
			this.gameObject.layer = 22;
			rigidBod2D.mass = 2;
			_eye.GetComponent<MeshFilter> ().mesh = _theGame.dotMeshes [13].mesh;
		} else
			_theGame.seekerDots.Add (this);
	}

	void RepulserSetup()
	{
		_eye = Instantiate (_theGame.prefabList.dotEyePrefab, childDot.position, Quaternion.identity) as Transform;
		_eye.parent = dotRender;
		eyePupilRend = _eye.Find ("Dot_eye_pupil").GetComponent<Renderer> ();
		_eyeScript = _eye.GetComponent<dogDotEye> ();
		_eyeScript.repulser = true;
		_eye.GetComponent<MeshFilter> ().mesh = _theGame.dotMeshes [12].mesh;

		// Drag lets a repulser settle after being pushed away.
		rigidBod2D.drag = 0.7f;
	}

	void CheckForInteraction()
	{
		//CHECK FOR DISTANCE
		dotToPlayer = _playerTrans.position - this.transform.position;
		// Distance is measured to the dot's edge using last frame's scale.
		distance = dotToPlayer.magnitude - _radius;
		// Out of range drops interaction and removes this collider from the trigger list; in range
		// or stuck transfers.
		if (distance > _theGame.playerThreshold && !stuck) {
			interacting = false;
			repulsing = false;

			if(_theGame.playerThresholdTrig.col2ds.Contains(col2d))
				_theGame.playerThresholdTrig.col2ds.Remove (col2d);
		}
		else if (distance < _theGame.playerThreshold || stuck) {
			if (!dying && currentPoints > 0) {
				// Grey repulsers only push and never transfer points.
				if (!repulser || !this.name.Contains ("Grey")) {
					//TRANSFER ALLOW
					float transfering;
				
					if (stuck) {
						// Stuck dots drain at a flat 15% of transferRate, and the stuck collider
						// follows the dot's scale.
						transfering = transferRate * 0.15f * _theGame.myTimeDelta;
						_stuckCollider.transform.localScale = transform.localScale;
					} else if (!knockedOut) {
						if (!activated)
							activated = true;
						lineTarget = _theGame.player.transform;
						// e.g. threshold 3 and distance 1.4 give 1 - 1.5/3 = 0.5, so 3000 * 0.5 *
						// 0.02 s = 30 points, rounded up to whole points.
						distanceMult = 1f - Mathf.Clamp ((distance + 0.1f) / _theGame.playerThreshold, 0f, 1f);
						transfering = transferRate * distanceMult * _theGame.myTimeDelta;
						transfering = Mathf.Ceil (transfering);
					} else
						transfering = 0;
				

					if (_spawnPointClock > 0)
						_spawnPointClock -= transfering;
					else {
						SpawnPointParticle ();
						_spawnPointClock = _theGame.pointParticleSpawnRate;
					}


					if (_theGame.inGame) {
						// A dot can match more than one branch, e.g. a blue grower both scores and
						// widens the threshold.
						if (this.name.Contains ("Blue"))
							BlueInteraction (transfering);
						if (this.name.Contains ("Red"))
							RedInteraction (transfering);
						if (shrinker)
							ShrinkerInteraction (transfering);
						if (grower)
							GrowerInteraction (transfering);
					}
				} else {
					activated = false;
					_spawnPointClock = _theGame.pointParticleSpawnRate;
				}
			} else {
				activated = false;
				_spawnPointClock = _theGame.pointParticleSpawnRate;
			}
		} else {
			activated = false;
			_spawnPointClock = _theGame.pointParticleSpawnRate;
		}
	}

	void BlueInteraction(float transfering)
	{
		if (transferDelayClock > 0)
			transfering = 0;
		
		// Never takes more than remains, and each point scored also cuts 0.3 from the red total
		// while any remains.
		if (transfering >= this.currentPoints)
			transfering = this.currentPoints;
		
		_theGame.points += transfering;
		this.currentPoints -= transfering;
		if (_theGame.redPoints > 0f)
			_theGame.redPoints -= (transfering * 0.3f);
		_theGame.blueInteracting = true;
	}

	void RedInteraction(float transfering)
	{
		if (transferDelayClock > 0)
			transfering = 0;
		
		// Only the red dot with the highest distanceMult so far transfers fully; others at or
		// below that record give half.
		if (_theGame.redDotGreatestMult < distanceMult)
			_theGame.redDotGreatestMult = distanceMult;
		else
			transfering *= 0.5f;

		// currentPoints is left unchanged here, so the dot keeps feeding while _radiusMod swells
		// it.
		if(transfering > currentPoints)
			transfering = currentPoints;
		
		// 0.5% of the points becomes level time, e.g. 40 points add 0.2.
		float feedbackTransfer = transfering * 0.005f;
		_currentLevel.levelTime += feedbackTransfer;
		if (_theGame.dailyLevelManager.inDailyLevel)
			_theGame.dailyLevelManager.currentTime += feedbackTransfer;

		_theGame.redPoints += transfering;
		_theGame.uiManager.penaltyTextSpawnBuffer += feedbackTransfer;
		_radiusMod += transfering * 0.0007f;

		_theGame.redInteracting = true;

		if (_currentLevel.tutorial && !_currentLevel.tutRedAbsorbed)
			_currentLevel.tutRedAbsorbed = true;
	}

	void GreyGenericInteraction(float transfering)
	{
		if (transferDelayClock > 0)
			transfering = 0;

		if (transfering >= this.currentPoints)
			transfering = this.currentPoints;
		
		this.currentPoints -= transfering;
	}

	void ShrinkerInteraction(float transfering)
	{
		// Shrinks the threshold by points times 0.003 and never below the minimum, e.g. 48 points
		// remove 0.144.
		if (_theGame.playerThreshold > _theGame.playerThresholdMinMax [0])
			_theGame.playerThreshold -= transfering * _thresholdScaleRate;

		if (_theGame.playerThreshold < _theGame.playerThresholdMinMax [0]) {
			_theGame.playerThreshold = _theGame.playerThresholdMinMax [0];
		}

		_theGame.thresholdScalingAcive = true;
	}

	void GrowerInteraction(float transfering)
	{
		// Widens the threshold the same way, capped at the maximum.
		if (_theGame.playerThreshold < _theGame.playerThresholdMinMax [1])
			_theGame.playerThreshold += transfering * _thresholdScaleRate;

		if (_theGame.playerThreshold > _theGame.playerThresholdMinMax [1]) {
			_theGame.playerThreshold = _theGame.playerThresholdMinMax [1];
		}

		_theGame.thresholdScalingAcive = true;
	}

	void SpawnPointParticle()
	{
		// The int Range excludes its upper bound, so one of the three spawn points is picked.
		Transform spawnPoint = spawnPoints [UnityEngine.Random.Range (0, 3)];
		Vector3 offsetZ = Vector3.forward * (dotRender.position.z + 0.5f);
		Transform particle = Instantiate (_theGame.prefabList.pointParticlePrefab, spawnPoint.position + offsetZ, Quaternion.identity) as Transform;
		Renderer particleRend = particle.GetComponent<Renderer> ();
		if (this.name.Contains ("Blue"))
			particleRend.material = _theGame.matList.blueDot_mat;
		else if (this.name.Contains ("Red"))
			particleRend.material = _theGame.matList.redDot_mat;
		else if (this.name.Contains ("Grey"))
			particleRend.material = _theGame.matList.greyDot_mat;

		pp = particle.GetComponent<dogPointParticle> ();
		pp.particleType = "transfer";
		pp.startDot = this;
		pp.spawnPoint = spawnPoint;
		pp.player = _playerTrans;
		// Reads as (shrinker and not blue) or red: these particles run toward the dot instead of
		// away.
		if (shrinker && !name.Contains ("Blue") || name.Contains ("Red"))
			pp.reverse = true;
	}

	void UpdateInnerCircle()
	{
		// Eases the inner circle toward its point-based size each frame rather than jumping.
		float radius = Mathf.Lerp (0.05f, _maxChildRadius, this.currentPoints / startPoints);
		childDot.localScale = Vector3.Lerp (childDot.localScale, Vector3.one * radius, _swellSpd * _theGame.myTimeDelta);
	}

	void UpdateLine()
	{
		if (activated && transferDelayClock <= 0f) {
			_lineRend.enabled = true;
			_lineRend.SetPosition (0, (dotRender.position + Vector3.forward));
			_lineRend.SetPosition (1, (_playerTrans.position + Vector3.forward));
			_lineRend.SetWidth (childDot.lossyScale.x * 2, 0.1f);
			_lineOpacityVar = Mathf.Lerp (_lineOpacityVar, distanceMult, 3.0f * _theGame.myTimeDelta);
			_lineColorCurrent = _lineColor * new Color (1, 1, 1, _lineOpacityVar);
			_lineRend.SetColors (_lineColorCurrent, _lineColorCurrent);
		} else {
			_lineRend.enabled = false;
			_lineOpacityVar = 0f;
		}
	}

	void UpdateShadow()
	{
		// The shadow follows the body at the game's fixed shadow offset and size.
		shadow.position = dotRender.position + _theGame.shadowLength;
		shadow.localScale = dotRender.localScale;
	}

	void ActiveSwell()
	{
		// Swells while being drained or stuck, shrinks back otherwise; a running bounce keeps its
		// own target.
		if ((activated || stuck) && interacting && !frozen) {
			if (this.transform.localScale.x != this._radiusActivated) {
				if (!scaleBounce) {
					this.radiusTarget = this._radiusActivated;
					_scaleSpd = _swellSpd;
				}
			}
		}  else {
			if (this.transform.localScale.x != this.radiusCurrent) {
				if (!scaleBounce) {
					this.radiusTarget = this.radiusCurrent;
					_scaleSpd = _swellSpd;
				}
			}
		}
	}

	void RepulserStuff()
	{
		dotToPlayer = (_playerTrans.position - this.transform.position);
		distance = dotToPlayer.magnitude - _radius;
		//ADJUST FORCE BASED ON DISTANCE
		repulseStr = 1f - Mathf.Clamp ((distance + 0.1f) / _theGame.playerThreshold, 0f, 1f);

		if(!onPath)
			rigidBod2D.AddRelativeForce (-dotToPlayer.normalized * repulseStr * 100f);
		
		_eyeScript.lookAwayLag = 1;
		seekerTarget = _theGame.player.transform.position;

		//SPAWN A REPULSE EFFECT
		if (_repulserEffectSpawnClock < 0.1f) {
			_repulserEffectSpawnClock += _theGame.myTimeDelta;
		} else {
			_repulserEffectSpawnClock = 0;
			Transform effect = Instantiate (_theGame.prefabList.repulserEffect, transform.position + Vector3.back, Quaternion.identity);
			effect.localScale = transform.localScale * 0.8f;
		}
	}

	void BasicDotContactScaleBounce()
	{
		dotRender.localScale = Vector3.one * _theGame.theCurves.dotBounceCurve.Evaluate (scaleClock);
		// At 1.6 per second the bounce lasts about 0.63 s, and it cancels any pending pulse.
		scaleClock += 1.6f * _theGame.myTimeDelta;
		if (scaleClock >= 1f) {
			scaleClock = 0f;
			scaleBounce = false;
		}

		scalerPulseBounce = false;
	}

	public void TransferStuckCollider(bool giveAway)
	{
		// Handing the collider to the player's stuck parent lets the player collide with it;
		// taking it back disables it.
		if (giveAway) {
			_stuckCollider.transform.parent = _theGame.player.stuckParent;
			_stuckCollider.enabled = true;
		} else {
			_stuckCollider.transform.parent = this.transform;
			_stuckCollider.enabled = false;
		}
	}

	void ScalerPulseBounce()
	{
		if (grower) {
			// Growers pulse at 1.6 and shrinkers at 1.5 per second, each on its own curve and on
			// unscaled frame time.
			scalerPulseClock += Time.deltaTime * 1.6f;
			dotRender.localScale = Vector3.one * _theGame.theCurves.dotBorderBounce.Evaluate (scalerPulseClock);
			if (scalerPulseClock >= 1f) {
				scalerPulseClock = _scalerPulseBounceDelay;
				scalerPulseBounce = false;
			}
		}

		if (shrinker) {
			scalerPulseClock += Time.deltaTime * 1.5f;
			dotRender.localScale = Vector3.one * _theGame.theCurves.shinkerBounce.Evaluate (scalerPulseClock);
			if (scalerPulseClock >= 1f) {
				scalerPulseClock = _scalerPulseBounceDelay;
				scalerPulseBounce = false;
			}
		}
	}

	void ManagePositionAndSpeed()
	{
		//REDUCE DRAG ON STOP
		if (startSpd == 0 || frozen) {
			if (!onPath && !repulser && !slider && !seeker && !seekerLocker) {
				rigidBod2D.mass = 2;
				rigidBod2D.drag = 3;
			}
		}

		//SPEED CAP
		if (rigidBod2D.velocity.sqrMagnitude > Mathf.Pow (_velocityCap, 2))
			rigidBod2D.velocity = rigidBod2D.velocity.normalized * _velocityCap;
		if (sticky) {
			if (rigidBod2D.velocity.sqrMagnitude > Mathf.Pow (_theGame.stuckThrowAway, 2) && transferDelayClock > 0)
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * _theGame.stuckThrowAway;
		}
			
		// A seeker locker with seeking off polls every 0.5 s for a dot it could lock.
		if (seekerLocker && turnOffSeeking) {
			if (_seekerLockerSearchClock < 0.5f)
				_seekerLockerSearchClock += _theGame.myTimeDelta;
			else {
				_seekerLockerSearchClock = 0f;
				int startI = UnityEngine.Random.Range (0, _theGame.allDots.Count);
				for (int i = 0; i < _theGame.allDots.Count; i++) {
					// The index advances before the test, so the scan starts one past a random dot
					// and wraps around once.
					startI++;
					if (startI == _theGame.allDots.Count)
						startI -= _theGame.allDots.Count;

					if (_theGame.allDots [startI].interactable && !_theGame.allDots [startI].locked && !_theGame.allDots [startI].seekerLocker) {
						turnOffSeeking = false;
						seekerTargetDot = _theGame.allDots [startI];
						// Pushing i past Count ends the loop once a target is found.
						i = _theGame.allDots.Count + 1;
					}
				}
			}
		} else if (seeker && !turnOffSeeking && !locked) {
			SeekerMovement ();
		}
	}

	void SeekerMovement()
	{
		if (_wonderClock > 0)
			_wonderClock -= _theGame.myTimeDelta;
		else {
			_wonderClock = UnityEngine.Random.Range (1f, 1.75f);
			float myChance = 25f;
			// Every 1–1.75 s there is a 25% chance to start wandering by up to 15 on each axis, or
			// a 65% chance to stop if already wandering.
			if (this._headingOffset != Vector2.zero)
				myChance = 65f;
			if (UnityEngine.Random.Range (0f, 100f) < myChance) {
				if (this._headingOffset == Vector2.zero)
					_headingOffset = new Vector2 (UnityEngine.Random.Range (-15f, 15f), UnityEngine.Random.Range (-15f, 15f));
				else
					this._headingOffset = Vector2.zero;
			}
		}

		seekerTarget = (Vector2)_playerTrans.position + _headingOffset;

		if (messageFromSpawner == "Go after that one dot") {
			seekerTargetDot = GameObject.Find ("Dot_Blue_basic_thatDot").GetComponent<dogDot> ();
			messageFromSpawner = null;
		}

		if (seekerLocker && seekerTargetDot == null) {
			bool foundTarget = false;
			// Seeker lockers prefer an unlocked seeker, then any interactable unlocked dot that is
			// not a locker; finding nothing turns seeking off.
			if (_theGame.seekerDots.Count != 0) {
				int startI = UnityEngine.Random.Range (0, _theGame.seekerDots.Count);
				for (int i = 0; i < _theGame.seekerDots.Count; i++) {
					//LOOKING FOR OTHER LOCKERS FIRST
					if (!_theGame.seekerDots [startI].locked) {
						seekerTargetDot = _theGame.seekerDots [startI];
						//END LOOP ONCE FOUND
						i = _theGame.seekerDots.Count + 1;
						foundTarget = true;
					} else
						startI++;
				
					if (startI == _theGame.seekerDots.Count)
						startI -= _theGame.seekerDots.Count;
				}
			}

			if (!foundTarget) {
				int startI = UnityEngine.Random.Range (0, _theGame.allDots.Count);
				bool realTarget = false;
				for (int i = 0; i < _theGame.allDots.Count; i++) {
					if (_theGame.allDots [startI].interactable && !_theGame.allDots [startI].locked && _theGame.allDots [startI] != this && !_theGame.allDots [startI].seekerLocker) {
						//END LOOP ONCE FOUND
						i = _theGame.allDots.Count + 1;
						seekerTargetDot = _theGame.allDots [startI];
						realTarget = true;
					}
					startI++;
					if (startI == _theGame.allDots.Count)
						startI -= _theGame.allDots.Count;
				}

				if (!realTarget) {
					turnOffSeeking = true;
				}
			}
		}

		else if(seekerLocker) {
			// A chosen target overrides the wander point, and the chase is dropped once the target
			// stops being interactable.
			seekerTarget = seekerTargetDot.transform.position;
			if (!seekerTargetDot.interactable)
				seekerTargetDot = null;
		}

		Vector2 targetVec = seekerTarget - (Vector2)transform.position;
		float angle = Vector2.Angle (rigidBod2D.velocity, targetVec);
		targetVec = targetVec.normalized;
		Vector2 velocNorm = rigidBod2D.velocity.normalized;

		// dot and det are the cosine and cross product of the headings, so signedAngle's sign
		// tells which way to turn.
		float dot = velocNorm.x * targetVec.x + velocNorm.y * targetVec.y;
		float det = velocNorm.x * targetVec.y - velocNorm.y * targetVec.x;

		float signedAngle = Mathf.Atan2(det, dot);

		// Beyond 5 degrees off target the velocity turns at 90 degrees per second, or 120 for
		// lockers.
		if (angle > 5) {
			float rotSpd = 90f;
			if (seekerLocker)
				rotSpd = 120f;


			if (signedAngle > 0)
				rigidBod2D.velocity = rigidBod2D.velocity.Rotate (rotSpd * _theGame.myTimeDelta);
			else
				rigidBod2D.velocity = rigidBod2D.velocity.Rotate (-rotSpd * _theGame.myTimeDelta);
		}

		//SET SPD ON KNOCKOUT
		if (knockedOut) {
			// Speed is rescaled only while the factor is still easing, so once settled the physics
			// keeps the speed.
			if (_seekerKnockOutSpdMod > 0.1f) {
				_seekerKnockOutSpdMod = Mathf.Lerp (_seekerKnockOutSpdMod, 0.08f, 2.0f * _theGame.myTimeDelta);
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * startSpd * _seekerKnockOutSpdMod;
			}
		} else {
			if (_seekerKnockOutSpdMod < 0.99f) {
				_seekerKnockOutSpdMod = Mathf.Lerp (_seekerKnockOutSpdMod, 1.0f, 2.0f * _theGame.myTimeDelta);
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * startSpd * _seekerKnockOutSpdMod;
			}
		}
	}

	void SliderMovement()
	{
		// Input under 0.05 in magnitude is ignored; drag scales with size, e.g. scale 2 gives 1.5
		// * 2 * 1.5 = 4.5.
		if (_theGame.inputManager.accelInput.sqrMagnitude > 0.0025f) {
			float ratio = 1f;
			rigidBod2D.AddForce (_theGame.inputManager.accelInput * _sliderGravity * ratio * _theGame.myTimeDelta);
			rigidBod2D.drag = _sliderDragMult * transform.localScale.x * 1.5f;
		}
	}

	void FixWallStick()
	{
		float angle = Vector2.Angle (Vector2.up, rigidBod2D.velocity);

		// Only motion exactly along an axis is checked: vertical motion near a side wall gets a
		// sideways push, and horizontal motion near the top or bottom a vertical one.
		if (angle % 90f == 0f) {
			if (_theGame.screenHalfX - Mathf.Abs(transform.position.x) < _radius + 0.5f && angle != 90f) {
				_v = rigidBod2D.velocity.magnitude;
				if (transform.position.x > 0)
					rigidBod2D.AddForce (-Vector2.right * 50f);
				else
					rigidBod2D.AddForce (Vector2.right * 50f);
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * _v;
			}
			else if (_theGame.screenHalfY - Mathf.Abs(transform.position.y) < _radius + 0.5f && angle == 90f) {
				_v = rigidBod2D.velocity.magnitude;
				if (transform.position.y > 0)
					rigidBod2D.AddForce (-Vector2.up * 50f);
				else
					rigidBod2D.AddForce (Vector2.up * 50f);
				rigidBod2D.velocity = rigidBod2D.velocity.normalized * _v;
			}
		}
	}

	void PreventEscape()
	{
		// A dot past an edge is put back inside by its radius plus 0.2, e.g. half height 5 and
		// radius 1 give y = 3.8; z is reset to 0.
		if (transform.position.y > _theGame.screenHalfY)
			transform.position = new Vector3 (transform.position.x, _theGame.screenHalfY - _radius - 0.2f, 0);
		if (transform.position.y < -_theGame.screenHalfY)
			transform.position = new Vector3 (transform.position.x, -_theGame.screenHalfY + _radius + 0.2f, 0);
		if (transform.position.x > _theGame.screenHalfX)
			transform.position = new Vector3 (_theGame.screenHalfX - _radius - 0.2f, transform.position.y, 0);
		if (transform.position.x < -_theGame.screenHalfX)
			transform.position = new Vector3 (-_theGame.screenHalfX + _radius + 0.2f, transform.position.y, 0);
	}

	void ManageColor()
	{
		// Dying glass follows a curve for both color and scale, growing up to three times its size
		// as it fades.
		if (dying && glass) {
			_dyingClock += 4f * Time.deltaTime;
			_dotRenderRend.material.color = Color.Lerp (_defaultColor, _deadDotColor, _theGame.theCurves.basicFadeInOut.Evaluate (_dyingClock));
			transform.localScale = Vector3.one * (1f + _theGame.theCurves.basicFadeInOut.Evaluate (_dyingClock) * 2);
		}else if (dying) {
			_dotRenderRend.material.color = Color.Lerp (_dotRenderRend.material.color, _deadDotColor, dyingSpd * Time.deltaTime);
			_childDotRend.material.color = Color.Lerp (_childDotRend.material.color, _deadDotColorIn, dyingSpd * Time.deltaTime);
		}	else if (stuck || knockedOut) {
			// The 0.01 distance check stops the lerp once the color is close enough.
			if (((Vector4)(_dotRenderRend.material.color - _stuckColor)).magnitude > 0.01f) {
				_dotRenderRend.material.color = Color.Lerp (_dotRenderRend.material.color, _stuckColor, dyingSpd * Time.deltaTime * 2);
				_childDotRend.material.color = Color.Lerp (_childDotRend.material.color, _stuckColorIn, dyingSpd * Time.deltaTime * 2);
			}
		} else if (((Vector4)(_dotRenderRend.material.color - _defaultColor)).magnitude > 0.01f) {
			_dotRenderRend.material.color = Color.Lerp (_dotRenderRend.material.color, _defaultColor, dyingSpd * Time.deltaTime * 2);
			_childDotRend.material.color = Color.Lerp (_childDotRend.material.color, _defaultColorIn, dyingSpd * Time.deltaTime * 2);
		}

		if (seeker || repulser) {
			// Grey eyes get a fixed palette color; others share the body material so they follow
			// its fade.
			if (this.name.Contains ("Grey") && !dying)
				eyePupilRend.material.color = _theGame.colorManager.palette [7];
			else
				eyePupilRend.material = _dotRenderRend.material;
		}
	}

	public void SwitchToColor(string newColor)
	{
		// Records where a blue dot last switched away in levels that forbid blue switching.
		if (name.Contains ("Blue") && _theGame.levelManager.currentLevel.noBlueSwitching && _theGame.levelManager.currentLevel.notEnoughBluePossible)
			_theGame.lastDotToSwitchFromBlue = transform.position;

		//SET UP INTERACTION
		if (newColor == "Red" || (newColor == "Blue" && currentPoints > 0)) {
			if (!interactable) {
				if (!glass) {
					interactable = true;
				}
					_childDotRend.enabled = true;
			}
		} else if (newColor == "Grey") {
			if (interactable) {
				interactable = false;
					_childDotRend.enabled = false;
			}
		}

		if (newColor == "Red") {
			_defaultColor = _theGame.matList.redDot_mat.color;
			_defaultColorIn = _theGame.matList.redDotIn_mat.color;
			_knockoutTimer.SetColors (_defaultColorIn, _defaultColorIn);
			// Renaming is what actually changes the dot's behavior, since transfers, collisions
			// and particles all test the name.
			ReplaceColorName ("Red");
			_theGame.soundManager.PlayDotChangeColor ('r');
		} else if (newColor == "Blue" && currentPoints > 0) {
			_defaultColor = _theGame.matList.blueDot_mat.color;
			_defaultColorIn = _theGame.matList.blueDotIn_mat.color;
			_knockoutTimer.SetColors (_defaultColorIn, _defaultColorIn);
			ReplaceColorName ("Blue");
			_theGame.soundManager.PlayDotChangeColor ('b');
		} else if (newColor == "Grey") {
			_defaultColor = _theGame.matList.greyDot_mat.color;
			_defaultColorIn = _theGame.matList.greyDotIn_mat.color;
			ReplaceColorName ("Grey");
		}

		if(basic)
			_dim = 0.3f;
		// Stuck and dead colors are rebuilt from the new defaults, and ManageColor then fades the
		// renderers toward them.
		_stuckColor = _defaultColor * new Color (_dim, _dim, _dim, 1f);
		_stuckColorIn = _defaultColorIn * new Color (_dim, _dim, _dim, 1f);
		_deadDotColor = _defaultColor * _theGame.clearAlpha;
		_deadDotColorIn = _defaultColorIn * _theGame.clearAlpha;

		//TRAIL COLORS
		if (onPath || slider) {
			if (this.name.Contains ("Blue")) {
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [15]);
			} else if (this.name.Contains ("Red")) {
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [16]);
			} else if (this.name.Contains ("Grey")) {
				_dotTrail.material.SetColor ("_TintColor", _theGame.colorManager.palette [17]);
			}
			_dotBorderRend.material = _dotTrail.material;
		}
	}

	void ReplaceColorName(string newColor)
	{
		// Only the first color token found is replaced.
		if (this.name.Contains ("Red"))
			this.name = this.name.Replace ("Red", newColor);
		else if (this.name.Contains ("Blue"))
			this.name = this.name.Replace ("Blue", newColor);
		else if (this.name.Contains ("Grey"))
			this.name = this.name.Replace ("Grey", newColor);
	}

	void ManageLOD ()
	{
		if (basic) {
			// Bands are below 1, below 4.5 and above; meshes are swapped only when the band
			// changes.
			if (transform.localScale.x < 1f && basic) {
				if (lodLevel != 1) {
					_mf.mesh = _basicLODs [0].mesh;
					_mfShadow.mesh = _mf.mesh;
					if (_basicInnerMesh)
						_mfInner.mesh = _basicLODs [0].mesh;
					lodLevel = 1;
				}
			} else if (transform.localScale.x < 4.5f) {
				if (lodLevel != 2) {
					_mf.mesh = _basicLODs [1].mesh;
					_mfShadow.mesh = _mf.mesh;
					if (_basicInnerMesh)
						_mfInner.mesh = _basicLODs [1].mesh;
					lodLevel = 2;
				}
			} else {
				if (lodLevel != 3) {
					_mf.mesh = _basicLODs [2].mesh;
					_mfShadow.mesh = _mf.mesh;
					if (_basicInnerMesh)
						_mfInner.mesh = _basicLODs [2].mesh;
					lodLevel = 3;
				}
			}
		}
	}

	void KnockOutManagement()
	{
		//UPDATE CLOCK
		if (!inSafeZone)
			knockoutClock -= _theGame.myTimeDelta;

		//SET KNOCKOUT
		if (knockoutClock > 0 && !dying) {
			knockedOut = true;

			//KNOCKOUT TIMER
			if(!inSafeZone){
				_knockoutTimer.enabled = true;
				// The arc covers the remaining fraction of 360, e.g. 1 s left of 2 gives 180, with
				// its size tied to the dot's scale.
				dogLineEffects.MakeCircle (_knockoutTimer, 64,
					(knockoutClock / knockoutClockMax) * 360f,
					6f * transform.localScale.x,
					0.7f);
			}
		} else {
			// Ending a knockout also cancels any transfer delay, so draining can resume at once.
			knockedOut = false;
			knockoutClock = 0;
			_knockoutTimer.enabled = false;
			transferDelayClock = 0;
		}
	}

	public void KnockOutDot()
	{
		// A non-seeker red dot already knocked out is not refreshed; any other dot restarts the
		// full clock.
		if (!name.Contains ("Red") || !knockedOut || seeker)
			knockoutClock = knockoutClockMax;
	}

	void SlowDownDot()
	{
		// Drag stays at 0.9 until speed drops to the target, then drag is cleared and the request
		// ends.
		if (rigidBod2D.velocity.magnitude > slowDownTarget)
			rigidBod2D.drag = 0.9f;
		else {
			rigidBod2D.drag = 0;
			slowDown = false;
		}
	}

	void GreyOutDot()
	{
		_defaultColor = _theGame.colorManager.palette [6];
		_knockoutTimer.SetColors (_theGame.matList.lightGrey_mat.color, _theGame.matList.lightGrey_mat.color);

		if (slider || onPath) {
			_stuckColor = _defaultColor * new Color (_dim, _dim, _dim, 1f);
		}

		// Called every frame while points are zero, so each step here must tolerate repeating.
		_childDotRend.enabled = false;
		if (seekerLocker && this.gameObject.layer != 11) {
			this.gameObject.layer = 11;
		}
		ReleaseLockedDots ();

		if (name.Contains ("Blue")) {
			if (_theGame.blueDots.Contains (this))
				_theGame.blueDots.Remove (this);
			// The burst fires only on the first call, because interactable is cleared below.
			if (interactable && _theGame.inGame)
				LastPointBurst ();
			if (!name.Contains ("Grey"))
				SwitchToColor ("Grey");
		} else if (!name.Contains ("Grey"))
			SwitchToColor ("Grey");
		
		this.interactable = false;
		this.interacting = false;

		if (onPath || slider) {
			_dotTrail.enabled = false;
			if (!sticky)
				_dotBorderRend.enabled = false;
			else
				_dotBorderRend.material.SetColor ("_TintColor", _theGame.colorManager.palette [6]);
			// A dead slider stops; a sticky one is marked so it can be told apart later.
			if (slider) {
				startSpd = 0;
				slider = false;
				if (sticky)
					deadStickySlider = true;
			}
		}

		//kill ring
		if (grower || shrinker) {
			if (dotCircle != null)
				dotCircle.dying = true;
		}

		// The locker moves to layer 11 and stops looking for targets once grey.
		if (seekerLocker)
			turnOffSeeking = true;
	}

	public void BreakGlass()
	{
		// All remaining points hit the threshold, score or level time at once instead of over
		// time.
		if (grower)
			GrowerInteraction (currentPoints);

		if (shrinker)
			ShrinkerInteraction (currentPoints);

		if (this.name.Contains ("Blue")) {
			_theGame.points += currentPoints;
			currentPoints = 0;
			LastPointBurst ();
		} else if (this.name.Contains ("Red")) {
			float feedbackTransfer = 0f;
			if (oneHitKill)
				feedbackTransfer = _currentLevel.levelStartScore - _currentLevel.levelTime;
			else {
				// Red penalty is 1% of the points, or 0.5% for seekers, e.g. 1000 points add 10.
				feedbackTransfer = currentPoints * 0.01f;
				if (seeker)
					feedbackTransfer = currentPoints * 0.005f;
			}

			_currentLevel.levelTime += feedbackTransfer;
			_theGame.uiManager.penaltyTextSpawnBuffer += feedbackTransfer;
			LastPointBurst ();

			if (messageFromSpawner == "glass seeker and color shift")
				_theGame.maxPoints -= currentPoints;
		}

		if(!muteGlassBreak)
			_theGame.soundManager.PlayDotGlassBreak ();

		if (onPath)
			thePath.parentDot = null;
		// Setting dying hands the fade to ManageColor and the cleanup to KillDot in LateUpdate.
		dying = true;
	}

	void LastPointBurst()
	{
		// No burst from a dot already dying, and none once the game's burst limit is reached.
		if (!dying && _theGame.numberOfParticleBursts < _theGame.maxNumberOfParticleBursts) {
			Transform burst = Instantiate (_theGame.prefabList.particleBurstPrefab, this.transform.position + Vector3.forward, Quaternion.identity) as Transform;
			dogParticleBurst pb = burst.GetComponent<dogParticleBurst> ();
			pb.startThing = transform;
			pb.endThing = _theGame.player.transform;
			if (glass)
				pb.fromGlass = true;
			if (this.name.Contains ("Red"))
				pb.red = true;
			else if (this.name.Contains ("Grey"))
				pb.grey = true;

			if(!glass && !_unlockingADot)
				_theGame.soundManager.PlayDotFullAbsorb ();
		}
	}

	void SpawnItem()
	{
		if (!_spawnedItem) {
			Transform hourglass = Instantiate (_theGame.prefabList.itemHourglassPrefab, this.transform.position + Vector3.forward * 5f, Quaternion.identity) as Transform;
			hourglass.parent = this.transform.parent;

			_currentLevel.itemsSpawned [0] = true;
			_spawnedItem = true;
		}

		this.radiusStart = 0;
		this.interactable = false;
		this.col2d.enabled = false;
		if (this.transform.localScale.x < 0.001f)
			KillDot ();
	}

	void KillDot()
	{
		// Runs every frame while dying: collisions, shadow and border go off and locks are
		// released right away.
		if(onPath)
			_dotTrail.enabled = false;
		this.col2d.enabled = false;
		this._shadowRend.enabled = false;
		if(this._dotBorder != null)
			this._dotBorderRend.enabled = false;

		ReleaseLockedDots ();

		if (name.Contains ("Blue") && _theGame.blueDots.Contains (this))
			_theGame.blueDots.Remove (this);
		if (grower || shrinker) {
			if (dotCircle != null) {
				Destroy (dotCircle.gameObject);
				dotCircle = null;
			}
		}
		
		// The GameObject is destroyed only once ManageColor has faded the body below 0.01 alpha.
		if (this._dotRenderRend.material.color.a < 0.01f)
			Destroy (this.gameObject);

		if (_arrow != null)
			Destroy (_arrow.gameObject);

		if (frozen)
			FrozenBreak ();
	}

	public void FrozenBreak()
	{
		// Removing "_frozen" from the name stops collisions treating the dot as frozen.
		Destroy (_frozenBorder.gameObject);
		frozen = false;
		name = name.Replace("_frozen", string.Empty);

		// Moving dots lose the heavy drag a frozen dot gets in ManagePositionAndSpeed.
		if (startSpd > 0) {
			rigidBod2D.mass = 1;
			rigidBod2D.drag = 0;
		}

		if (messageFromSpawner == "frozen lattice" || messageFromSpawner.Contains("frozen cluster"))
			radiusStart = 0.8f;

		if(_theGame.inGame && !muteGlassBreak)
			_theGame.soundManager.PlayDotGlassBreak ();

		// The cooldown keeps a collision in the next 0.3 s from also breaking the glass.
		if (glass) {
			glassBreakCooldown = 0.3f;
		}
	}

	void OnCollisionEnter2D(Collision2D hit)
	{
		// A stuck dot carried by the player breaks frozen shells, joins other sticky dots and
		// breaks glass; frozen is checked first, so a frozen glass dot loses only its shell.
		if (stuck && hit.collider.name.Contains ("Dot")) {
			if (hit.collider.name.Contains ("frozen")) {
				_theGame.player.DotContactThrowback (hit.collider, false);
				hit.collider.GetComponent<dogDot> ().FrozenBreak ();
			} else if (hit.collider.name.Contains ("sticky")) {
				if(!hit.collider.GetComponent<dogDot>().frozen)
					_theGame.player.StickyDotContact (hit.collider);
			} else if (hit.collider.name.Contains ("glass")) {
				if (hit.collider.GetComponent<dogDot> ().glassBreakCooldown <= 0f) {
					_theGame.player.DotContactThrowback (hit.collider, false);
					hit.collider.GetComponent<dogDot> ().BreakGlass ();
				}
			}
		} else if(!repulser && !slider && startSpd != 0) {
			// Other moving dots regain their cruise speed after every bounce, except repulsers and
			// sliders.
			rigidBod2D.velocity = rigidBod2D.velocity.normalized * startSpd;
		}

		// A seeker locker with points breaks frozen shells and bounces off, or locks any unlocked
		// dot that is interactable or a seeker, but never another locker.
		if (seekerLocker && hit.collider.name.Contains ("Dot") && currentPoints > 0 && !locked) {
			dogDot otherDot = hit.collider.GetComponent<dogDot> ();
			if (otherDot.frozen) {
				otherDot.FrozenBreak ();
				rigidBod2D.velocity = (transform.position - otherDot.transform.position).normalized * rigidBod2D.velocity.magnitude;
			} else if (!otherDot.locked) {
				if (otherDot.interactable || otherDot.seeker) {
					if (!otherDot.seekerLocker) {
						key = true;
						otherDot.lockedBy.Add (this);
						locking.Add (otherDot);
						otherDot.LockDot (this);

						Transform dashLine = Instantiate (_theGame.prefabList.dashedLinePrefab, transform.position, Quaternion.identity) as Transform;
						dashLine.parent = transform;
						dogDashedLine dashScript = dashLine.GetComponent<dogDashedLine> ();
						dashScript.thingA = transform;
						dashScript.thingB = otherDot.transform;

						// Clearing the target makes SeekerMovement search for the next one.
						seekerTargetDot = null;
					}
				}
			}
		}
	}

	void OnDestroy()
	{
		// Removal from the shared lists keeps other dots from scanning a destroyed one.
		if (_theGame.allDots.Contains (this))
			_theGame.allDots.Remove (this);
		if (name.Contains ("Blue"))
			_theGame.blueDots.Remove (this);

		if(dotCircle != null)
			Destroy (dotCircle.gameObject);

		// A stuck collider still held by the player is not a child, so it must be destroyed
		// separately.
		if (_stuckCollider.transform.parent != this.transform)
			Destroy (_stuckCollider.gameObject);
	}
}
