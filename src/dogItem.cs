/*
 * A pickup that grows in from zero size, drifts in a straight line away from where it appears and
 * then disappears. Start picks an end point 100 units away, scales the speed so the trip takes a
 * fixed time, and sets the game's itemOnScreen flag. OnDestroy clears that flag, so the flag is
 * cleared whether the item expires or is used through one of its effect methods.
 */
using UnityEngine;

public class dogItem : MonoBehaviour {

	private dogGameScript _theGame;

	public Vector3 _startPos;
	public Vector3 _endPos;
	private Vector3 _startScale;

	private float _n;
	private float _spd = 10f;
	private float _rotSpd = 100f;
	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript> ();

		_startPos = transform.position;
		_endPos = new Vector3(Random.Range(0f, 1f), Random.Range(0f, 1f), 0f);

		float mapX = 1f;
		float mapY = 1f;
		// Flipping the sign makes the item head toward the other side of the origin; one at
		// positive x moves toward negative x.
		if(transform.position.x > 0f){
			mapX = -1f;
		}
		if(transform.position.y > 0f){
			mapY = -1f;
		}

		_endPos = Vector3.Scale(_endPos, new Vector3(mapX, mapY, 1f)).normalized * 100f;

	
		_endPos = _startPos + _endPos;

		float dist = Vector3.Distance(_startPos, _endPos);

		// Dividing by the 100-unit trip makes _n advance 0.1 per second, so the flight takes about
		// ten seconds.
		_spd = _spd / dist;

		GetComponent<Rigidbody2D>().angularVelocity = _rotSpd;

		_startScale = transform.localScale;
		transform.localScale = Vector3.zero;

		_theGame.itemOnScreen = true;

	}
	
	// Update is called once per frame
	void Update () {

		// The item grows toward its start scale until it is within 0.01 on x.
		if(_startScale.x - transform.localScale.x > 0.01f){
			transform.localScale = Vector3.Lerp (transform.localScale, _startScale, 15f * Time.deltaTime);
		}

		if(_n < 1f){
			_n += _spd * Time.deltaTime;
		}
		else{
			Destroy(gameObject);
		}
	
		transform.position = Vector3.Lerp(_startPos, _endPos, _n);

	}

	public void HourglassEffect(){

		// The hourglass adds ten to the game's time limit, then the item is used up.
		_theGame.timeLimit += 10f;
		Destroy(gameObject);
	}

	public void SlowDownEffect(){
		foreach(dogDot myDot in _theGame.allDots){
			// Each dot gets a target of 60 percent of its current speed.
			myDot.slowDownTarget = myDot.GetComponent<Rigidbody2D>().velocity.magnitude * 0.6f;
			myDot.slowDown = true;
		}

		Destroy(gameObject);
	}

	void OnDestroy(){
		_theGame.itemOnScreen = false;
	}
		
}
