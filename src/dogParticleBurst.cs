/*
 * Spawns a ring of eight particles around itself, then moves from startThing to endThing along the
 * fade curve and destroys itself when its clock passes 1. Start registers the burst in the game's
 * particle list and counter, and OnDestroy removes it, so the counter follows live bursts. The red
 * flag takes priority over grey, and blue is the fallback.
 */
using UnityEngine;

public class dogParticleBurst : MonoBehaviour {


	dogGameScript _theGame;
	Material _startMat;

	public Transform startThing;
	public Transform endThing;

	public bool reverse;
	public bool red;
	public bool grey;
	public bool fromGlass;
	Vector3 _startFromGlass;
	public float timeMod; //speedcontrol
	public float clock;

	public float layerMod = 1f;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theGame.particleList.Add (this.transform);

		transform.localScale = startThing.localScale;

		_theGame.numberOfParticleBursts++;

		if (fromGlass) {
			// Glass bursts record the start point now, so later movement of startThing does not
			// change their path.
			_startFromGlass = startThing.position;
		}

		if (red) {
			_startMat = _theGame.matList.redDot_mat;
		}
		else if (grey) {
			_startMat = _theGame.matList.greyDot_mat;
		}
		else {
			_startMat = _theGame.matList.blueDot_mat;
		}

		int loopMax = 8;
		Vector2 startAngle = Vector2.up * Random.Range (0.9f, 1.1f);
		for (int i = 0; i < loopMax; i++) {
			Transform particle;
			particle = (Transform)Instantiate (_theGame.prefabList.burstParticlePrefab, transform.position + new Vector3(startAngle.x, startAngle.y, 0f), Quaternion.identity);
			dogPointParticle dogPointParticleScript = particle.GetComponent<dogPointParticle> ();
			dogPointParticleScript.particleType = "burst";
			dogPointParticleScript.parentBurst = this;

			particle.GetComponent<Renderer> ().material = _startMat;
			particle.parent = this.transform;
			particle.localScale = Vector3.zero;
			startAngle = Vector2Extension.Rotate (startAngle, 360f / loopMax);

			// The radius chosen here applies to the next particle, while wise is set on this one;
			// the angle steps by 360 / 8 = 45 degrees.
			if (i % 2 == 0) {
				startAngle = startAngle.normalized * Random.Range (0.95f, 1.0f);
				dogPointParticleScript.wise = 1f;
			}
			else {
				startAngle = startAngle.normalized * Random.Range (0.45f, 0.50f);
				dogPointParticleScript.wise = -1f;
			}
				
		}

		// A zero timeMod falls back to 0.92, so the clock reaches 1 after myTimeDelta sums to
		// about 1.09.
		if (timeMod == 0f) {
			timeMod = 0.92f;
		}
	}

	void LateUpdate () {
		if (clock < 1f) {
			clock += _theGame.myTimeDelta * timeMod;
			float clockRatio = clock;
			// Reverse feeds the curve from 1 down to 0, so the burst eases along the same path
			// with the curve played backwards.
			if (reverse) {
				clockRatio = 1f - clock;
			}

			Vector3 startPos = Vector3.one;
			if (fromGlass) {
				startPos = _startFromGlass;
			} else {
				startPos = startThing.position;
			}

			transform.position = Vector3.Lerp (startPos + Vector3.forward, endThing.position + Vector3.forward * layerMod, _theGame.theCurves.basicFadeInOut.Evaluate (clockRatio));
		} 
		else {
			Destroy (this.gameObject);
		}
	}

	void OnDestroy(){
		_theGame.numberOfParticleBursts--;
		_theGame.particleList.Remove (this.transform);
	}
}
