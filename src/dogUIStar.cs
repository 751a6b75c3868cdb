using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides one rating star for the stats page, picking its row and column from where it sits
/// relative to SixPointStar.
/// </summary>
public class dogUIStar : MonoBehaviour {
	dogGameScript _theGame;
	Renderer _rend;
	dogFlyingText _theText;
	// not on the 6point star, start by checking the text object, get the star it's attached to in the image editor, take the postion, subtract the postion
	// of the 6point star background which is the reference here, divide by two cuz thats the size of the image manipulater star square, should always be an int
	int[] _whichStar = new int[2];
	Transform _referenceStar; // for the 6pointstars
	Color _clearColor;
	// Use this for initialization
	void Start () {
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_rend = GetComponent<Renderer>();
		_referenceStar = GameObject.Find("SixPointStar").transform;
		_theText = transform.parent.GetComponent<dogFlyingText>();
		// Column spacing is 1.3 and row spacing 1.87 units; e.g. 2.6 right and 1.87 down gives row
		// 1, column 2. Rounding to the nearest keeps small placement errors in their place.
		float whichOne = (transform.position.x - _referenceStar.position.x)/1.3f;
		float whichTwo = (_referenceStar.position.y - transform.position.y)/1.87f;
		_whichStar = new int[]{(int)Mathf.Round(whichTwo),(int)Mathf.Round(whichOne)};
	}
	
	// Update is called once per frame
	void LateUpdate () {
		// Only the reference star tints the shared material, following the alpha of its parent
		// text.
		if(name == "SixPointStar") { // reference star, uses the text fade in black to update darkness
			_clearColor = _theGame.colorManager.palette[1]*_theGame.clearAlpha;
			_theGame.matList.sixPointStar_mat.color = Color.Lerp(_clearColor,_theGame.colorManager.palette[1],_theText.theText.color.a);
		}
		if(_theText.on == true) {
			// A star at column c shows when that row's count is at least c+1, so a count of 2
			// lights columns 0 and 1.
			if(_theGame.uiManager.statsPageStars[_whichStar[0]] >= _whichStar[1]+1) _rend.enabled = true;
			else _rend.enabled = false;
		}
		else if(_theText.theText.color.a == 0) _rend.enabled = false;
	}
}
