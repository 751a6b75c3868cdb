using UnityEngine;

/// <summary>
/// Slides an icon in from an offset and fades it in after a randomized delay, then fades it out and
/// rearms the delay when turned off.
/// </summary>
public class dogBundleIcon : MonoBehaviour {

	dogGameScript _theGame;
	Renderer _rend;
	public Transform icon;
	Vector3 _startingDirection = Vector3.up; // will set to left if supposed to be starting left, handles all movement in spawn / despawn globally
	Vector3 _startPos;
	public bool on;
	float _clock;
	public float fuse; // this determins the waiting time before it starts appearing
	/// <summary>
	/// Kept so each rearm draws a fresh 0.75 to 1.25 multiple of the same base; e.g. base 1 gives
	/// 0.75 to 1.25 seconds.
	/// </summary>
	float _fuseDefault; // defualt fuse resets it when done, so instanced prefabs will go back to a default and apply a new random fuse for the next time
	public float startDistance;
	public float moveSpd;
	public float fadeSpd;
	public bool startingLeft; // bool to set this if need that (ex. star translation)
	Color _defaultColor;
	Color _clearColor;
	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		icon = transform.Find("Icon");
		_rend = icon.GetComponent<Renderer>();
		_defaultColor = _theGame.matList.lightGrey_mat.color;
		_clearColor = _defaultColor*_theGame.clearAlpha;
		_rend.material.color = _clearColor;
		_rend.enabled = false;
		_fuseDefault = fuse; // save the default for resetting
		fuse*= Random.Range(0.75f,1.25f); // random fuse
		if(startingLeft == true) _startingDirection = Vector3.left;
		_startPos = transform.localPosition;
		// Starts offset by startDistance along up or left; the slide curve then evaluates from
		// here back toward _startPos.
		transform.Translate(_startingDirection*startDistance);
	}

	// Update is called once per frame
	void LateUpdate () {
		if(on == true) {
			if(fuse > 0) { // waiting to start, need to have all instantiated prefabs timers be different, so they don't all come at once, and then switch off
					fuse-=Time.deltaTime;
			}
			else {
				// Follows palette changes on the shared grey material; when fully faded in, the
				// new colour applies at once.
				if(_defaultColor != _theGame.matList.lightGrey_mat.color) {
					_defaultColor = _theGame.matList.lightGrey_mat.color;
					_clearColor = _defaultColor*_theGame.clearAlpha;
					if(_clock >= 1) _rend.material.color = _defaultColor; // otherwise messes up fading onto another palette
				}
				if(_clock < 1) {
					_clock+=Time.deltaTime*moveSpd;
					// Assumes the curve ends at 0 at clock 1 so the icon lands on _startPos.
					transform.localPosition = _startPos+_startingDirection*startDistance*_theGame.theCurves.textSlideIn.Evaluate(_clock);
					_rend.enabled = true;
					_rend.material.color = Color.Lerp(_clearColor,_defaultColor,_theGame.theCurves.basicFadeInOut.Evaluate(_clock)); // fade in
				}
			} 
		}
		else if(_clock > 0) {
			// Fade out uses fadeSpd while fade in uses moveSpd, so the two can take different
			// times.
			_clock-=Time.deltaTime*fadeSpd;
			_rend.material.color = Color.Lerp(_clearColor,_defaultColor,_theGame.theCurves.basicFadeInOut.Evaluate(_clock));
			if(_clock <= 0) {
				// Sets world position from a local start position, which only match when the
				// parent is at the origin.
				transform.position = _startPos;
				_rend.material.color = _clearColor;
				_rend.enabled = false;
				fuse = _fuseDefault*Random.Range(0.75f,1.25f); // randomize again
			}
		}			
	}	
}
