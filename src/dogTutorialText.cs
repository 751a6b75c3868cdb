using UnityEngine;
using UnityEngine.UI;	

public class dogTutorialText : MonoBehaviour {

	private dogGameScript _theGame;

	private Text _theText;
	private dogUIPage _parentPage;

	public bool on;
	public bool used;
	public Color _defaultColor;
	public Color _clear;
	public float clock;

	public float fuse;
	private float _fuseBuffer;

	public float delay;
	private float _delayBuffer;

	private Vector3 _startPos;

	public float positionOffset;
	public float leftIsNegative=1;

	void Start () {
		clock=0;
		// Keeps the inspector values of fuse and delay so ResetText can restore them after they
		// have counted down.
		_fuseBuffer=fuse;
		_delayBuffer=delay;
		_theGame= GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_theText = GetComponent<Text>();
		_parentPage = transform.parent.GetComponent<dogUIPage>();
		_defaultColor = _theText.color;
		_clear = _defaultColor * new Color(1,1,1,0);
		_theText.color = _clear;
		// Resting position; the slide-in is applied as an offset from this point.
		_startPos = _theText.rectTransform.position;
	}

	
	void LateUpdate () {
		// The palette colour replaces the Start values every frame.
		_defaultColor = _theGame.colorManager.palette[1];
		_clear = _defaultColor * _theGame.clearAlpha;
		// A hidden parent page forces this text to fade out.
		if (!_parentPage.pageOn){
			on = false;
		}
		OnOff();
	}

	void OnOff(){
		if (on){
			// Fade and slide begin only after delay has run down; the fuse still counts during the
			// delay.
			if (delay > 0){
				delay -= Time.deltaTime;
			}else{
				if (clock < 1){
					clock += Time.deltaTime;
				}else{
					clock = 1;
				}
				_theText.color = Color.Lerp(_clear, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate(clock));
				// leftIsNegative flips the slide direction by sign.
				_theText.rectTransform.position = _startPos + (Vector3.right * positionOffset*leftIsNegative*_theGame.theCurves.textSlideIn.Evaluate(clock));
			}
			// A fuse of zero or less never switches the text off on its own.
			if (fuse > 0){
				fuse -= Time.deltaTime;
				if (fuse <= 0){
					on= false;
				}
			}
		}else{
			// The colour is evaluated before clamping, so clock may sit slightly below zero for
			// one frame.
			if (clock > 0){
				clock -= Time.deltaTime;
			}
			_theText.color = Color.Lerp(_clear, _defaultColor, _theGame.theCurves.basicFadeInOut.Evaluate(clock));
			if (clock < 0){
				clock = 0;
			}
		}
	}

	public void ResetText(){
		on = false;
		_theText.color = _clear;
		this.enabled = true;
		used=false;
		clock=0;
		// Restores the timers so the text can play again.
		fuse = _fuseBuffer;
		delay = _delayBuffer;
	}
}
