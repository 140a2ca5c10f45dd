using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Parts that always change visibility together: when one of them is shown, faded or hidden, all of
/// them are.
/// </summary>
[System.Serializable]
public class ExceptionList {
	public List<GameObject> exceptions = new List<GameObject>();
}
