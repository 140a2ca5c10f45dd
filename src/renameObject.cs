using System;
using UnityEngine;

/// <summary>
/// Serializable lets Unity and .NET serializers store these public fields.
/// </summary>
[System.Serializable]
public class renameObject
{
	public int screenTarget;
	public string newName;
	public string prevName;

	/// <summary>
	/// Arguments map in order to screenTarget, newName, prevName, unchanged.
	/// </summary>
	public renameObject(int s, string n, string p)
	{
		screenTarget = s;
		newName = n;
		prevName = p;
	}
}
