/*
 * Animates a small particle in the mode named by particleType. In "transfer" mode it flies between
 * a spawn point and the player, in "red decay" mode it drifts outward and shrinks, and in "burst"
 * mode it orbits inside a parent burst driven by that burst's clock. Start registers the particle
 * in the game's count and list, runs the mode's setup, and plays a sound for transfers. Update
 * advances the same mode each frame, and OnDestroy undoes the registration.
 */
using UnityEngine;

public class dogPointParticle : MonoBehaviour {

	private dogGameScript _theGame;
	private dogCurvesManager _theCurves;
	private Renderer _rend;

	public Transform spawnPoint;

	private float _clock;

	private Vector3 _startScale;

	public dogDot startDot;
	public Transform player;
	public string particleType;

	private float _timeMod;
	private float _spd = 10f;

	public bool reverse;

// RED PARTICLE STUFF
	private Vector3 _endPoint;

// BURST PARTICLE STUFF
	public dogParticleBurst parentBurst;

	private float _scaler;
	private float _rotSpd;
	private float _distance;
	public float wise;
	private Color _startCol;
	private Color _endCol;

	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theCurves = GameObject.Find("TheGame").GetComponent<dogCurvesManager>();
		_rend = transform.GetComponent<Renderer>();

		_theGame.numberOfPointParticles++;
		_theGame.particleList.Add(transform);

		if(particleType == "transfer"){
			TransferPointStart();
		}
		else if(particleType == "red decay"){
			RedDecayStart();
		}
		else if(particleType == "burst"){
			BurstParticleStart();
		}

		if(particleType == "transfer"){
			if(startDot.name.Contains("Red")){
				_theGame.soundManager.PlayRedSteal();
			}
			else{
				_theGame.soundManager.PlayAbsorb();
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
		if(particleType == "transfer"){
			TransferPointLateUpdate();
		}
		else if(particleType == "red decay"){
			RedDecayLateUpdate();
		}
		else if(particleType == "burst"){
			BurstParticleLateUpdate();
		}
	}

	void TransferPointStart(){

		// The particle starts at 40 percent of the source dot's scale, capped at 1; a dot of scale
		// 3 gives 1.2, which is capped.
		_startScale = startDot.transform.localScale * 0.4f;

		if(_startScale.x > 1f){
			_startScale = Vector3.one;
		}

		transform.Rotate(Vector3.forward * Random.Range(0f, 90f));
	}

	void TransferPointLateUpdate(){

		float dist = Vector3.Distance(spawnPoint.position, player.position);
		// The rate is recomputed each frame from the current distance; at 5 units apart the clock
		// advances 2 per second, so the flight takes half a second.
		_timeMod = (_spd / dist);

		if(_clock < 1f){

			_clock += _theGame.myTimeDelta * _timeMod;

			float n = _clock;
			if(reverse == true){
				// Reverse runs the same path from the player back to the spawn point.
				n = 1f - _clock;
			}

			// The z offset of one unit applies to both ends, so the flight stays at that depth.
			transform.position = Vector3.Lerp(spawnPoint.position + Vector3.forward, player.position + Vector3.forward, _theCurves.basicFadeInOut.Evaluate(n));

			transform.localScale = Vector3.Lerp(_startScale, (Vector3.one * 0.05f), _theCurves.basicFadeInOut.Evaluate(n));

		}

		else{
			Destroy(gameObject);
		}

		// Leaving the game removes the particle even mid-flight.
		if(_theGame.inGame == false){
			Destroy(gameObject);
		}

	}

	void RedDecayStart(){
		// The end point lies 4 units from the spawn point in a random direction, with the same
		// one-unit z offset.
		_endPoint = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f).normalized * 4f + Vector3.forward + spawnPoint.position;
		_startScale = Vector3.one * 0.3f;

		_rend.material = _theGame.matList.redDot_mat;
	}

	void RedDecayLateUpdate(){
	
		if(_clock < 1f){
			
			_clock += _theGame.myTimeDelta;
			
			transform.localPosition = Vector3.Lerp(spawnPoint.position + Vector3.forward, _endPoint, _theCurves.basicFadeInOut.Evaluate(_clock));
			
			transform.localScale = Vector3.Lerp(_startScale, (Vector3.one * 0.05f), _theCurves.basicFadeInOut.Evaluate(_clock));
			
		}
		
		else{
			Destroy(gameObject);
		}
	}

	void BurstParticleStart(){
		transform.Rotate(Vector3.forward * Random.Range(0f, 90f));

		// The distance from the burst center is kept, and the radius later becomes twice that
		// times the hill curve.
		_distance = transform.localPosition.magnitude;
		_scaler = Random.Range(0.1f, 0.3f);
		_rotSpd = Random.Range(130f, 640f);

		_startCol = _rend.material.color;
		// The end color keeps the RGB and multiplies the alpha by 0.6.
		_endCol = _startCol * new Color(1f, 1f, 1f, 0.6f);

	}

	void BurstParticleLateUpdate(){
		transform.localPosition = transform.localPosition.normalized * _distance * 2f * _theGame.theCurves.hill.Evaluate(parentBurst.clock);

		transform.localScale = Vector3.one * _scaler * _theGame.theCurves.particleScale.Evaluate(parentBurst.clock);
		// The sign of wise sets the orbit direction around the parent burst.
		transform.RotateAround(transform.parent.position, Vector3.forward, _rotSpd * _theGame.myTimeDelta * wise);
		_rend.material.color = Color.Lerp(_startCol, _endCol, _theGame.theCurves.basicFadeInOut.Evaluate(parentBurst.clock));
	}

	void OnDestroy(){
		_theGame.numberOfPointParticles--;
		_theGame.particleList.Remove(gameObject.transform);
	}
}
