using UnityEngine;
using System.Collections;

/// <summary>
/// Prepares the body model once its scene has joined the main one: indexes it, gives each part its
/// colour, reads the structure list into the search, shows the controls and then marks the
/// timeline manager initialized, which opens the main screen.
/// </summary>
[System.Serializable]
public class LoadingFunctions : MonoBehaviour {

	// Material of each part (by id) that is transparent from the start.
	public Hashtable transparentHash = new Hashtable();
	// The model's vein and artery groups; search results under them are marked as such.
	public Transform veinsA;
	public Transform veinsB;
	public Transform arteriesA;
	public Transform arteriesB;
	// The structure names are read from this file plus the language, e.g. "structures/structures_en".
	public string structureListFile = "structures/structures_";

	private Main_VB mainScriptReference;
	private XMLFunctions xmlFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private SearchFunctions searchFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private systemLoadingBar systemLoadingBarReference;
	private guiMenu guiMenuReference;

	public virtual void Awake() {
		mainScriptReference = (Main_VB) GetComponent("Main_VB");
		xmlFunctionsReference = (XMLFunctions) GetComponent("XMLFunctions");
		utilityFunctionsReference = (UtilityFunctions) GetComponent("UtilityFunctions");
		searchFunctionsReference = (SearchFunctions) GetComponent("SearchFunctions");
		timelineManagerFunctionsReference = (TimelineManagerFunctions) GetComponent("TimelineManagerFunctions");
		guiMenuReference = (guiMenu) GetComponent("guiMenu");
		systemLoadingBarReference = (systemLoadingBar) GameObject.Find("systemLoadBarFill").GetComponent("systemLoadingBar");
		// The loading bar may start the body's scene as soon as a body is asked for.
		systemLoadingBarReference.initialized = true;
	}

	/// <summary>
	/// Runs when the body's scene has loaded into this one.
	/// </summary>
	public virtual void OnLevelWasLoaded(int level) {
		if (GameObject.Find("component") == null) return;
		xmlFunctionsReference.xmlGen(gameObject);
		veinsA = findGroup("Veins", 0);
		veinsB = findGroup("Veins", 1);
		arteriesA = findGroup("Arteries", 0);
		arteriesB = findGroup("Arteries", 1);
		systemLoadingBarReference.readStructureList(structureListFile + systemLoadingBarReference.currentLanguage);
		// The cameras show the loaded body's layer: 11 for female-only parts, 10 for male-only.
		int mask = mainScriptReference.gender == "male" ? 1025 : 2049;
		mainScriptReference.mainCamera.camera.cullingMask = mask;
		mainScriptReference.mainLight.light.cullingMask = mask;
		searchFunctionsReference.initialize();
		mainScriptReference.readyForGUI = true;
		guiMenuReference.toggleControls(true);
		timelineManagerFunctionsReference.initialized = true;
	}

	/// <summary>
	/// The n-th group of the model whose name starts with the given word, or null.
	/// </summary>
	Transform findGroup(string word, int n) {
		foreach (Transform t in GetComponentsInChildren(typeof(Transform))) {
			if (t.name.StartsWith(word) && t.childCount > 0 && n-- == 0) return t;
		}
		return null;
	}

	/// <summary>
	/// Keeps the colour each material of a part starts with as "_OrigColor"; a part whose material
	/// starts translucent is drawn with the transparent shader and remembered in transparentHash.
	/// </summary>
	public virtual void initIndividualColor(GameObject leaf) {
		if (leaf.renderer == null) return;
		foreach (Material mat in leaf.renderer.materials) {
			mat.SetColor("_OrigColor", mat.color);
			if (mat.color.a < 1.0f) {
				mat.shader = mainScriptReference.transSecretShader;
				transparentHash[utilityFunctionsReference.getID(leaf)] = mat;
			}
		}
	}
}
