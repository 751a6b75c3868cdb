/*
 * Empty component: its constructor, Start and Update have no statements.
 */
using UnityEngine;

public class dogGameCenterIcon : MonoBehaviour {

	public dogGameCenterIcon() {
		
	}

	void Start () {
	
	}
	
	void Update () {
	
	}
}
