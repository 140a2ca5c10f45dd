using UnityEngine;
using System.Collections;

/// <summary>
/// The desktop input handler. A press on the joystick or the wheel (found by GUIFunctions' raycasts
/// from the GUI camera) drives the camera while the button is held: the joystick tilts and turns
/// it at a speed that grows with the distance dragged from where the press began, and the wheel
/// turns it by the angle swept around the wheel's centre. It also keeps Main_VB.shiftDown from the
/// shift keys.
/// </summary>
[System.Serializable]
public class KeyboardMouseFunctions : MonoBehaviour {

	// Degrees a second for each pixel the joystick is dragged from where it was pressed.
	public float joystickSpeed = 2;

	private Main_VB mainScriptReference;
	private GUIFunctions guiFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private float lastWheelAngle;

	public virtual void Awake() {
		mainScriptReference = (Main_VB) GetComponent("Main_VB");
		guiFunctionsReference = (GUIFunctions) GetComponent("GUIFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
		cameraFunctionsReference = (CameraFunctions) GetComponent("CameraFunctions");
		objectInspectionScript = (ObjectInspectionCamera) GameObject.Find("Main Camera").GetComponent("ObjectInspectionCamera");
	}

	public virtual void Update() {
		mainScriptReference.shiftDown = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
		if (!timelineManagerFunctionsReference.initialized) return;
		if (Input.GetMouseButtonDown(0)) {
			guiFunctionsReference.joystickCheck();
			guiFunctionsReference.wheelCheck();
			lastWheelAngle = wheelAngle();
		}
		if (!Input.GetMouseButton(0) || cameraFunctionsReference.animating) return;
		if (guiFunctionsReference.joystickClicked) {
			Vector3 offset = Input.mousePosition - guiFunctionsReference.initJoystickClick;
			turnCamera(offset.x * joystickSpeed * Time.deltaTime, -offset.y * joystickSpeed * Time.deltaTime);
		} else if (guiFunctionsReference.wheelClicked) {
			float angle = wheelAngle();
			turnCamera(Mathf.DeltaAngle(lastWheelAngle, angle), 0);
			lastWheelAngle = angle;
		}
	}

	/// <summary>
	/// The pointer's angle in degrees around the centre of the wheel (its pixel inset, origin
	/// bottom-left).
	/// </summary>
	float wheelAngle() {
		Rect inset = mainScriptReference.wheel.guiTexture.pixelInset;
		return Mathf.Atan2(Input.mousePosition.y - (inset.y + inset.height / 2), Input.mousePosition.x - (inset.x + inset.width / 2)) * Mathf.Rad2Deg;
	}

	void turnCamera(float turn, float tilt) {
		if (turn == 0 && tilt == 0) return;
		timelineManagerFunctionsReference.onRails = false;
		objectInspectionScript.x += turn;
		objectInspectionScript.y += tilt;
		objectInspectionScript.updateCamera();
	}
}
