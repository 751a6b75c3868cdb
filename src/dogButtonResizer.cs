/*
 * Sets this UI rect's width from the language chosen in translationManager. Japanese, Korean,
 * Spanish, French and Russian each have an inspector width that replaces sizeDelta.x and keeps the
 * current height. A width left at 0, or any other language, restores the size captured in Start.
 * It runs every Update and writes only when the width differs, so a language change applies within
 * a frame.
 */
using UnityEngine;

public class dogButtonResizer : MonoBehaviour
{
    private dogGameScript _theGame;
    private RectTransform _rect;

    private float[] _defaultSize;

    public float japaneseSize;
    public float koreanSize;
    public float spanishSize;
    public float frenchSize;
    public float russianSize;

    // Use this for initialization
    void Start ()
    {
        _theGame = GameObject.Find("TheGame").GetComponent<dogGameScript>();
        _rect = this.GetComponent<RectTransform>();
        // Captured once, so the default is the size the rect has when Start runs; later edits to
        // the rect do not change it.
        _defaultSize = new float [] { _rect.sizeDelta.x, _rect.sizeDelta.y };
	}
	
	// Update is called once per frame
	void Update ()
    {
		switch (_theGame.translationManager.language)
        {
            case dogWhichLanguage.Japanese:
                // Zero means no override: with a starting size of 200 by 40, japaneseSize 240
                // gives 240 by 40 and 0 gives 200 by 40.
                if (japaneseSize != 0)
                {
                    if (_rect.sizeDelta.x != japaneseSize)
                    {
                        _rect.sizeDelta = new Vector2(japaneseSize, _rect.sizeDelta.y);
                    }
                }
                else
                {
                    ResetButtonSize();
                }
                break;
            case dogWhichLanguage.Korean:
                if (koreanSize != 0)
                {
                    if (_rect.sizeDelta.x != koreanSize)
                    {
                        _rect.sizeDelta = new Vector2(koreanSize, _rect.sizeDelta.y);
                    }
                }
                else
                {
                    ResetButtonSize();
                }
                break;
            case dogWhichLanguage.Spanish:
                if (spanishSize != 0)
                {
                    if (_rect.sizeDelta.x != spanishSize)
                    {
                        _rect.sizeDelta = new Vector2(spanishSize, _rect.sizeDelta.y);
                    }
                }
                else
                {
                    ResetButtonSize();
                }
                break;
            case dogWhichLanguage.French:
                if (frenchSize != 0)
                {
                    if (_rect.sizeDelta.x != frenchSize)
                    {
                        _rect.sizeDelta = new Vector2(frenchSize, _rect.sizeDelta.y);
                    }
                }
                else
                {
                    ResetButtonSize();
                }
                break;
            case dogWhichLanguage.Russian:
                if (russianSize != 0)
                {
                    if (_rect.sizeDelta.x != russianSize)
                    {
                        _rect.sizeDelta = new Vector2(russianSize, _rect.sizeDelta.y);
                    }
                }
                else
                {
                    ResetButtonSize();
                }
                break;
            default:
                ResetButtonSize();
                break;
        }
	}

    void ResetButtonSize()
    {
        // Only the width is compared, so if it already matches the default a changed height is
        // left as it is.
        if (_rect.sizeDelta.x != _defaultSize[0])
        {
            _rect.sizeDelta = new Vector2(_defaultSize[0], _defaultSize[1]);
        }
    }
}
