/*
 * Moves a legacy Animation by setting the normalized time and speed of every AnimationState. The
 * play and segment coroutines start playback at a point and poll each frame until an end point,
 * then freeze it by setting speed to 0. gotoAndStop and stopAnimation freeze it without waiting.
 * Update copies the current time into myCurrentAnimationTime.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CannedAnimationFunctions : MonoBehaviour {

	private Main_VB mainScriptReference;
	private LoadingFunctions loadingFunctionsReference;

	private float duration;
	private float startPoint;

	public Animation myAnimation;
	
	public float myAnimationLength = 0;
	public float myCurrentAnimationTime = 0;
	

	public void Awake() {
		// Both components are looked up by type name on this same GameObject, and a missing one
		// leaves its field null.
		mainScriptReference = (Main_VB) GetComponent("Main_VB");
		loadingFunctionsReference = (LoadingFunctions) GetComponent("LoadingFunctions");
	}


	public IEnumerator playSegment(string inValue) {
		string segID = inValue;
		
	    // Segments are spans of normalized time laid end to end, each starting where the previous
	    // one ends: seg2 runs from 0.1257 to 0.1257 + 0.1832 = 0.3089, where seg3 begins, and seg5
	    // ends at about 1.0.
	    if (segID == "seg1") {
			startPoint = 0;
			duration = 0.12565444f;
	  	}
		else if (segID == "seg2") {
			startPoint = 0.12565444f;
			duration = 0.18324608f;
	  	}
		else if (segID == "seg3") {
			startPoint = 0.30890054f;
			duration = 0.16230367f;
	  	}
		else if (segID == "seg4") {
			startPoint = 0.47120419f;
			duration = 0.41780105f;
	  	}
		else if (segID == "seg5") {
			startPoint = 0.89057595f;
			duration = 0.109424084f;
	  	}
		else {
			startPoint = 0.9999f;
			duration = -1f;
		}
		foreach (AnimationState state in myAnimation) {
			state.normalizedTime = startPoint;
		}
		myAnimation.Play();
		// States are awaited one after another, and the .999 bound also ends segments that run to
		// the clip's true end.
		foreach (AnimationState state in myAnimation) {
			state.speed = 1.0f;	// forward 
			// Stop when the time hit the startpoint + duration or the real end of the animation.
			while(state.normalizedTime < (startPoint + duration) && state.normalizedTime < .999f) {
				yield return 0;
			}
			state.speed = 0.0f;
		}
	}
	
	public IEnumerator stopSegment(string inValue) {
		foreach (AnimationState state in myAnimation) {
			state.normalizedTime = 0;
		}
		yield return 0;
		myAnimation.Stop();
		yield return 0;
	}
	
	public IEnumerator gotoAndPlay(string inValue) {
		if (myAnimation != null) {
			// inValue is seconds parsed with float.Parse, which throws on non-numeric text; on a
			// 10-second clip "2.5" becomes normalized time 0.25.
			startPoint = float.Parse(inValue);
		
			foreach (AnimationState state in myAnimation) {
				state.normalizedTime = startPoint / state.length;
			}
			myAnimation.Play();
			foreach (AnimationState state in myAnimation) {
				state.speed = 1.0f;	// forward 
				while (state != null && state.normalizedTime < .999f) {
					if (state != null) {
						yield return 0;
					} else {
						break;
					}
				}
				if (state != null) {
					state.speed = 0.0f;
				} else {
					break;
				}
			}
		}
	}
	
	public void gotoAndStop(string inValue) {
		if (myAnimation != null) {
			startPoint = float.Parse(inValue);
		
			foreach (AnimationState state in myAnimation) {
				// Times past the clip end are held just under 1: 12 seconds on a 10-second clip
				// gives 1.2, clamped to 0.9999999, and speed 0 makes Play show that frame without
				// advancing.
				if ((startPoint / state.length) > .9999999f) {
					state.normalizedTime = .9999999f;
				} else {
					state.normalizedTime = startPoint / state.length;
				}
				state.speed = 0.0f;
			}
			myAnimation.Play();
		}
	}
	
	public IEnumerator playAnimation(string inValue) {
		if (myAnimation != null) {
				myAnimation.Play();
				foreach (AnimationState state in myAnimation) {
					state.speed = 1.0f;	// forward 
					while (state != null && state.normalizedTime < .99999f) {
						if (state != null) {
							yield return 0;
						} else {
							break;
						}
					}
					if (state != null) {
						state.speed = 0.0f;
					} else {
						break;
					}
				}
		}
	}
	
	public void stopAnimation(string inValue) {
		if (myAnimation != null) {
			foreach (AnimationState state in myAnimation) {
				state.speed = 0.0f;
			}
		}
	}

	public void Update() {
		if (myAnimation != null) {
			// With several states, the last one enumerated wins.
			foreach (AnimationState state in myAnimation) {
				myCurrentAnimationTime = state.normalizedTime;
			}
		}
	}
}
