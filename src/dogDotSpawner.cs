/*
 * Spawns one dot at this marker's position, configures it, then destroys itself, all inside Awake.
 * Some values are rewritten before the spawn: a negative pointMod is moved aside, and "frozen
 * cluster" chooses the dot type by rolling against counters kept on the level. After the level
 * spawns the dot, inspector fields are copied onto it. The first child's local position supplies
 * the start direction, a path can take over the dot's movement, and "Locked Red Halls" takes its
 * lock and key numbers from this object's name.
 */
using UnityEngine;

public class dogDotSpawner : MonoBehaviour {

	private dogLevels _level;

	private dogDot _theDot;

	private Transform startVectorDummy;

	public string type;
	public float[] pointVariance = new float[2];
	public float pointMod;
	public bool variableStartSpd = true;
	public float startSpdMod;
	public bool definedStartDir;
	public float scaleMod = 1f;
	public int keyNumber;
	public int lockNumber;
	public bool onPath;
	public dogDotPath thePath;
	public string passMessage;
	private float _startPointMod;

	public dogFollowThisThing thisWillFollowDot;
	public Transform followThisThing;

	public bool oneHitKill;

	private int _chance;


	void Awake () {

		GetComponent<Renderer>().enabled = false;

		// A negative mod is not passed to SpawnDot but is added to startPoints later; -5 spawns
		// with 0 and then sets startPoints 5 lower.
		if(pointMod < 0f){
			_startPointMod = pointMod;
			pointMod = 0f;
		}

		_level = GameObject.Find("TheGame").GetComponent<dogLevelManager>().currentLevel;

		if(passMessage == "frozen cluster"){
			_chance = Random.Range(0, 100);
			// Slot 0 counts reds made and slot 2 counts all rolls; a red is made while fewer than
			// 11 exist and either the roll is under 30 or more than 13 rolls have happened. The
			// first two reds are growers.
			if(_level.frozenClusterRedBluesMade[0] < 11 && (_chance < 30 || _level.frozenClusterRedBluesMade[2] > 13)){ // less than 11, and (dice roll low || number of dice rolls too high)
				if(_level.frozenClusterRedBluesMade[0] < 2){
					type = "Red basic frozen grower";
					scaleMod = 2f;
				}
				else{
					type = "Red basic frozen";
					scaleMod = 2f;
				}
				startSpdMod = 0f;
				_level.frozenClusterRedBluesMade[0] ++;
				_level.frozenClusterRedBluesMade[2] ++;
			}
			else{
				_level.frozenClusterRedBluesMade[2] ++;
				type = "Grey glass";
				startSpdMod = 0f;
			}

		}

		_theDot = _level.SpawnDot(type, transform.position, pointMod);

		// This object needs at least one child; that child's offset from the marker is the
		// direction used when definedStartDir is set.
		startVectorDummy = transform.GetChild(0);

// the junk to fill in the dot properties
		_theDot.startPoints += _startPointMod;

		if(pointVariance[1] != 0){
			_theDot.currentPoints += Random.Range(pointVariance[0], pointVariance[1]);
		}

		_theDot.variableStartSpd = variableStartSpd;
		// This is a multiplier, so a startSpdMod of 0, which is forced for frozen cluster dots,
		// stops the dot.
		_theDot.startSpd *= startSpdMod;
		_theDot.definedStartDir = definedStartDir;
		// A scaleMod of 0 is skipped rather than shrinking the dot to nothing.
		if(scaleMod != 0f){
			_theDot.transform.localScale = _theDot.transform.localScale * scaleMod;
		}
		if(lockNumber != 0f){
			_theDot.locked = true;
			_theDot.lockNumber = lockNumber;
		}
		if(keyNumber != 0f){
			_theDot.key = true;
			_theDot.keyNumber = keyNumber;
		}
		if(definedStartDir == true){
			_theDot.startVector = startVectorDummy.localPosition.normalized;
		}

		// A path dot gets no start speed of its own and is linked both ways with its path.
		if(onPath == true){
			thePath.parentDot = _theDot;
			_theDot.startSpd = 0f;
			_theDot.onPath = true;
			_theDot.gameObject.layer = 20;
			_theDot.thePath = thePath;
		}



		_theDot.followThisThing = followThisThing;
		_theDot.messageFromSpawner = passMessage;

		if(passMessage == "Locked Red Halls"){
			_theDot.locked = true;
			// The two characters at index 17 of this object's name give the lock, and the key
			// opens the next number; "04" there gives lock 4 and key 5.
			_theDot.lockNumber = int.Parse(this.name.Substring(17, 2));
			_theDot.key = true;
			_theDot.keyNumber = int.Parse(this.name.Substring(17, 2)) + 1;

		}

		if(thisWillFollowDot != null){
			thisWillFollowDot.followThis = _theDot.transform;
		}

		_theDot.oneHitKill = oneHitKill;

		Destroy(gameObject);
		
	}

}
