/// <summary>
/// Orders saved views by name.
/// </summary>
[System.Serializable]
public class customViewNameComparer : System.Collections.IComparer {
	public virtual int Compare(object objA, object objB) {
		return string.Compare((objA as CustomView).name, (objB as CustomView).name, System.StringComparison.CurrentCultureIgnoreCase);
	}
}
