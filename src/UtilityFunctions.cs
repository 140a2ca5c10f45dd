using UnityEngine;
using System.Collections;

/// <summary>
/// Helpers on the model's objects, whose names read "Display name#extra~id".
/// </summary>
[System.Serializable]
public class UtilityFunctions : MonoBehaviour {

	/// <summary>
	/// The object's id: the text after the first "~" of its name, or the whole name when it has
	/// none.
	/// </summary>
	public virtual string getID(GameObject obj) {
		string objName = obj.name;
		int tilde = objName.IndexOf("~");
		return tilde == -1 ? objName : objName.Substring(tilde + 1);
	}

	/// <summary>
	/// True when ancestor is a parent of obj, at any depth.
	/// </summary>
	public virtual bool isAncestor(Transform obj, Transform ancestor) {
		if (ancestor == null) return false;
		for (Transform t = obj.parent; t != null; t = t.parent) {
			if (t == ancestor) return true;
		}
		return false;
	}

	/// <summary>
	/// How many renderers under the group (the group's own included) are shown; 0 means nothing of it
	/// is visible.
	/// </summary>
	public virtual int findGroupVisibility(GameObject group) {
		int shown = 0;
		foreach (Renderer rend in group.GetComponentsInChildren(typeof(Renderer))) {
			if (rend.enabled) shown++;
		}
		return shown;
	}

	/// <summary>
	/// The first object under the group that has a renderer, or null.
	/// </summary>
	public virtual GameObject findRendererInGroup(GameObject group) {
		Component[] renderers = group.GetComponentsInChildren(typeof(Renderer));
		return renderers.Length > 0 ? renderers[0].gameObject : null;
	}

	/// <summary>
	/// The body system a part belongs to: the ancestor (or the part itself) just below "Anatomy".
	/// </summary>
	public virtual GameObject findSystem(GameObject part) {
		Transform t = part.transform;
		while (t.parent != null && t.parent.name != "Anatomy") t = t.parent;
		return t.gameObject;
	}
}
