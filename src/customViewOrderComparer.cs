/// <summary>
/// Orders saved views by the order they were made in.
/// </summary>
[System.Serializable]
public class customViewOrderComparer : System.Collections.IComparer {
	public virtual int Compare(object objA, object objB) {
		return (objA as CustomView).order.CompareTo((objB as CustomView).order);
	}
}
