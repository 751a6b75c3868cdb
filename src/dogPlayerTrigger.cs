/*
 * Routes the player's trigger contacts with dots to the player's responses, choosing one case per
 * dot. Frozen dots are checked first, then sticky ones. Basic, bumper and repulser dots follow,
 * and glass dots come last.
 */
using UnityEngine;
public class dogPlayerTrigger : MonoBehaviour {
	
	dogPlayer _player;
	public dogDot theDot;
	
	// Use this for initialization
	void Start () {
		
		_player = GameObject.Find("Player").GetComponent<dogPlayer>();
		
	}
	
	void OnTriggerEnter2D (Collider2D thing){
		
		// Only objects named with "Dot" count, and names containing "center" are ignored.
		if (thing.name.Contains("Dot") && !thing.name.Contains("center")){
			
			theDot = thing.GetComponent<dogDot>();
			
			// frozen 1st
			if (theDot.frozen){
				_player.DotContactThrowback(thing, false);
				theDot.FrozenBreak();
			}
			// STICKY 2nd
			else if (theDot.sticky){
				// A sticky dot is queued for sticking, which the player finishes in FixedUpdate.
				// This happens only once the dot's transfer delay has run out and the dot is not
				// already stuck.
				if (theDot.transferDelayClock <= 0){
					if (!theDot.stuck){
						_player.StickyDotContact(thing);
					}
				}
			}
	
			else if (theDot.basic || theDot.bumper || theDot.repulser){
				_player.DotContactThrowback(thing, true);
			}
			else if (theDot.glass){
				// Glass throws the player back only after its break cooldown ends, and it breaks
				// only when it is not locked.
				if (theDot.glassBreakCooldown <= 0){
					_player.DotContactThrowback(thing, false);
					if (!theDot.locked){
						theDot.BreakGlass();
					}
				}
			}

			
			// BOUNCE
			if (theDot.sticky && name.Contains("Dot")){
				GetComponent<dogDot>().scaleBounce = true;
			}
			
		}
		
	}
}
