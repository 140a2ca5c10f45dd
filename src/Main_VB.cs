using UnityEngine;
using System.Collections;

/// <summary>
/// The main script of the body: the scene's references (cameras, light, joystick, wheel, shaders),
/// the loaded gender and the state the other scripts share.
/// </summary>
[System.Serializable]
public class Main_VB : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject mainLight;
	public GameObject GUICamera;
	public GameObject joystick;
	public GameObject wheel;
	// Joystick position in screen pixels and in world space, worked out by guiMenu.reposition.
	public Vector3 p;
	public Vector3 q;
	public float initScreenHeight;
	public Shader transSecretShader;
	public Shader bumpSecretShader;
	// Alpha given to materials made transparent.
	public float transLevel = 0.3f;
	public Component[] allRenderers = new Component[0];
	public GameObject[] exceptionObjects = new GameObject[0];
	public ExceptionList[] exceptionObjectLists = new ExceptionList[0];
	// "female" or "male", the body that is shown.
	public string gender = "female";
	// The navigation controls are drawn only once the model can be used.
	public bool readyForGUI;
	public bool shiftDown;
	public bool guiShiftDown;
	// Set when a press lands on the joystick or the wheel; cleared when the button is released.
	public bool mouseClickOverGUI;
	public float dragBodySpeed = 1;
	public int frameRate = 30;
	public float currentFPS;
	public GameObject loadingObject;

	private float fpsStartTime;
	private int fpsFrames;

	public virtual void Awake() {
		Application.targetFrameRate = frameRate;
		currentFPS = frameRate;
		initScreenHeight = Screen.height;
		fpsStartTime = Time.time;
	}

	public virtual void Update() {
		// The frame rate is measured over half-second spans.
		fpsFrames++;
		if (Time.time - fpsStartTime >= 0.5f) {
			currentFPS = fpsFrames / (Time.time - fpsStartTime);
			fpsFrames = 0;
			fpsStartTime = Time.time;
		}
		if (!Input.GetMouseButton(0)) mouseClickOverGUI = false;
	}
}
