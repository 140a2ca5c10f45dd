/*
 * One searchable entry: lowercased match key, object id, and display-cased name.
 */
using System;

[Serializable()]
public class TextDataUnit
{
	public string key;
	public string val;
	public string origStr;
	
    
	public TextDataUnit (string newKey, string newVal, string newOrigStr)
	{
		key = newKey;
		val = newVal;
		origStr = newOrigStr;
	}
    
} 
