/*
 * Copies the look of the scene object named "Button Style" onto this button once at Start: its
 * Image's sprite, fillCenter, material and colour, and its Button colour block; later changes to
 * that object are not picked up.
 */
using UnityEngine;
using UnityEngine.UI;

public class dogButtonStyler : MonoBehaviour
{
    private Button _buttonStandard;
    private Image _buttonImageStandard;

    private Button _thisButton;
    private Image _thisImage;

	// Use this for initialization
	void Start ()
    {
        _buttonStandard = GameObject.Find("Button Style").GetComponent<Button>();
        _buttonImageStandard = _buttonStandard.GetComponent<Image>();

        _thisButton = this.GetComponent<Button>();
        _thisImage = this.GetComponent<Image>();

        _thisImage.sprite = _buttonImageStandard.sprite;
        _thisImage.fillCenter = _buttonImageStandard.fillCenter;
        _thisImage.material = _buttonImageStandard.material;
        _thisImage.color = _buttonImageStandard.color;

        _thisButton.colors = _buttonStandard.colors;
	}
}
