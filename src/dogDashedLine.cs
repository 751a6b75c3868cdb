using UnityEngine;

/// <summary>
/// The dashed line from a key dot (thingA, its parent) to a dot it locks (thingB). It goes when
/// the key lets go of its locks (killDashedLines) or when either end is gone.
/// </summary>
public class dogDashedLine : MonoBehaviour {

	public Transform thingA;
	public Transform thingB;
	public float lineWidth = 0.1f;

	LineRenderer _lineRend;
	dogDot _keyDot;

	void Start () {
		_lineRend = GetComponent<LineRenderer>();
		_keyDot = thingA.GetComponent<dogDot>();
	}

	void Update () {
		if (thingA == null || thingB == null || (_keyDot.killDashedLines && !_keyDot.key)) {
			Destroy(gameObject);
			return;
		}
		dogLineEffects.ManageDashedLine(_lineRend, _lineRend, thingA.position + Vector3.forward, thingB.position + Vector3.forward, lineWidth);
	}
}
