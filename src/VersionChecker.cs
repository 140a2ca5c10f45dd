using UnityEngine;
using System.Collections;

/// <summary>
/// The running program's title and version, and a check against the newest version number, which
/// is read from versionURL.
/// </summary>
[System.Serializable]
public class VersionChecker : MonoBehaviour {

	public string title = "Anatomy Atlas";
	public string version = "3.0.1";
	public string versionURL = "http://www.contentvendor.example/download_store/version.txt";
	public int STATUS_UNCHECKED = 0;
	public int STATUS_CURRENT = 1;
	public int STATUS_OUTOFSYNC = 2;
	public int STATUS_INVALIDPLATFORM = 3;
	public int status;

	public virtual void Awake() {
		// Web players and mobile builds are updated by their store or page, not by this check.
		if (Application.platform == RuntimePlatform.OSXWebPlayer || Application.platform == RuntimePlatform.WindowsWebPlayer
			|| Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
			status = STATUS_INVALIDPLATFORM;
		else
			status = STATUS_UNCHECKED;
	}

	/// <summary>
	/// Reads the newest version number; the status becomes current when it is this version, out of
	/// sync when it is another. A failed read leaves the status as it was.
	/// </summary>
	public virtual IEnumerator check() {
		if (status == STATUS_INVALIDPLATFORM) yield break;
		WWW www = new WWW(versionURL);
		yield return www;
		if (www.error == null) {
			status = www.text.Trim() == version ? STATUS_CURRENT : STATUS_OUTOFSYNC;
		}
	}
}
