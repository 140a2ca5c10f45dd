using UnityEngine;

/// <summary>
/// A view saved by the user: its name, its timeline, the order it was made in, the body it was saved
/// on and its thumbnail once loaded.
/// </summary>
[System.Serializable]
public class CustomView {
	public string name;
	public string timeline;
	public int order;
	public string gender;
	public Texture2D thumb;

	public CustomView(string n, string t, int o, string g) {
		name = n;
		timeline = t;
		order = o;
		gender = g;
	}
}
