/*
 * Previews a colour palette on an unlock page. SetColors fetches palette paletteNum + 1 from
 * colorManager, paints the preview swatches and passes colours to the page's flying texts and
 * buttons. LateUpdate then fades the white backdrop in over one second while the page is on and
 * out when it is off. The fade blends between colours SetColors stores, so SetColors has to run
 * before the page shows.
 */
using UnityEngine;

public class dogColorUnlockPage : MonoBehaviour
{
	private dogGameScript _theGame;
	private dogUIPage _thePage;

	private Renderer _blue1Rend;
	private Renderer _blue2Rend;
	private Renderer _red1Rend;
	private Renderer _red2Rend;
	private Renderer _greyRend;
	private Renderer _whiteRend;

	private dogFlyingText[] _theTexts;
	private dogFlyingButton[] _theButtons;

	private Color _whiteDefault;
	private Color _whiteClear;

	public int paletteNum;
	private Color[] _paletteGrabbed;

	private float _clock;

	// Use this for initialization
	void Start ()
	{
		_theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
		_thePage = this.GetComponent<dogUIPage>();

		_blue1Rend = this.transform.Find("PaletteExample_parent/PaletteExample_blue").GetComponent<Renderer>();
		_blue2Rend = _blue1Rend.transform.GetChild(0).GetComponent<Renderer>();
		_red1Rend = this.transform.Find("PaletteExample_parent/PaletteExample_red").GetComponent<Renderer>();
		_red2Rend = _red1Rend.transform.GetChild(0).GetComponent<Renderer>();
		_greyRend = this.transform.Find("PaletteExample_parent/PaletteExample_grey").GetComponent<Renderer>();
		_whiteRend = this.transform.Find("PaletteExample_parent/PaletteExample_white").GetComponent<Renderer>();
		// Stays hidden until the page first turns on; LateUpdate enables it then.
		_whiteRend.enabled = false;

		_theTexts = this.GetComponentsInChildren<dogFlyingText>();
		_theButtons = this.GetComponentsInChildren<dogFlyingButton>();
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		if (_thePage.pageOn)
		{
			// The clock can pass 1 by one frame's step before it stops.
			if (_clock < 1)
			{
				_clock += Time.deltaTime;
			}

			if (!_whiteRend.enabled)
			{
				_whiteRend.enabled = true;
			}
			_whiteRend.material.color = Color.Lerp(_whiteClear, _whiteDefault, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
		}
		else
		{
			// Colour is only touched while fading out, and the renderer is disabled once the clock
			// reaches 0.
			if (_clock > 0)
			{
				_clock -= Time.deltaTime;
				_whiteRend.material.color = Color.Lerp(_whiteClear, _whiteDefault, _theGame.theCurves.basicFadeInOut.Evaluate(_clock));
				if (_clock <= 0)
				{
					_whiteRend.enabled = false;
				}
			}
		}
	}

	public void SetColors()
	{
		_paletteGrabbed = _theGame.colorManager.GrabColorPalette(paletteNum + 1);
		_whiteDefault = _paletteGrabbed[0];
		_whiteClear = _whiteDefault * _theGame.clearAlpha;

		// Entries used: 0 backdrop, 1 text, 2 and 3 blue pair, 4 and 5 red pair, 6 grey, 14
		// button, so the palette needs at least 15 entries.
		_blue1Rend.material.color = _paletteGrabbed[2];
		_blue2Rend.material.color = _paletteGrabbed[3];

		_red1Rend.material.color = _paletteGrabbed[4];
		_red2Rend.material.color = _paletteGrabbed[5];

		_greyRend.material.color = _paletteGrabbed[6];

		for (int a = 0; a < _theTexts.Length; a++)
		{
			_theTexts[a].defaultColor = _paletteGrabbed[1];
			_theTexts[a].clearColor = _paletteGrabbed[1] * _theGame.clearAlpha;
		}

		for (int b = 0; b < _theButtons.Length; b++)
		{
			_theButtons[b].buttonDefaultColorUnlock = _paletteGrabbed[14];
			_theButtons[b].textDefaultColorUnlock = _paletteGrabbed[1];
		}
	}
}
