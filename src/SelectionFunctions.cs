using UnityEngine;
using System.Collections;

/// <summary>
/// The selection. A selected part is shown in its highlight colour; the colour it started with is
/// kept in each material's "_OrigColor". selectObject adds to the selection, a group with its parts;
/// a click on a part replaces it unless shift is held or multiple select is on.
/// </summary>
[System.Serializable]
public class SelectionFunctions : MonoBehaviour {

	public UnityScript.Lang.Array selectedObjects = new UnityScript.Lang.Array();
	public GameObject lastSelectedObject;
	public Color highlightColor = new Color(1f, 0.85f, 0.2f);
	// How far a selected part's colour moves toward the highlight colour.
	public float highlightAmount = 0.6f;

	private XMLFunctions xmlFunctionsReference;

	public virtual void Awake() {
		xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
	}

	/// <summary>
	/// Adds the object to the selection; a group comes with every part under it.
	/// </summary>
	public virtual void selectObject(GameObject obj) {
		add(obj);
		foreach (Renderer rend in obj.GetComponentsInChildren(typeof(Renderer))) add(rend.gameObject);
		highlight(obj, true);
		lastSelectedObject = obj;
	}

	void add(GameObject obj) {
		for (int i = 0; i < selectedObjects.length; i++) {
			if ((selectedObjects[i] as GameObject) == obj) return;
		}
		selectedObjects.push(obj);
	}

	public virtual void selectObjectByID(string id) {
		GameObject obj = xmlFunctionsReference.gameobjectIDHash[id] as GameObject;
		if (obj != null) selectObject(obj);
	}

	/// <summary>
	/// Clears the whole selection; the argument is not used (the page may call this too).
	/// </summary>
	public virtual void deselectAll(string inValue) {
		for (int i = 0; i < selectedObjects.length; i++) {
			GameObject obj = selectedObjects[i] as GameObject;
			if (obj != null) highlight(obj, false);
		}
		selectedObjects = new UnityScript.Lang.Array();
		lastSelectedObject = null;
	}

	/// <summary>
	/// Tints every material under the object toward the highlight colour, or gives it back the colour
	/// it started with; the alpha stays as it is.
	/// </summary>
	void highlight(GameObject obj, bool on) {
		foreach (Renderer rend in obj.GetComponentsInChildren(typeof(Renderer))) {
			foreach (Material mat in rend.materials) {
				Color orig = mat.GetColor("_OrigColor");
				float t = on ? highlightAmount : 0;
				mat.color = new Color(Mathf.Lerp(orig.r, highlightColor.r, t), Mathf.Lerp(orig.g, highlightColor.g, t), Mathf.Lerp(orig.b, highlightColor.b, t), mat.color.a);
			}
		}
	}
}
