/// <summary>
/// Finds a fixed set of scene objects by name ("Telestrater", "QuizMan", "ProMan", "Body", "Main
/// Camera") once during Awake, pulls named script components off them, and keeps each one in a
/// private field. Other scripts, such as QuizManager, look up the "RefMan" object, keep this
/// component, and later call its accessors instead of searching the scene themselves. Each accessor
/// returns its field as it was left by Awake, so a result is only meaningful once this Awake has
/// run. Any object or component that could not be found leaves its field null, and callers get that
/// null back.
/// </summary>
[System.Serializable]
public class ReferenceManager : UnityEngine.MonoBehaviour {
	/*The script must run after XMLFunctions, 
	GUIFunctions, VisibilityFunctions, and Main_VB 
	so that these scripts have a chance to initialize themselves.*/
	
	
	//scripts and references to scripts
	private Main_VB mainScriptReference;
	/// <summary>
	/// These fields are written only in Awake; nothing else in this class changes them, so every
	/// accessor returns the same reference for the life of the component.
	/// </summary>
	private XMLFunctions xmlFunctionsReference;
	private SelectionFunctions selectionFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private VisibilityFunctions visibilityFunctionsReference;
	private GUIFunctions guiFunctionsReference;
	private LabelFunctions labelFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	private LoadingFunctions loadingFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private KeyboardMouseFunctions keyboardMouseFunctionsReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private guiMenu guiMenuReference;
	private mobileControlFunctions mobileControlFunctionsReference;
	private TelestraterManager telestraterManagerReference;
	private QuizManager quizManagerReference;
	private SearchFunctions searchFunctionsReference;
	private PronunciationManager pronunciationManagerReference;
	
	/// <summary>
	/// Returns null when the "Telestrater" object or its TelestraterManager component was absent at
	/// Awake, so callers need a null check before use.
	/// </summary>
	public virtual TelestraterManager telestrater() {
		return telestraterManagerReference;
	}
	
	/// <summary>
	/// QuizManager.selectCorrectAnswer reads gameobjectIDHash through this reference to turn an
	/// answer ID into the scene object it highlights.
	/// </summary>
	public virtual XMLFunctions xmlFunctions() {
		return xmlFunctionsReference;
	}
	
	public virtual GUIFunctions guiFunctions() {
		return guiFunctionsReference;
	}
	
	public virtual VisibilityFunctions visibilityFunctions() {
		return visibilityFunctionsReference;
	}
	
	public virtual Main_VB main_VB() {
		return mainScriptReference;
	}
	
	/// <summary>
	/// QuizManager uses this reference both to read the current selection when grading and to clear
	/// the selection when a quiz starts or ends.
	/// </summary>
	public virtual SelectionFunctions selectionFunctions() {
		return selectionFunctionsReference;
	}
	
	/// <summary>
	/// QuizManager relies on this reference for quiz-mode switching, the GUI skin, scale ratios and
	/// bar heights, so a null here breaks most of the quiz screen.
	/// </summary>
	public virtual guiMenu guiMenu() {
		return guiMenuReference;
	}
	
	public virtual CameraFunctions cameraFunctions() {
		return cameraFunctionsReference;
	}
	
	public virtual ObjectInspectionCamera objectInspectionCamera() {
		return objectInspectionScript;
	}
	
	public virtual QuizManager quizManager() {
		return quizManagerReference;
	}
	
	/// <summary>
	/// QuizManager.startQuiz passes the chosen quiz's timeline text to initTimeline on this
	/// reference and runs the result as a coroutine.
	/// </summary>
	public virtual TimelineManagerFunctions timelineManager() {
		return timelineManagerFunctionsReference;
	}
	
	public virtual UtilityFunctions utilityFunctions() {
		return utilityFunctionsReference;
	}
	
	public virtual SearchFunctions searchFunctions() {
		return searchFunctionsReference;
	}
	
	public virtual PronunciationManager proMan() {
		return pronunciationManagerReference;
	}
	
	/// <summary>
	/// GameObject.Find only returns active objects, so anything inactive at this point stays null
	/// for good, because nothing here searches again. The lookups do not depend on one another, so
	/// their order does not matter.
	/// </summary>
	public virtual void  Awake() {
		//telestrater object
		UnityEngine.GameObject telestraterObject = UnityEngine.GameObject.Find("Telestrater");
		// Every lookup follows the same pattern: a missing object or a missing component both end
		// in a null field, and nothing is thrown or logged.
		if (telestraterObject != null) {
			TelestraterManager thescript = (TelestraterManager)telestraterObject.GetComponent("TelestraterManager");
			if (thescript != null) {
				telestraterManagerReference = thescript;
			}
			else {
				telestraterManagerReference = null;
			}
		}
		else {
			telestraterManagerReference = null;
		}
		
		
		//quiz manager object
		UnityEngine.GameObject quizManagerObject = UnityEngine.GameObject.Find("QuizMan");
		if (quizManagerObject != null) {
			// GetComponent here takes the type name as a string and returns a Component, so the
			// explicit cast narrows it to the expected script type.
			QuizManager thescript = (QuizManager)quizManagerObject.GetComponent("QuizManager");
			if (thescript != null) {
				quizManagerReference = thescript;
			}
			else {
				quizManagerReference = null;
			}
		}
		else {
			quizManagerReference = null;
		}
		
		//get proMan object
		
		UnityEngine.GameObject proMan = UnityEngine.GameObject.Find("ProMan");
		if (proMan != null) {
			PronunciationManager thescript = (PronunciationManager)proMan.GetComponent("PronunciationManager");
			if (thescript != null) {
				pronunciationManagerReference = thescript;
			}
			else {
				pronunciationManagerReference = null;
			}
		}
		else {
			pronunciationManagerReference = null;
		}
		
		
		//Hash table script
		UnityEngine.GameObject body = UnityEngine.GameObject.Find("Body");
		// The single "Body" lookup is shared by this fetch and the nine after it; if "Body" is
		// missing, all ten of those references become null together.
		if (body != null) {
			XMLFunctions thescript = (XMLFunctions)body.GetComponent("XMLFunctions");
			if (thescript != null) {
				xmlFunctionsReference = thescript;
			}
			else {
				xmlFunctionsReference = null;
			}
		}
		else {
			xmlFunctionsReference = null;
		}
		
		
		//GUI script reference
		if (body != null) {
			GUIFunctions thescript = (GUIFunctions)body.GetComponent("GUIFunctions");
			if (thescript != null) {
				guiFunctionsReference = thescript;
			}
			else {
				guiFunctionsReference = null;
			}
		}
		else {
			guiFunctionsReference = null;
		}
		
		//hide hide visibility script
		if (body != null) {
			VisibilityFunctions thescript = (VisibilityFunctions)body.GetComponent("VisibilityFunctions");
			if (thescript != null) {
				visibilityFunctionsReference = thescript;
			}
			else {
				visibilityFunctionsReference = null;
			}
		}
		else {
			visibilityFunctionsReference = null;
		}
		
		
		//main script reference
		if (body != null) {
			Main_VB thescript = (Main_VB)body.GetComponent("Main_VB");
			if (thescript != null) {
				mainScriptReference = thescript;
			}
			else {
				mainScriptReference = null;
			}
		}
		else {
			mainScriptReference = null;
		}
		
		
		//selection script reference
		if (body != null) {
			SelectionFunctions thescript = (SelectionFunctions)body.GetComponent("SelectionFunctions");
			if (thescript != null) {
				selectionFunctionsReference = thescript;
			}
			else {
				selectionFunctionsReference = null;
			}
		}
		else {
			selectionFunctionsReference = null;
		}
		
		
		//GUI Menu script
		if (body != null) {
			guiMenu thescript = (guiMenu)body.GetComponent("guiMenu");
			if (thescript != null) {
				guiMenuReference = thescript;
			}
			else {
				guiMenuReference = null;
			}
		}
		else {
			guiMenuReference = null;
		}
		
		//CAMERA
		if (body != null) {
			CameraFunctions thescript = (CameraFunctions)body.GetComponent("CameraFunctions");
			if (thescript != null) {
				cameraFunctionsReference = thescript;
			}
			else {
				cameraFunctionsReference = null;
			}
		}
		else {
			cameraFunctionsReference = null;
		}
		
		//TIMELINE MANAGER
		if (body != null) {
			TimelineManagerFunctions thescript = (TimelineManagerFunctions)body.GetComponent("TimelineManagerFunctions");
			if (thescript != null) {
				timelineManagerFunctionsReference = thescript;
			}
			else {
				timelineManagerFunctionsReference = null;
			}
		}
		else {
			timelineManagerFunctionsReference = null;
		}
		
		//UTILITY FUNCTIONS
		if (body != null) {
			UtilityFunctions thescript = (UtilityFunctions)body.GetComponent("UtilityFunctions");
			if (thescript != null) {
				utilityFunctionsReference = thescript;
			}
			else {
				utilityFunctionsReference = null;
			}
		}
		else {
			utilityFunctionsReference = null;
		}
		
		//SEARCH FUNCTIONS
		if (body != null) {
			SearchFunctions thescript = (SearchFunctions)body.GetComponent("SearchFunctions");
			if (thescript != null) {
				searchFunctionsReference = thescript;
			}
			else {
				searchFunctionsReference = null;
			}
		}
		else {
			searchFunctionsReference = null;
		}
		
		// ObjectInspectionCamera is fetched from "Main Camera" rather than from "Body", so its
		// availability does not depend on the "Body" object.
		UnityEngine.GameObject main = UnityEngine.GameObject.Find("Main Camera");
		if (main != null) {
			ObjectInspectionCamera thescript = (ObjectInspectionCamera)main.GetComponent("ObjectInspectionCamera");
			if (thescript != null) {
				objectInspectionScript = thescript;
			}
			else {
				objectInspectionScript = null;
			}
		}
		else {
			objectInspectionScript = null;
		}
		
		
		
	}
	
	public virtual void  Update() {
	}
	
	
}
