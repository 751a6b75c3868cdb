/*
 * Keeps a duplicate-free list of colliders named with "Dot" that remain inside this trigger,
 * adding them on stay and dropping them on exit.
 */
using UnityEngine;
using System.Collections.Generic;
public class dogPlayerThresholdTrigger : MonoBehaviour {
	public List<Collider2D> col2ds = new List<Collider2D>();

	void OnTriggerStay2D (Collider2D thing){
		
		if (thing.name.Contains("Dot") && !col2ds.Contains(thing)){
			col2ds.Add(thing);
		}

	}
	void OnTriggerExit2D (Collider2D thing){
		
		if (thing.name.Contains("Dot") && col2ds.Contains(thing)){
			col2ds.Remove(thing);
		}
		
	}
}
