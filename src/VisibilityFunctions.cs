using UnityEngine;
using System.Collections;

/// <summary>
/// Shows, hides and fades an object of the model and all its parts by id. Each part's state goes
/// into the timeline's visibilityHash (0 shown, 1 transparent, 2 hidden) and its tag, as
/// GUIFunctions keeps them.
/// </summary>
[System.Serializable]
public class VisibilityFunctions : MonoBehaviour {

	// Ids of the objects shown since the timeline began; showing all that is active shows them too.
	public Hashtable addedObjects = new Hashtable();

	private Main_VB mainScriptReference;
	private XMLFunctions xmlFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private GUIFunctions guiFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;

	public virtual void Awake() {
		mainScriptReference = (Main_VB) GetComponent("Main_VB");
		xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
		utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
		guiFunctionsReference = (GUIFunctions) GetComponent("GUIFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
		objectInspectionScript = (ObjectInspectionCamera) GameObject.Find("Main Camera").GetComponent("ObjectInspectionCamera");
	}

	Component[] renderersOf(string id) {
		GameObject obj = xmlFunctionsReference.gameobjectIDHash[id] as GameObject;
		return obj != null ? obj.GetComponentsInChildren(typeof(Renderer)) : new Component[0];
	}

	/// <summary>
	/// Shows the object; a part that was faded stays faded.
	/// </summary>
	public virtual void showObjectByID(string id) {
		foreach (Renderer rend in renderersOf(id)) {
			rend.enabled = true;
			timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = rend.materials[0].color.a < 1.0f ? 1 : 0;
		}
		if (xmlFunctionsReference.gameobjectIDHash[id] != null && !addedObjects.ContainsKey(id)) addedObjects[id] = true;
	}

	public virtual void hideObjectByID(string id) {
		foreach (Renderer rend in renderersOf(id)) {
			rend.enabled = false;
			rend.transform.tag = "solidObject";
			timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 2;
		}
		addedObjects.Remove(id);
	}

	public virtual void transparentObjectByID(string id) {
		foreach (Renderer rend in renderersOf(id)) {
			rend.enabled = true;
			foreach (Material mat in rend.materials) {
				mat.shader = mainScriptReference.transSecretShader;
				mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, mainScriptReference.transLevel);
			}
			rend.transform.tag = "transObject";
			timelineManagerFunctionsReference.visibilityHash[utilityFunctionsReference.getID(rend.gameObject)] = 1;
		}
	}

	/// <summary>
	/// Before a zoom to an object, everything but the selection is faded so the object stands out.
	/// </summary>
	public virtual void setZoomVisibility() {
		guiFunctionsReference.transparentOthers("zoom");
	}

	/// <summary>
	/// Turns the camera's pivot to the object's centre and brings the camera close enough to frame
	/// its extent.
	/// </summary>
	public virtual void zoomObjectByID(string id) {
		GameObject obj = xmlFunctionsReference.gameobjectIDHash[id] as GameObject;
		if (obj == null) return;
		Component[] boxes = obj.GetComponentsInChildren(typeof(Collider));
		if (boxes.Length == 0) return;
		Bounds extent = (boxes[0] as Collider).bounds;
		foreach (Collider box in boxes) extent.Encapsulate(box.bounds);
		timelineManagerFunctionsReference.onRails = false;
		objectInspectionScript.pivotPosition = extent.center;
		objectInspectionScript.distance = extent.size.magnitude * 2;
		objectInspectionScript.updateCamera();
	}
}
