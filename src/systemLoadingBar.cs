/*
 * Loads localized text and quickview data from XML resources into shared tables, runs a single
 * asynchronous load of the body scene, and later switches between female and male views. Awake
 * creates the tables, writes -1 to the _load_content preference and looks up sibling components on
 * the Body object. Start then parses the resource files into those tables and into the guiMenu
 * lists. FixedUpdate polls _load_content: the first 0 or 1 picks the gender and sets loadScene,
 * and later changes swap culling masks and reset menu state. Update starts the load once
 * initialized is true and loadScene is set, then reports progress through percentage and
 * guiTextMessage.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using UnityScript.Lang;

[System.Serializable]
public class systemLoadingBar : MonoBehaviour
{
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private CannedAnimationFunctions cannedAnimationFunctionsReference;
	private GUIFunctions guiFunctionsReference;
	private LoadingFunctions loadingFunctionsReference;
	private Main_VB mainScriptReference;
	private guiMenu guiMenuReference;
	private XMLFunctions xmlFunctionsReference;
	private SearchFunctions searchFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	/// <summary>
	/// Set once by Update from LoadLevelAsync, which it then polls through isDone.
	/// </summary>
	private AsyncOperation async;
	private bool startLoad;
	public bool initialized;
	private float levelProgress;
	/// <summary>
	/// Stays empty until FixedUpdate first reads 0 or 1 from _load_content, and Update does nothing
	/// while it is empty.
	/// </summary>
	private System.String loadScene;
	private int loadContent;
	private int moviePlayerClosed;
	private int lastOrientation = -1;
	private AudioClip newClip;
	private float startInitTime;
	/// <summary>
	/// Number of seconds the bar takes to reach 100. The bar follows elapsed time, not the load
	/// operation's own progress.
	/// </summary>
	private float totalInitTime = 22;
	private float lastTime;
	/// <summary>
	/// Makes Update run its completion step only once. readLatin and readDefinitions also clear it.
	/// </summary>
	private bool finishedLoading;
	private bool newScene;
	private bool skippedLoad;
	public bool loadedFirstScene;
	/// <summary>
	/// Only this initializer sets it. Once loadScene equals it, FixedUpdate stops taking its
	/// first-load branches.
	/// </summary>
	private System.String sceneToLoad = "full_body";
	public System.Collections.Hashtable definitionsHash;
	public System.Collections.Hashtable structureNameHash;
	public System.Collections.Hashtable helpHash;
	public System.Collections.Hashtable uiTextHash;
	public System.Collections.Hashtable genderHash;
	private XmlTextReader textReader;
	/// <summary>
	/// Must be set before Start runs. Only en and fr choose a quickviews folder, while the other
	/// files put the code straight into their names.
	/// </summary>
	public System.String currentLanguage;
	public System.String guiTextMessage; 
	public float percentage;
	
	public virtual void Awake()
	{
		// Raised for the scene load and lowered to Low in Update once the load is done.
		Application.backgroundLoadingPriority = ThreadPriority.High;
		guiTextMessage = string.Empty;
		percentage = 0;
		
		definitionsHash = new System.Collections.Hashtable();
		structureNameHash = new System.Collections.Hashtable();
		helpHash = new System.Collections.Hashtable();
		uiTextHash = new System.Collections.Hashtable();
		genderHash = new System.Collections.Hashtable();
		
		// Setup default playerprefs
		PlayerPrefs.SetInt("_load_content",-1);
		// -1 means no gender is chosen yet. FixedUpdate ignores the value until 0 or 1 is written.
		loadContent = PlayerPrefs.GetInt("_load_content");
		loadScene = string.Empty;
		
		// All nine references come from components on Body. GameObject.Find returns null when no
		// such object exists, and the GetComponent calls below would then throw.
		GameObject body = GameObject.Find("Body");
		timelineManagerFunctionsReference = body.GetComponent("TimelineManagerFunctions") as TimelineManagerFunctions;
		cannedAnimationFunctionsReference = body.GetComponent("CannedAnimationFunctions") as CannedAnimationFunctions;
		mainScriptReference = body.GetComponent("Main_VB") as Main_VB;
		guiFunctionsReference = body.GetComponent("GUIFunctions") as GUIFunctions;
		loadingFunctionsReference = body.GetComponent("LoadingFunctions") as LoadingFunctions;
		guiMenuReference = body.GetComponent("guiMenu") as guiMenu;
		
		xmlFunctionsReference = body.GetComponent("XMLFunctions") as XMLFunctions;
		searchFunctionsReference = body.GetComponent("SearchFunctions") as SearchFunctions;
		utilityFunctionsReference = body.GetComponent("UtilityFunctions") as UtilityFunctions;
	}
	
	public virtual void Start()
	{
		System.String quickviewsFolder = string.Empty;
		// With any other language the prefix stays empty, so each quickview path starts with a
		// slash.
		if(currentLanguage == "en") quickviewsFolder = "quickviews/quickviews_en";
		else if(currentLanguage == "fr") quickviewsFolder = "quickviews/quickviews_fr";
		// Entries are appended to whatever the lists already hold.
		readQuickviews(quickviewsFolder + "/qv_digestive",guiMenuReference.digestiveViews);
		readQuickviews(quickviewsFolder + "/qv_respiratory",guiMenuReference.respiratoryViews);
		readQuickviews(quickviewsFolder + "/qv_lymphatic",guiMenuReference.lymphaticViews);
		readQuickviews(quickviewsFolder + "/qv_skeletal",guiMenuReference.skeletalViews);
		readQuickviews(quickviewsFolder + "/qv_muscular",guiMenuReference.muscularViews);
		readQuickviews(quickviewsFolder + "/qv_urinary",guiMenuReference.urinaryViews);
		readQuickviews(quickviewsFolder + "/qv_reproductive",guiMenuReference.reproductiveViews);
		readQuickviews(quickviewsFolder + "/qv_circulatory",guiMenuReference.circulatoryViews);
		readQuickviews(quickviewsFolder + "/qv_nervous",guiMenuReference.nervousViews);
		readQuickviews(quickviewsFolder + "/qv_endocrine",guiMenuReference.endocrineViews);
		readQuickviews(quickviewsFolder + "/qv_regional",guiMenuReference.regionalViews);
		readQuickviews(quickviewsFolder + "/qv_urinary_male",guiMenuReference.maleUrinaryViews);
		readQuickviews(quickviewsFolder + "/qv_reproductive_male",guiMenuReference.maleReproductiveViews);
		
		readDefinitions("definitions/definitions_" + currentLanguage);
		readHelp("help/help_" + currentLanguage);
		readUIText("ui_text/ui_" + currentLanguage);
		readGenderObjects("gender_objects/genderObjects");
		readLatin("latin/latin_terms");
	}
	
	public virtual void readLatin(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String sid = string.Empty;
		System.String latinTerm = string.Empty;
		int i = 0;
		// Each call replaces the table with a new one. The other readers add to tables created in
		// Awake.
		guiMenuReference.latinHash = new System.Collections.Hashtable();
		
		if(mySourceData != null)
		{
			XmlTextReader localDataReader = new XmlTextReader(new StringReader(mySourceData.text));
			localDataReader.XmlResolver = null;
			
			while(localDataReader.Read())
			{
				XmlNodeType nodeType = localDataReader.NodeType;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					latinTerm = localDataReader.GetAttribute("term");
					// For objs a|b with term X, both a and b map to X. A later element naming the
					// same id overwrites it, and a missing term stores null.
					sid = localDataReader.GetAttribute("objs");
					if(sid != null)
					{
						char[] separator = ("|").ToCharArray();
						string[] sids = sid.Split(separator);
						for(i = 0; i < sids.Length; i++)
						{
							guiMenuReference.latinHash[sids[i]] = latinTerm;
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		finishedLoading = false;
		mySourceData = null;
	}
	
	public virtual void readGenderObjects(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String sid = string.Empty;
		System.String parent = string.Empty;
		
		if(mySourceData != null)
		{
			XmlTextReader localDataReader = new XmlTextReader(new StringReader(mySourceData.text));
			localDataReader.XmlResolver = null;
			
			while(localDataReader.Read())
			{
				XmlNodeType nodeType = localDataReader.NodeType ;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					sid = localDataReader.GetAttribute("genderObject");
					parent = localDataReader.GetAttribute("parent");
					// Keyed by the genderObject attribute. A missing parent attribute stores null.
					if(sid != null) genderHash[sid] = parent;
					
					break;
					
				default:
					break;
				}
			}
		}
		mySourceData = null;
	}
	
	public virtual void readDefinitions(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String sid = string.Empty;
		System.String definition = string.Empty;
		System.String canID = string.Empty;
		int i = 0;
		
		if(mySourceData != null)
		{
			XmlTextReader localDataReader = new XmlTextReader(new StringReader(mySourceData.text));
			localDataReader.XmlResolver = null;
			
			while(localDataReader.Read())
			{
				XmlNodeType nodeType = localDataReader.NodeType;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					sid = localDataReader.GetAttribute("id");
					canID = localDataReader.GetAttribute("objs");
					if(canID != null)
					{
						// Read moves to the node after the element, normally its text, and that
						// node's Value becomes the definition. That node is consumed, so if it is
						// itself an element the switch never sees it.
						if(localDataReader.Read())
						{
							definition = localDataReader.Value;
							char[] separator = ("|").ToCharArray();
							string[] canIDs = canID.Split(separator);
							for(i = 0; i < canIDs.Length; i++)
							{
								// Every id in objs gets the same text, with each [br] turned into
								// a newline.
								definitionsHash[canIDs[i]] = definition.Replace("[br]","\n");
							}
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		finishedLoading = false;
		mySourceData = null;
	}
	
	public virtual void readUIText(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String innerText = string.Empty;
		System.String sid = string.Empty;
		
		if(mySourceData != null)
		{
			textReader = new XmlTextReader(new StringReader(mySourceData.text));
			textReader.XmlResolver = null;
			 
			while(textReader.Read())
			{
				XmlNodeType nodeType = textReader.NodeType ;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					sid = textReader.GetAttribute("id");
					if(sid != null)
					{
						if(textReader.Read())
						{
							innerText = textReader.Value;
							// Turns the two characters backslash and n, as written in the file,
							// into a real newline.
							innerText = innerText.Replace("\\n","\n");
							uiTextHash[sid] = innerText;
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		mySourceData = null;
	}
	
	public virtual void readHelp(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String innerText = string.Empty;
		System.String sid = string.Empty;
		
		if(mySourceData != null)
		{
			textReader = new XmlTextReader(new StringReader(mySourceData.text));
			textReader.XmlResolver = null;
			 
			while(textReader.Read())
			{
				XmlNodeType nodeType = textReader.NodeType ;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					sid = textReader.GetAttribute("id");
					if(sid != null)
					{
						if(textReader.Read())
						{
							innerText = textReader.Value;
							innerText = innerText.Replace("\\n","\n");
							// Parsed the same way as readUIText but stored in helpHash. When an id
							// repeats, the last text wins.
							helpHash[sid] = innerText;
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		mySourceData = null;
	}
	
	public virtual void readStructureList(System.String fileName)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String structName = string.Empty; 
		System.String sid = string.Empty;
		
		if(mySourceData != null)
		{
			textReader = new XmlTextReader(new StringReader(mySourceData.text));
			textReader.XmlResolver = null;
			 
			while(textReader.Read())
			{
				XmlNodeType nodeType = textReader.NodeType ;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					sid = textReader.GetAttribute("id");
					if(sid != null)
					{
						if(textReader.Read())
						{
							structName = textReader.Value;
							structureNameHash[sid] = structName;
							// Only ids that already have a GameObject in the XMLFunctions table
							// get a search entry, so that table must be filled before this runs.
							if((xmlFunctionsReference.gameobjectIDHash[sid] as GameObject) != null) searchFunctionsReference.addEntry(structName,utilityFunctionsReference.getID(xmlFunctionsReference.gameobjectIDHash[sid] as GameObject),(xmlFunctionsReference.gameobjectIDHash[sid] as GameObject).layer);
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		mySourceData = null;
	}
	
	public virtual void readQuickviews(System.String fileName, List<quickviewsObject>views)
	{
		var mySourceData = Resources.Load(fileName) as TextAsset;
		System.String shortName = string.Empty;
		System.String fullName = string.Empty;
		System.String locTimeline = string.Empty;
		System.String tempSize = string.Empty;
		
		if(mySourceData != null)
		{
			textReader = new XmlTextReader(new StringReader(mySourceData.text));
			textReader.XmlResolver = null;
			
			while(textReader.Read())
			{
				XmlNodeType nodeType = textReader.NodeType ;
				switch(nodeType)
				{
				case XmlNodeType.Element:
					
					shortName = textReader.GetAttribute("short");
					fullName = textReader.GetAttribute("full");
					tempSize = textReader.GetAttribute("size");
					if(shortName != null)
					{
						shortName = shortName.Replace("\\n","\n");
						// An element with short must also have full, because Replace is called on
						// it.
						fullName = fullName.Replace("\\n","\n");
						if(textReader.Read())
						{
							locTimeline = textReader.Value;
							// The element's text becomes the timeline, and size is parsed to a
							// float as the original size.
							views.Add(new quickviewsObject(locTimeline,shortName,fullName,UnityBuiltins.parseFloat(tempSize)));
						}
					}
					
					break;
					
				default:
					break;
				}
			}
		}
		mySourceData = null;
	}
	
	public virtual void FixedUpdate()
	{			
		// Read on every fixed step, so a value written to _load_content takes effect on the next
		// step.
		loadContent = PlayerPrefs.GetInt("_load_content");
		if(loadContent != -1)
		{
			// First load. loadScene becomes full_body, which lets Update start loading and keeps
			// these two branches from running again. The current time starts the progress clock.
			if(loadContent == 0 && loadScene != sceneToLoad)
			{
				loadScene = sceneToLoad;
				startLoad = false;
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
				
				lastTime = Time.time;
				startInitTime = lastTime;
				finishedLoading = false;
				// Setting gender here keeps the switch branches below from firing for the same
				// choice.
				mainScriptReference.gender = "female";
			}
			
			else if(loadContent == 1 && loadScene != sceneToLoad)
			{
				loadScene = sceneToLoad;
				startLoad = false;
				Debug.Log("LOADING " + sceneToLoad);
				Resources.UnloadUnusedAssets();
				System.GC.Collect();
				lastTime = Time.time;
				startInitTime = lastTime;
				finishedLoading = false;
				mainScriptReference.gender = "male";
			}
			
			else if(loadContent == 0 && mainScriptReference.gender != "female")
			{
				// A later switch to female. The masks are applied only when the camera mask is
				// nonzero, so a camera that shows nothing stays that way, but lastCullingMask is
				// updated in every case.
				guiMenuReference.genderChanged = true;
				mainScriptReference.gender = "female";
				if(mainScriptReference.mainCamera.camera.cullingMask != 0)
				{
					mainScriptReference.mainCamera.camera.cullingMask = 2049;
					mainScriptReference.mainLight.light.cullingMask = 2049;
				}
				guiMenuReference.lastCullingMask = 2049;
				guiMenuReference.quickviewsFullName = string.Empty;
				// A pending tab switch keeps the current selection and clears its flag. Otherwise
				// the selection resets to skeletal.
				if(!guiMenuReference.inTabSwitch) guiMenuReference.quickviewsSelection = "skeletal";
				else guiMenuReference.inTabSwitch = false;
				guiMenuReference.lastQuickviewsSelection = string.Empty;
				guiMenuReference.leaveHomeScreen();
			}
			
			else if(loadContent == 1 && mainScriptReference.gender != "male")
			{
				// Mirrors the female branch, with mask 1025 and gender male.
				guiMenuReference.genderChanged = true;
				mainScriptReference.gender = "male";
				if(mainScriptReference.mainCamera.camera.cullingMask != 0)
				{
					mainScriptReference.mainCamera.camera.cullingMask = 1025;
					mainScriptReference.mainLight.light.cullingMask = 1025;
				}
				guiMenuReference.lastCullingMask = 1025;
				guiMenuReference.quickviewsFullName = string.Empty;
				if(!guiMenuReference.inTabSwitch) guiMenuReference.quickviewsSelection = "skeletal";
				else guiMenuReference.inTabSwitch = false;
				guiMenuReference.lastQuickviewsSelection = string.Empty;
				guiMenuReference.leaveHomeScreen();
			}
		}
	}
	
	public virtual void Update()
	{	
		// The progress clock started in FixedUpdate, so time spent waiting for initialized counts
		// toward the bar.
		if(!initialized || loadScene == string.Empty) return;
		else if(!startLoad)
		{
			async = Application.LoadLevelAsync(loadScene);
			startLoad = true;
		}
		else
		{
			// For example, 5.5 seconds after the start gives 5.5/22 = 0.25, so percentage is 25
			// and the message is loading_message. The clamp keeps percentage at 100 or below.
			levelProgress = (Time.time - startInitTime)/totalInitTime;
			if(levelProgress > 1) levelProgress = 1;
			
			if(!async.isDone)
			{
				percentage = Mathf.Round(levelProgress*100);
				// percentage stays 0 for roughly the first 0.11 seconds, and each of the next
				// three values lasts about 0.22 seconds. At 100 no branch matches and the last
				// message stays. A missing key gives a null message.
				if(percentage < 1) guiTextMessage = uiTextHash["loading_skeletal"] as string;
				else if(percentage < 2) guiTextMessage = uiTextHash["loading_digestive"] as string;
				else if(percentage < 3) guiTextMessage = uiTextHash["loading_respiratory"] as string;
				else if(percentage < 4) guiTextMessage = uiTextHash["loading_urinary"] as string;
				else if(percentage < 100) guiTextMessage = uiTextHash["loading_message"] as string;
			}
			else if(!finishedLoading)
			{
				// Runs once after isDone is true, then frees assets the finished load no longer
				// uses.
				finishedLoading = true;
				Application.backgroundLoadingPriority = ThreadPriority.Low;
				Resources.UnloadUnusedAssets();
			}
		}
	}
}
