using UnityEngine;
using System.Collections;

/// <summary>
/// Camera animation: moves the inspection camera to a view over a time, as a timeline asks.
/// animating is true while it moves.
/// </summary>
[System.Serializable]
public class CameraFunctions : MonoBehaviour {

	public bool animating;

	private ObjectInspectionCamera objectInspectionScript;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private int moves;

	public virtual void Awake() {
		objectInspectionScript = (ObjectInspectionCamera) GameObject.Find("Main Camera").GetComponent("ObjectInspectionCamera");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
	}

	/// <summary>
	/// Moves the camera to the pivot, angles and distance over the duration. The move runs on rails:
	/// when anything turns onRails off (a manual pan, a reset) or a newer move starts, this one stops.
	/// </summary>
	public virtual IEnumerator moveCamera(Vector3 pivot, float x, float y, float distance, float duration) {
		Vector3 startPivot = objectInspectionScript.pivotPosition;
		float startX = objectInspectionScript.x;
		float startY = objectInspectionScript.y;
		float startDistance = objectInspectionScript.distance;
		float startTime = Time.time;
		float t = 0;
		int move = ++moves;
		timelineManagerFunctionsReference.onRails = true;
		animating = true;
		while (t < 1) {
			t = duration > 0 ? Mathf.Clamp01((Time.time - startTime) / duration) : 1;
			objectInspectionScript.pivotPosition = Vector3.Lerp(startPivot, pivot, t);
			objectInspectionScript.x = Mathf.Lerp(startX, x, t);
			objectInspectionScript.y = Mathf.Lerp(startY, y, t);
			objectInspectionScript.distance = Mathf.Lerp(startDistance, distance, t);
			objectInspectionScript.updateCamera();
			if (t < 1) yield return null;
			// A newer move, or the end of rail playback, ends this one.
			if (move != moves || !timelineManagerFunctionsReference.onRails) yield break;
		}
		timelineManagerFunctionsReference.onRails = false;
		animating = false;
	}
}
