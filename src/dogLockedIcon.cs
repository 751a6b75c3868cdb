/*
 * Fades a dot's renderer and its first child's icon together from opaque to transparent along the
 * shared fade curve. The object is destroyed once the dot's alpha reaches zero.
 */
using UnityEngine;

public class dogLockedIcon : MonoBehaviour {


	dogCurvesManager _theCurves;
	Renderer _dotRenderer;
	Renderer _iconRenderer;
	Transform _iconTrans;
	float _clock;
	float _a;

	// Use this for initialization
	void Start () {
		_theCurves = GameObject.Find ("TheGame").GetComponent<dogCurvesManager> ();
		_dotRenderer = GetComponent<Renderer> ();
		_iconTrans = transform.GetChild (0);
		_iconRenderer = _iconTrans.GetComponent<Renderer> ();
	}
	
	// Update is called once per frame
	void LateUpdate () {
		_clock += Time.deltaTime;
		// Mathf.Lerp(1, 0, t) is 1 minus t, so at clock 0.5 the alpha is 1 minus the curve's value
		// at 0.5.
		_a = Mathf.Lerp (1f, 0f, _theCurves.basicFadeInOut.Evaluate (_clock));
		_dotRenderer.material.color = new Color (_dotRenderer.material.color.r, _dotRenderer.material.color.g, _dotRenderer.material.color.b, _a);
		_iconRenderer.material.color = new Color (_iconRenderer.material.color.r, _iconRenderer.material.color.g, _iconRenderer.material.color.b, _a);

		if (_dotRenderer.material.color.a <= 0f) {
			Destroy (this.gameObject);
		}
	}
}
