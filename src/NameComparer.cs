using UnityEngine;

/// <summary>
/// Orders transforms by name.
/// </summary>
[System.Serializable]
public class NameComparer : System.Collections.IComparer {
	public virtual int Compare(object objA, object objB) {
		return string.CompareOrdinal((objA as Transform).name, (objB as Transform).name);
	}
}
