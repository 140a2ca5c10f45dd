using UnityEngine;
using System.Collections;

/// <summary>
/// The orbit camera on "Main Camera": it looks at pivotPosition from the angles x (around the
/// vertical) and y (up and down) at distance, kept within distanceMin..distanceMax. A drag on the
/// scene (mouse or one finger, not begun on the GUI) turns it.
/// </summary>
[System.Serializable]
public class ObjectInspectionCamera : MonoBehaviour {

	public Vector3 pivotPosition = new Vector3(0, 100, 0);
	public float x;
	public float y;
	public float distance = 250;
	public float distanceMin = 40;
	public float distanceMax = 600;
	public float yMinLimit = -85;
	public float yMaxLimit = 85;
	// Degrees turned per pixel dragged.
	public float xSpeed = 0.5f;
	public float ySpeed = 0.5f;
	// How far the current drag has turned the camera; both restart with each new press.
	public float xRotationTotal;
	public float yRotationTotal;

	private guiMenu guiMenuReference;
	private Main_VB mainScriptReference;
	private CameraFunctions cameraFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private bool dragging;
	private Vector3 lastPosition;

	public virtual void Awake() {
		GameObject body = GameObject.Find("Body");
		guiMenuReference = (guiMenu) body.GetComponent("guiMenu");
		mainScriptReference = (Main_VB) body.GetComponent("Main_VB");
		cameraFunctionsReference = (CameraFunctions) body.GetComponent("CameraFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) body.GetComponent("TimelineManagerFunctions");
		updateCamera();
	}

	public virtual void Update() {
		if (Input.GetMouseButtonDown(0)) {
			xRotationTotal = 0;
			yRotationTotal = 0;
			// A drag turns the camera only when it begins on the scene, not on the GUI, the
			// joystick or the wheel, and not while the camera is animating.
			dragging = timelineManagerFunctionsReference.initialized && !guiMenuReference.Touch(false) && !mainScriptReference.mouseClickOverGUI && !cameraFunctionsReference.animating;
			lastPosition = Input.mousePosition;
		}
		if (Input.GetMouseButton(0) && dragging && Input.touchCount < 2) {
			Vector3 delta = Input.mousePosition - lastPosition;
			lastPosition = Input.mousePosition;
			if (delta.x != 0 || delta.y != 0) {
				x += delta.x * xSpeed;
				y -= delta.y * ySpeed;
				xRotationTotal += Mathf.Abs(delta.x * xSpeed);
				yRotationTotal += Mathf.Abs(delta.y * ySpeed);
				timelineManagerFunctionsReference.onRails = false;
			}
		}
		else dragging = false;
		updateCamera();
	}

	/// <summary>
	/// Places the camera from the pivot, angles and distance, after clamping the distance and the
	/// vertical angle.
	/// </summary>
	public virtual void updateCamera() {
		distance = Mathf.Clamp(distance, distanceMin, distanceMax);
		y = Mathf.Clamp(y, yMinLimit, yMaxLimit);
		Quaternion rotation = Quaternion.Euler(y, x, 0);
		transform.rotation = rotation;
		transform.position = pivotPosition + rotation * new Vector3(0, 0, -distance);
	}
}
