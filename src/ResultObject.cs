/*
 * Carries one search hit (match key, object id, score, display text, system label) and orders hits
 * by display text for the alphabetical index.
 */
using System;

[Serializable()]
public class ResultObject
{
	public string key;
	public string val;
	public float similarity;
	public string origStr;
	public string system;
	
    
	public ResultObject (string newKey, string newVal, float newSimilarity, string newOrigStr, string newSystem)
	{
		key = newKey;
		val = newVal;
		similarity = newSimilarity;
		origStr = newOrigStr;
		system = newSystem;
	}
    
} 



[Serializable()]
public class resultObjectComparer : System.Collections.IComparer
{
	
  	/// <summary>
  	/// Sorts by origStr with the culture-aware string comparison, except that any text sorting
  	/// before "A", such as digits or punctuation, goes after every text at or after "A"; e.g. "3rd
  	/// rib" lands after "Zygoma".
  	/// </summary>
  	public virtual int Compare (object objA, object objB)
	{
		ResultObject aResultObject;
		ResultObject bResultObject;
	    aResultObject = (objA as ResultObject);
	    bResultObject = (objB as ResultObject);
	    if (aResultObject.origStr.CompareTo("A")<0 && bResultObject.origStr.CompareTo("A")<0)
	    {
	    	return aResultObject.origStr.CompareTo(bResultObject.origStr);
	    }
	    else if (aResultObject.origStr.CompareTo("A")>=0 && bResultObject.origStr.CompareTo("A")>=0)
	    {
	    return aResultObject.origStr.CompareTo(bResultObject.origStr);	
	    }
	    else if (aResultObject.origStr.CompareTo("A")<0 && bResultObject.origStr.CompareTo("A")>=0)
	    {
	    return 1;
	    }
	    else
	    {
	    return -1;	
	    }
	}
		
} 
