/*
 * Draws one character of the level countdown by setting its material's texture offset to a cell of
 * blurryNumPositions. The field digit picks the place: 100, 10, 1 or 0.1 read from levelTimeText
 * at characters 0, 1, 2 and 4, or 9 for the fixed cell 10. Each LateUpdate it shows only on the
 * listed pages and is tinted red while redInteracting. The hundreds instance also moves its parent
 * to x 0, -2.5 or -5.11 as countDown drops below 100 and 10.
 */
using UnityEngine;

public class dogBlurryNumber : MonoBehaviour
{
    private dogGameScript _theGame;
    private Renderer _rend;

    public int pos;
    public float digit;

    private float _countDown;
    private string _countDownString;

	// Use this for initialization
	void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _rend = this.GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void LateUpdate ()
    {
        // Visible in play ("off"), on the Pause Page unless the level is a tutorial other than
        // level 2, and on "Tutorial2 Page"; every other page hides it.
        if ((_theGame.uiManager.currentPage == "off") || 
            ((_theGame.uiManager.currentPage == "Pause Page") && ((!_theGame.levelManager.currentLevel.tutorial) || (_theGame.levelManager.currentLevel.levelNum == 2))) ||
			(_theGame.uiManager.currentPage == "Tutorial2 Page"))
        {
            _countDown = _theGame.levelManager.currentLevel.countDown;
            if (_countDown > 0)
            {
                _countDownString = _theGame.levelManager.currentLevel.levelTimeText;
            }
            else
            {
                // At zero or below every place reads 0, and "000.0" keeps the same layout, so the
                // substring positions below still hold.
                _countDownString = "000.0";
            }

            if (_theGame.redInteracting)
            {
                _rend.material.color = _theGame.uiManager.timerRedColor;
            }
            else
            {
                _rend.material.color = _theGame.uiManager.timerDefaultColor;
            }

            // digit is compared exactly, so it must be set to 100, 10, 1, 0.1 or 9; any other
            // value keeps the previous pos.
            if (digit == 100)
            {
                if (_countDown < 100)
                {
                    _rend.enabled = false;
                    if (_countDown > 10)
                    {
                        if (transform.parent.localPosition.x != -2.5f)
                        {
                            transform.parent.localPosition = new Vector3(-2.5f, 0, 10);
                        }
                    }
                    // A countDown of exactly 10 matches neither test and leaves the parent where
                    // it was.
                    if (_countDown < 10)
                    {
                        if (transform.parent.localPosition.x != -5.11f)
                        {
                            transform.parent.localPosition = new Vector3(-5.11f, 0, 10);
                        } 
                    }
                }
                else
                {
                    if (transform.parent.localPosition.x != 0)
                    {
                        transform.parent.localPosition = new Vector3(0, 0, 10);
                    }
                    if (!_rend.enabled)
                    {
                        _rend.enabled = true;
                    }
                    // For "123.4" this reads 1; index 3 is the point, which is why the tenths
                    // place reads index 4.
                    pos = int.Parse(_countDownString.Substring(0, 1));
                }
            }
            else if (digit == 10)
            {
                if (_countDown < 10)
                {
                    _rend.enabled = false;
                }
                else
                {
                    if (!_rend.enabled)
                    {
                        _rend.enabled = true;
                    }
                    pos = int.Parse(_countDownString.Substring(1, 1));
                }
            }
            else if (digit == 1)
            {
                if (!_rend.enabled)
                {
                    _rend.enabled = true;
                }
                if (_countDown < 1)
                {
                    // Below one second the units place shows 0 directly instead of reading the
                    // text.
                    pos = 0;
                }
                else
                {
                    pos = int.Parse(_countDownString.Substring(2, 1));
                }
            }
            else if (digit == 0.1f)
            {
                if (!_rend.enabled)
                {
                    _rend.enabled = true;
                }
                pos = int.Parse(_countDownString.Substring(4, 1));
            }
            else if (digit == 9)
            {
                if (!_rend.enabled)
                {
                    _rend.enabled = true;
                }
                pos = 10;
            }

            _rend.material.mainTextureOffset = _theGame.uiManager.blurryNumPositions[pos];
        }
        else
        {
            _rend.enabled = false;
        }
	}
}
