using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Plays timelines: strings of entries {start|duration|command|arguments...}. cameraMove takes the
/// inspection camera to pivot x, y, z, angles x, y and distance over the duration; disableRender hides
/// the named object and all under it; transparent fades it; select selects it. Objects are named in
/// full ("Display name#extra~id").
/// </summary>
[System.Serializable]
public class TimelineManagerFunctions : MonoBehaviour {

	// The model is ready and the main screen may show.
	public bool initialized;
	// The camera is being driven by the timeline.
	public bool onRails;
	public bool blinking;
	public bool fading;
	// Object id to 0 shown, 1 transparent or 2 hidden.
	public Hashtable visibilityHash = new Hashtable();
	// Object id to the object the timeline selected.
	public Hashtable selectionHash = new Hashtable();
	// For each keyframe, the ids the timeline has hidden up to and including it.
	public UnityScript.Lang.Array disabledObjects = new UnityScript.Lang.Array();
	public int lastExecutedFrame;
	// The keyframes of the timeline in start order.
	public UnityScript.Lang.Array keyframes = new UnityScript.Lang.Array();
	// Seconds since the timeline began, as far as it has been played.
	public float seekTime;

	private GUIFunctions guiFunctionsReference;
	private SelectionFunctions selectionFunctionsReference;
	private VisibilityFunctions visibilityFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	private XMLFunctions xmlFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private int timelinesStarted;

	public virtual void Awake() {
		guiFunctionsReference = (GUIFunctions) GetComponent("GUIFunctions");
		selectionFunctionsReference = (SelectionFunctions) GetComponent("SelectionFunctions");
		visibilityFunctionsReference = (VisibilityFunctions) GetComponent("VisibilityFunctions");
		cameraFunctionsReference = (CameraFunctions) GetComponent("CameraFunctions");
		xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
		utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
	}

	/// <summary>
	/// The entries of a timeline as keyframes in start order (entries that start together keep their
	/// order). An empty duration counts as 0; a null timeline has no entries.
	/// </summary>
	public virtual UnityScript.Lang.Array parseTimeline(string timeline) {
		List<keyframeObject> parsed = new List<keyframeObject>();
		int open = timeline == null ? -1 : timeline.IndexOf("{");
		while (open != -1) {
			int close = timeline.IndexOf("}", open);
			if (close == -1) break;
			string[] fields = timeline.Substring(open + 1, close - open - 1).Split('|');
			if (fields.Length >= 3) parsed.Add(new keyframeObject(parseNumber(fields[0]), parseNumber(fields[1]), fields[2].Trim(), fields.Skip(3).ToArray()));
			open = timeline.IndexOf("{", close);
		}
		return new UnityScript.Lang.Array(parsed.OrderBy(k => k.startTime));
	}

	static float parseNumber(string text) {
		float value;
		return float.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
	}

	/// <summary>
	/// Starts a timeline: everything is shown and deselected, then each keyframe runs when its start
	/// time comes. Starting another timeline ends this one.
	/// </summary>
	public virtual IEnumerator initTimeline(string timeline) {
		int run = ++timelinesStarted;
		keyframes = parseTimeline(timeline);
		disabledObjects = new UnityScript.Lang.Array();
		Hashtable hidden = new Hashtable();
		for (int i = 0; i < keyframes.length; i++) {
			keyframeObject k = (keyframeObject) keyframes[i];
			if (k.command == "disableRender" && k.args.Length > 0) hidden[idOf(k.args[0])] = true;
			disabledObjects.push(hidden.Clone());
		}
		visibilityHash = new Hashtable();
		selectionHash = new Hashtable();
		visibilityFunctionsReference.addedObjects = new Hashtable();
		lastExecutedFrame = 0;
		seekTime = 0;
		onRails = false;
		selectionFunctionsReference.deselectAll("initTimeline");
		guiFunctionsReference.showAll("initTimeline");
		float startTime = Time.time;
		int next = 0;
		while (next < keyframes.length) {
			seekTime = Time.time - startTime;
			while (next < keyframes.length && ((keyframeObject) keyframes[next]).startTime <= seekTime) {
				executeKeyframe(next, true);
				next++;
			}
			if (next < keyframes.length) yield return null;
			if (run != timelinesStarted) yield break;
		}
	}

	/// <summary>
	/// Applies at once every keyframe that starts by the given time ("time|true").
	/// </summary>
	public virtual IEnumerator seekTimeline(string arg) {
		float time = parseNumber(arg.Split('|')[0]);
		for (int i = 0; i < keyframes.length && ((keyframeObject) keyframes[i]).startTime <= time; i++) executeKeyframe(i, false);
		seekTime = time;
		yield break;
	}

	/// <summary>
	/// Puts the camera where the timeline has it at keyframe i: the view of the last camera move at or
	/// before it.
	/// </summary>
	public virtual void executeKeyframeCamera(int keyframeIndex) {
		for (int i = Mathf.Min(keyframeIndex, keyframes.length - 1); i >= 0; i--) {
			keyframeObject k = (keyframeObject) keyframes[i];
			if (k.command == "cameraMove") {
				moveCamera(k, false);
				return;
			}
		}
	}

	void executeKeyframe(int i, bool animate) {
		keyframeObject k = (keyframeObject) keyframes[i];
		string id = k.args.Length > 0 ? idOf(k.args[0]) : string.Empty;
		switch (k.command) {
			case "cameraMove":
				moveCamera(k, animate);
				break;
			case "disableRender":
				visibilityFunctionsReference.hideObjectByID(id);
				break;
			case "transparent":
				visibilityFunctionsReference.transparentObjectByID(id);
				break;
			case "select":
				GameObject obj = xmlFunctionsReference.gameobjectIDHash[id] as GameObject;
				if (obj != null) {
					selectionFunctionsReference.selectObject(obj);
					selectionHash[id] = obj;
				}
				break;
		}
		lastExecutedFrame = i;
	}

	void moveCamera(keyframeObject k, bool animate) {
		if (k.args.Length < 6) return;
		Vector3 pivot = new Vector3(parseNumber(k.args[0]), parseNumber(k.args[1]), parseNumber(k.args[2]));
		StartCoroutine(cameraFunctionsReference.moveCamera(pivot, parseNumber(k.args[3]), parseNumber(k.args[4]), parseNumber(k.args[5]), animate ? k.duration : 0));
	}

	/// <summary>
	/// The id in an object's full name (the text after "~").
	/// </summary>
	string idOf(string objectName) {
		int tilde = objectName.IndexOf("~");
		return tilde == -1 ? objectName : objectName.Substring(tilde + 1);
	}
}
