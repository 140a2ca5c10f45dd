/*
 * Builds a list of named objects and searches it by text, scoring entries in per-frame batches.
 * Entries come in through addEntry, and initialize then builds the alphabetical index. search only
 * cleans the term and starts the scan; Update scores the entries and finally orders the hits by
 * similarity, so callers poll isSearching before reading getLatestResults. returnAlphabeticalIndex
 * fills lastResult at once instead, and both paths drop objects on the other gender's layer.
 */
using System;
using System.Collections;
using UnityEngine;
using Array = UnityScript.Lang.Array;

[Serializable()]
public class SearchFunctions : MonoBehaviour
{
	float tokenSize;
	float tolerance;
	float procTime;
	float procDelay;
	int searchesPerFrame;
	Array textData;
	string lastGender;
	public bool changedGender;
	Array tokenData;
	ArrayList sortedIndexResults;
	string searchTerm;
	Hashtable inputVector;
	Array resultArray;
	/// <summary>
	/// Next textData position to score; cast to int when indexing.
	/// </summary>
	float idx;
	string initiator = "#";
	string terminator = "%";
	Array lastResult;
	bool redoSearch;
	float lastSearchEndTime;
	bool searchOn;
	bool initialized;
	UtilityFunctions utilityFunctionsReference;
	XMLFunctions xmlFunctionsReference;
	Main_VB mainScriptReference;
	systemLoadingBar systemLoadingBarReference;
    
	/// <summary>
	/// The loading bar object must exist under that name, and the other scripts must sit on this
	/// GameObject.
	/// </summary>
	public virtual void  Awake ()
	{
		GameObject systemLoadingBar;
		systemLoadingBar = GameObject.Find("systemLoadBarFill");
		systemLoadingBarReference = (systemLoadingBar.GetComponent("systemLoadingBar") as systemLoadingBar);
		utilityFunctionsReference = (this.GetComponent("UtilityFunctions") as UtilityFunctions);
		xmlFunctionsReference = (this.GetComponent("XMLFunctions") as XMLFunctions);
		mainScriptReference = (this.GetComponent("Main_VB") as Main_VB);
	}
	
	public virtual void  Start ()
	{
		tokenSize = 3f;
		tolerance = 1f;
		procTime = 0.1f;
		procDelay = 0.1f;
		searchesPerFrame = 150;
		redoSearch = false;
		lastSearchEndTime = -1;
		textData = new Array();
		tokenData = new Array();
		searchOn = false;
	}
	
	public virtual void  FixedUpdate ()
	{
		
	}
	
	/// <summary>
	/// Scores up to searchesPerFrame entries per frame; after the last one, repeatedly moves the
	/// top-similarity hit into finalResult, giving a descending list.
	/// </summary>
	public virtual void  Update ()
	{
		Array finalResult;
		float currMax;
		int maxPos;
		float currSim;
		if (searchOn)
		{
			changedGender = false;
			for (int i = 0; i < searchesPerFrame && idx < textData.length; i++)
			{
				float currentIdx = idx;
				idx = currentIdx + 1;
				searchData(currentIdx);
			}
			if (!(idx < textData.length))
			{
				finalResult = new Array();
				currMax = -1f;
				maxPos = 0;
				currSim = 0f;
				while (resultArray.length > 0)
				{
					maxPos = -1;
					currMax = -1f;
					for (int j = 0; j < resultArray.length; j++)
					{
						currSim = (resultArray[j] as ResultObject).similarity;
						// Strictly greater, so among equal scores the earliest hit goes first;
						// every stored similarity is positive, so some hit always beats -1.
						if (!(currSim <= currMax))
						{
							currMax = currSim;
							maxPos = j;
						}
					}
					finalResult.Push(resultArray[maxPos]);
					resultArray.RemoveAt(maxPos);
				}
				lastResult = finalResult;
				searchOn = false;
			}
		}
	}
	
	/// <summary>
	/// sortedIndexResults is left as is until prepareAlphabeticalIndexes runs again.
	/// </summary>
	public virtual void  resetSearchTerms ()
	{
		textData = new Array();
		tokenData = new Array();
	}
	
	public virtual bool  isSearching ()
	{
		return searchOn;
	}
	
	public virtual Array  getLatestResults ()
	{
		return lastResult;
	}
	
	/// <summary>
	/// Keeps the name up to the first "#" and swaps square brackets for parentheses: "Rib [left]#2"
	/// gives key "rib (left)" and origStr "Rib (left)".
	/// </summary>
	public virtual void  addEntry (string key, string val, int genderLayer)
	{
		if (key.IndexOf("#") != -1)
		{
			key = key.Substring(0, key.IndexOf("#"));
		}
		key = key.Replace("[", "(");
		key = key.Replace("]", ")");
		textData.push(new TextDataUnit(key.ToLower(), val, key));
	}
	
	/// <summary>
	/// Trims edge spaces, lowercases and keeps words of three or more characters: "  the ab heart "
	/// becomes "the heart". With no word left the term is empty, which matches every non-empty key
	/// at position 0.
	/// </summary>
	public virtual void  search (string str)
	{
		while (str.Length > 0 && str.LastIndexOf(" ") == str.Length - 1)
		{
			str = str.Substring(0, str.LastIndexOf(" "));
		}
		while (str.IndexOf(" ") == 0)
		{
			str = str.Substring(1, str.Length - 1);
		}
		searchTerm = str.ToLower();
		Array tokenizedSearch = (Array)searchTerm.Split(' ');
		string acceptedSearchTerm = string.Empty;
		for (int i = 0; i < tokenizedSearch.length; i++)
		{
			if ((tokenizedSearch[i] as string).Length >= 3)
			{
				if (acceptedSearchTerm != string.Empty)
				{
					acceptedSearchTerm = (acceptedSearchTerm + " " + tokenizedSearch[i]);
				}
				else
				{
					acceptedSearchTerm = ((string)(tokenizedSearch[i]));
				}
			}
		}
		searchTerm = acceptedSearchTerm;
		// idx restarts at 0 so the next Update scans from the first entry.
		resultArray = new Array();
		idx = 0f;
		searchOn = true;
	}
	
	/// <summary>
	/// Needs prepareAlphabeticalIndexes first; setting searchOn false ends any running scan, and a
	/// gender other than "male" or "female" yields an empty list.
	/// </summary>
	public virtual void  returnAlphabeticalIndex ()
	{
		ArrayList returnArray;
		int i;
		ResultObject tempObject;
		returnArray = new ArrayList();
		for (i = 0; i < sortedIndexResults.Count; i++)
		{
			tempObject = (sortedIndexResults[i] as ResultObject);
			if (mainScriptReference.gender == "female" && !isObjectMale(tempObject.val))
			{
				returnArray.Add(tempObject);
			}
			else if (mainScriptReference.gender == "male" && !isObjectFemale(tempObject.val))
			{
				returnArray.Add(tempObject);
			}
		}
		lastResult = (Array)returnArray.ToArray();
		searchOn = false;
	}
	
	/// <summary>
	/// Every entry gets similarity 1; entries added later appear only after another call.
	/// </summary>
	public virtual void  prepareAlphabeticalIndexes ()
	{
		int patIdx;
		string system;
		ResultObject newResultObject;
		ArrayList resultIndex;
		resultIndex = new ArrayList();
		for (patIdx = 0; patIdx < textData.length; patIdx++)
		{
			system = findSystemName((textData[patIdx] as TextDataUnit).val);
			newResultObject = new ResultObject((textData[patIdx] as TextDataUnit).key, (textData[patIdx] as TextDataUnit).val, 1f, (textData[patIdx] as TextDataUnit).origStr, system);
			resultIndex.Add(newResultObject);
		}
		resultIndex.Sort(new resultObjectComparer());
		sortedIndexResults = resultIndex;
	}
	
	public virtual void  initialize ()
	{
		lastGender = mainScriptReference.gender;
		initialized = true;
		prepareAlphabeticalIndexes();
	}
	
	/// <summary>
	/// Takes the system object's name up to its first space, lowercased, and looks it up in the
	/// loading bar's text table; a missing label gives null.
	/// </summary>
	string findSystemName (string objId)
	{
		GameObject curGO;
		GameObject curSystem;
		string retval;
		curGO = (xmlFunctionsReference.gameobjectIDHash[objId] as GameObject);
		curSystem = utilityFunctionsReference.findSystem(curGO);
		retval = curSystem.name;
		if (curSystem.name.IndexOf(" ") != -1)
		{
			retval = curSystem.name.Substring(0, curSystem.name.IndexOf(" "));
		}
		retval = (systemLoadingBarReference.uiTextHash[retval.ToLower()] as string);
		return retval;
	}
	
	void  searchData (float ti)
	{
		string systemString;
		ResultObject curResultObject;
		Array inputTokens;
		float patternScore;
		systemString = findSystemName((textData[(int)ti] as TextDataUnit).val);
		curResultObject = new ResultObject((textData[(int)ti] as TextDataUnit).key, (textData[(int)ti] as TextDataUnit).val, 0f, (textData[(int)ti] as TextDataUnit).origStr, systemString);
		inputTokens = (Array)searchTerm.Split(' ');
		patternScore = 0f;
		float averageScore;
		// An empty key (a name that began with "#") scores nothing: there is no length to divide by.
		for (float si = 0; si < inputTokens.length && (textData[(int)ti] as TextDataUnit).key.Length > 0; si += (float)1)
		{
			if ((textData[(int)ti] as TextDataUnit).key.IndexOf((inputTokens[(int)si] as string)) == 0)
			{
				// Integer division: a match at the start of "heart" adds 1000/5 = 200.
				patternScore += 1000 / ((textData[(int)ti] as TextDataUnit).key).Length;
			}
			else if ((textData[(int)ti] as TextDataUnit).key.IndexOf((inputTokens[(int)si] as string)) == (textData[(int)ti] as TextDataUnit).key.Length - 1)
			{
				patternScore += 100 / ((textData[(int)ti] as TextDataUnit).key).Length;
			}
			else if (!((float)(inputTokens[(int)si] as string).Length < tokenSize) && (textData[(int)ti] as TextDataUnit).key.IndexOf((inputTokens[(int)si] as string)) != -1)
			{
				// Inner matches need at least tokenSize characters: "art" in "heart" adds 300/5 =
				// 60.
				patternScore += 300f / ((textData[(int)ti] as TextDataUnit).key).Length;
			}
		}
		// For "hea art" against "heart": (200 + 60) / 2 words = 130, halved below to 65.
		averageScore = patternScore / (float)inputTokens.length;
		if (patternScore != 0)
		{
			curResultObject.similarity = (curResultObject.similarity + averageScore) / 2;
		}
		if (!(patternScore <= 0))
		{
			Debug.Log("Object: Key: " + curResultObject.key + ", Val: " + curResultObject.val);
			// Each gender setting excludes objects on the other's layer; any other setting adds no
			// hit.
			if (mainScriptReference.gender == "female" && !isObjectMale(curResultObject.val))
			{
				Debug.Log("Is not Male.");
				resultArray.push(curResultObject);
			}
			else if (mainScriptReference.gender == "male" && !isObjectFemale(curResultObject.val))
			{
				Debug.Log("Is not Female.");
				resultArray.push(curResultObject);
			}
		}
	}
	
	/// <summary>
	/// True only for an object on layer 11; an id with no object gives false.
	/// </summary>
	public virtual bool  isObjectFemale (string objID)
	{
		bool retval;
		GameObject curObj;
		retval = false;
		curObj = (xmlFunctionsReference.gameobjectIDHash[objID] as GameObject);
		if (curObj != null && curObj.layer == 11)
		{
			retval = true;
		}
		return retval;
	}
	
	/// <summary>
	/// Layer 10 counterpart of isObjectFemale.
	/// </summary>
	public virtual bool  isObjectMale (string objID)
	{
		bool retval;
		GameObject curObj;
		retval = false;
		curObj = (xmlFunctionsReference.gameobjectIDHash[objID] as GameObject);
		if (curObj != null && curObj.layer == 10)
		{
			retval = true;
		}
		return retval;
	}
} 
