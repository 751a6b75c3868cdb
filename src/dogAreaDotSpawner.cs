/*
 * Spawns batches of blue, red and grey dots at random spots inside this object's renderer bounds,
 * then destroys itself. Awake gets the game and current level, then for each requested dot asks
 * the level to spawn it at a point from RandomInBounds. DotSetupStuff then applies the inspector
 * modifiers to that dot through the shared _theDot field, so each spawn must be followed by its
 * setup call before the next spawn. RandomInBounds resamples until a point is far enough from the
 * player start, off the no-spawn layers and, if required, away from existing dots.
 */
using UnityEngine;

public class dogAreaDotSpawner : MonoBehaviour {

	private dogGameScript _theGame;
	private dogLevelManager _levelManager;
	private dogLevels _level;


	// the dot this is spawning
	private dogDot _theDot;
	private Renderer _rend;

// the variables you mod inside unity to make, move, and mod the dot
	public string blueKind;
	public int blueNum;
	public string redKind;
	public int redNum;
	public string greyKind;
	public int greyNum;

// where to spawn the shit
	[Header("Where to spawn")]
	public float playerBuffer;

	public bool spawnDotsOnDots = true;
	public float dotSpawnBuffer = 1.5f;

// THE VARIABLES YOU CAN MOD, BABY

	[Header("Mod the dot")]

	public float pointMod;
	public float[] pointVariance = new float[2];
	public float startPointMod;
	public bool variableStartSpd = true;
	public float startSpdMod;
	public float startScaleMod = 1f;
	public bool definedStartDir;
	public float startDirAngle;
	public int keyNumber;
	public int lockNumber;
	public string passMessage;

// IT THE LOCK CASCADER

	[Header("Lock Cascader")]
	public bool lockCascade;
	public bool keyCascade;
	public int lockNumStart;
	public int keyNumStart;

	void Awake(){

		GetComponent<Renderer>().enabled = false;

// set references
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_levelManager = _theGame.GetComponent<dogLevelManager>();
		_level = _theGame.GetComponent<dogLevelManager>().currentLevel;

		// This must be set before the spawn loops, because RandomInBounds reads its bounds on
		// every sample.
		_rend = GetComponent<Renderer>();

// spawn blues

		for(int ii = 0; ii < blueNum; ii++){
			// Blues spawn first, then reds, then greys, which fixes the order in which cascaded
			// lock and key numbers are handed out.
			_theDot = _level.SpawnDot(blueKind, RandomInBounds(), pointMod);
			DotSetupStuff();
		}

// spawn reds
		for(int ii = 0; ii < redNum; ii++){
			_theDot = _level.SpawnDot(redKind, RandomInBounds(), pointMod);
			DotSetupStuff();
		}

// spawn greys
		for(int ii = 0; ii < greyNum; ii++){
			_theDot = _level.SpawnDot(greyKind, RandomInBounds(), pointMod);
			DotSetupStuff();
		}

		// The spawner is only a placement marker, so it is removed once all dots exist.
		Destroy(gameObject);

	}

	Vector3 RandomInBounds(){
		
		float randX;
		float randY;
		Vector3 randomPos = Vector3.zero;
		bool found = false;

		while(found == false){

			randX = Random.Range(_rend.bounds.min.x, _rend.bounds.max.x);
			randY = Random.Range(_rend.bounds.min.y, _rend.bounds.max.y);
			// z is forced to 0 so the distance and overlap checks work in the 2D play plane.
			randomPos = new Vector3(randX, randY, 0f);

			Vector3 playerSpawnVec = randomPos - _level.startPos;

			//check if not too close to spawn point

			Collider2D check = Physics2D.OverlapCircle(randomPos, 0.5f, _levelManager.dontSpawnDotsHere);

			// A nonzero playerBuffer overrides the game-wide buffer; with playerBuffer 0 and a
			// game buffer of 3, points within 3 units of startPos are rejected.
			float realPlayerBuffer = _theGame.playerSafetyStartBuffer;
			if(playerBuffer != 0f){
				realPlayerBuffer = playerBuffer;
			}
			if(playerSpawnVec.magnitude > realPlayerBuffer && check == false){

				// When spawnDotsOnDots is true, the short-circuit skips the existing-dot check, so
				// dots may overlap.
				if(spawnDotsOnDots == true || _level.CheckIfDotIsHere(randomPos, dotSpawnBuffer) == false){
					found = true;
				}
			}
		}
		
		return randomPos;
	}
		
		

	/// <summary>
	/// Applies this spawner's modifiers to the dot last stored in _theDot; it adds to or multiplies
	/// values the level already set on the dot.
	/// </summary>
	void DotSetupStuff(){
// the junk to fill in the dot properties

		_theDot.startPoints += startPointMod;

		// Variance is applied only when the upper bound is nonzero; {-2, 5} adds a random amount
		// between -2 and 5 to currentPoints.
		if(pointVariance[1] != 0){
			_theDot.currentPoints += Random.Range(pointVariance[0], pointVariance[1]);
		}

		_theDot.variableStartSpd = variableStartSpd;
		// This is a multiplier, so leaving startSpdMod at 0 stops the dot.
		_theDot.startSpd *= startSpdMod;
		_theDot.transform.localScale *= startScaleMod;
		if(definedStartDir == true){
			_theDot.definedStartDir = definedStartDir;
			// The start vector is the up vector turned by startDirAngle.
			_theDot.startVector = Vector2.up.Rotate(startDirAngle);
		}
		if(lockNumber != 0f){
			_theDot.locked = true;
			_theDot.lockNumber = lockNumber;
		}
		if(keyNumber != 0f){
			_theDot.key = true;
			_theDot.keyNumber = keyNumber;
		}
		// A cascade overrides any lockNumber set above; with lockNumStart 3, two blues and one red
		// get locks 3, 4 and 5 in spawn order.
		if(lockCascade == true){
			_theDot.locked = true;
			_theDot.lockNumber = lockNumStart;
			lockNumStart++;
		}
		if(keyCascade == true){
			_theDot.key = true;
			_theDot.keyNumber = keyNumStart;
			keyNumStart++;
		}



		// A null passMessage leaves the dot's own message untouched.
		if(passMessage != null){
			_theDot.messageFromSpawner = passMessage;
		}
		
	}
}
