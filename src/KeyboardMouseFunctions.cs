using UnityEngine;
using System.Collections;

/// <summary>
/// The desktop input handler. A press on the joystick or the wheel (found by GUIFunctions' raycasts
/// from the GUI camera, unless the press is on other GUI) drives the camera while the button is
/// held: the joystick tilts and turns it at a speed that grows with the distance dragged from where
/// the press began, and the wheel turns it by the angle swept around the wheel's centre. A click
/// on a part of the body (begun on the scene, not on the GUI, and not the end of a drag) selects
/// it; with shift held or multiple select on, it is added to the selection. A drag that begins on
/// the search results scrolls them.
/// It also keeps Main_VB.shiftDown from the shift keys.
/// </summary>
[System.Serializable]
public class KeyboardMouseFunctions : MonoBehaviour {

	// Degrees a second for each pixel the joystick is dragged from where it was pressed.
	public float joystickSpeed = 2;
	// Pixels a press may move and still count as a click.
	public float clickSlop = 4;

	private Main_VB mainScriptReference;
	private GUIFunctions guiFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private SelectionFunctions selectionFunctionsReference;
	private XMLFunctions xmlFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private guiMenu guiMenuReference;
	private float lastWheelAngle;
	private Vector3 pressPosition;
	private Vector3 lastPosition;
	private bool pressOnScene;

	public virtual void Awake() {
		mainScriptReference = (Main_VB) GetComponent("Main_VB");
		guiFunctionsReference = (GUIFunctions) GetComponent("GUIFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
		cameraFunctionsReference = (CameraFunctions) GetComponent("CameraFunctions");
		objectInspectionScript = (ObjectInspectionCamera) GameObject.Find("Main Camera").GetComponent("ObjectInspectionCamera");
		selectionFunctionsReference = (SelectionFunctions) GetComponent("SelectionFunctions");
		xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
		utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
		guiMenuReference = (guiMenu) GetComponent("guiMenu");
	}

	public virtual void Update() {
		mainScriptReference.shiftDown = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
		if (!timelineManagerFunctionsReference.initialized) return;
		if (Input.GetMouseButtonDown(0)) {
			// The joystick and the wheel take a press only where no GUI but their own cluster lies.
			if (guiMenuReference.Touch(true)) {
				guiFunctionsReference.joystickClicked = false;
				guiFunctionsReference.wheelClicked = false;
			} else {
				guiFunctionsReference.joystickCheck();
				guiFunctionsReference.wheelCheck();
			}
			lastWheelAngle = wheelAngle();
			pressPosition = Input.mousePosition;
			lastPosition = pressPosition;
			pressOnScene = !guiMenuReference.Touch(false) && !mainScriptReference.mouseClickOverGUI;
		}
		if (Input.GetMouseButtonUp(0) && pressOnScene && Vector3.Distance(Input.mousePosition, pressPosition) <= clickSlop) pick();
		if (Input.GetMouseButton(0) && guiMenuReference.mouseDownOverSearch && guiMenuReference.showSearchResults) {
			guiMenuReference.incrementSearchScroll(Input.mousePosition.y - lastPosition.y);
		}
		lastPosition = Input.mousePosition;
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

	/// <summary>
	/// Selects the nearest solid, shown part of the body under the pointer.
	/// </summary>
	void pick() {
		Camera mainCamera = mainScriptReference.mainCamera.camera;
		GameObject picked = null;
		float nearest = float.MaxValue;
		foreach (RaycastHit hit in Physics.RaycastAll(mainCamera.ScreenPointToRay(Input.mousePosition), mainCamera.farClipPlane)) {
			GameObject part = hit.collider.gameObject;
			if (part.renderer == null || !part.renderer.enabled || part.renderer.material.shader == mainScriptReference.transSecretShader) continue;
			if ((mainCamera.cullingMask & (1 << part.layer)) == 0 || xmlFunctionsReference.gameobjectIDHash[utilityFunctionsReference.getID(part)] != part) continue;
			if (hit.distance < nearest) {
				nearest = hit.distance;
				picked = part;
			}
		}
		if (picked == null) return;
		if (!mainScriptReference.shiftDown && !mainScriptReference.guiShiftDown) selectionFunctionsReference.deselectAll("pick");
		selectionFunctionsReference.selectObject(picked);
	}

	void turnCamera(float turn, float tilt) {
		if (turn == 0 && tilt == 0) return;
		timelineManagerFunctionsReference.onRails = false;
		objectInspectionScript.x += turn;
		objectInspectionScript.y += tilt;
		objectInspectionScript.updateCamera();
	}
}
