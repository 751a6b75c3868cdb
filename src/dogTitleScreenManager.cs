/*
 * Plays a short splash: Start caches the vignette, the black-out quad and four Text objects,
 * records each text's resting position, and pushes three texts 50 units left, up and down and the
 * fourth 25 units right. It also caps the frame rate at 60. LateUpdate adds frame time to _clock,
 * which starts at -0.5, and loads the MainLev scene once it passes 0.5, about one second in.
 * FadeIn, FadeOut and TextStuff animate the black-out alpha and the texts from that same _clock,
 * and each resets it to 0 when it finishes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dogTitleScreenManager : MonoBehaviour {
    
    float _clock = -0.5f;

    Transform _fakeVignette;

    Transform _blackOut;
    Renderer _blackOutRend;

    Text _text1;
    Vector3 _text1Start;
    Text _text2;
    Vector3 _text2Start;
    Text _text3;
    Vector3 _text3Start;
    Text _pellaroText;
    Vector3 _pellaroTextStart;

    Color _textColor;
    Color _clearText;

    public AnimationCurve flyInCurve;
    public AnimationCurve fadeInCurve;

    float _pixelsPerUnit;

	// Use this for initialization
	void Start () {
        _fakeVignette = GameObject.Find("FakeVignette").transform;

        _blackOut = GameObject.Find("BlackOut").transform;
        _blackOutRend = _blackOut.GetComponent<Renderer>();
        _text1 = GameObject.Find("Text1").GetComponent<Text>();
        _text2 = GameObject.Find("Text2").GetComponent<Text>();
        _text3 = GameObject.Find("Text3").GetComponent<Text>();
        _pellaroText = GameObject.Find("PELLARO_Text").GetComponent<Text>();
        _textColor = _text1.color;
        // Text colour with alpha 0; each text fade lerps from this to _textColor.
        _clearText = _textColor * new Color(1f, 1f, 1f, 0f);


        _fakeVignette.localPosition = Vector3.forward;

        _text1Start = _text1.rectTransform.localPosition;
        _text2Start = _text2.rectTransform.localPosition;
        _text3Start = _text3.rectTransform.localPosition;
        _pellaroTextStart = _pellaroText.rectTransform.localPosition;

        _text1.rectTransform.localPosition += Vector3.left * 50f;
        _text2.rectTransform.localPosition += Vector3.up * 50f;
        _text3.rectTransform.localPosition += Vector3.down * 50f;
        _pellaroText.rectTransform.localPosition += Vector3.right * 25f;
        Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void LateUpdate () {
        _clock += Time.deltaTime;
        if (_clock > 0.5f) {
            SceneManager.LoadScene("MainLev");
        }

    }

    void FadeIn() {
        
        // Runs only while the black-out is not fully clear. At 1.5× speed, alpha = fadeInCurve(1 −
        // _clock), evaluated from 1 down to 0 over about 0.67 s, and is then forced to 0.
        if (_blackOutRend.material.color.a > 0f) {
            _clock += Time.deltaTime * 1.5f;

            if (_clock < 1f) {
                _blackOutRend.material.color = new Color(0f, 0f, 0f, fadeInCurve.Evaluate(1f - _clock));
            }
            else {
                _blackOutRend.material.color = new Color(0f, 0f, 0f, 0f);
                _clock = 0f;
            }
        }
    }

    void FadeOut() {
        // At 0.75× speed the alpha climbs along fadeInCurve for about 1.33 s; on completion the
        // black-out is made opaque and MainLev loads.
        _clock += Time.deltaTime * 0.75f;

        if (_clock < 1f) {
            _blackOutRend.material.color = new Color(0f, 0f, 0f, fadeInCurve.Evaluate(_clock));
        }
        else {
            _blackOutRend.material.color = new Color(0f, 0f, 0f, 1f);
            _clock = 0f;
            SceneManager.LoadScene("MainLev");
        }
    }

    void TextStuff() {

        // Runs for 4.5 clock units at 1.2× speed, about 3.75 s, then snaps every text to full
        // colour and its resting position.
        if (_clock < 4.5f) {
            _clock += Time.deltaTime * 1.2f;

            _text1.color = Color.Lerp(_clearText, _textColor, fadeInCurve.Evaluate(_clock));
            _text2.color = Color.Lerp(_clearText, _textColor, fadeInCurve.Evaluate(_clock));
            _text3.color = Color.Lerp(_clearText, _textColor, fadeInCurve.Evaluate(_clock));
            // Position = resting point − direction × curve × 50, so a curve value of −1 reproduces
            // Start's offset and 0 is the resting point.
            _text1.rectTransform.localPosition = _text1Start - ((Vector3.left * flyInCurve.Evaluate(_clock)) * 50f);
            _text2.rectTransform.localPosition = _text2Start - ((Vector3.up * flyInCurve.Evaluate(_clock)) * 50f);
            _text3.rectTransform.localPosition = _text3Start - ((Vector3.down * flyInCurve.Evaluate(_clock)) * 50f);

            // The fourth text lags by 1.6 clock units, about 1.33 s, and travels 25 units instead
            // of 50.
            _pellaroText.color = Color.Lerp(_clearText, _textColor, fadeInCurve.Evaluate(_clock - 1.6f));
            _pellaroText.rectTransform.localPosition = _pellaroTextStart - ((Vector3.right * flyInCurve.Evaluate(_clock-1.6f)) * 25f);
        }
        else {
            _text1.color = _textColor;
            _text2.color = _textColor;
            _text3.color = _textColor;
            _pellaroText.color = _textColor;
            _text1.rectTransform.localPosition = _text1Start;
            _text2.rectTransform.localPosition = _text2Start;
            _text3.rectTransform.localPosition = _text3Start;
            _pellaroText.rectTransform.localPosition = _pellaroTextStart;
            _clock = 0f;
        }
    }
}
