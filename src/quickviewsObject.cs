using System;

// ********************************************************************
// 
// Filename: quickviewsObject.cs
// Description: A simple object definition to store the values 
// (two object names, the quickview timeline and the original size) 
// that are associated with a quickview entry.
// 
// ********************************************************************

[System.Serializable]
public class quickviewsObject
{
	public System.String timeline;
	public System.String shortName;
	public System.String fullName;
	/// <summary>
	/// originalSize comes from the quickview's size attribute.
	/// </summary>
	public float originalSize;
	
	// This is defining the object itself. Pass in three strings and a float which are the values 
	// in a parsed quickview XML.
	public quickviewsObject(System.String t, System.String s, System.String l, float o)
	{
		timeline = t;
		shortName = s;
		fullName = l;
		originalSize = o;
	}
}
