using UnityEngine;
using System.Collections;

/// <summary>
/// Pronunciations of the structures' names: a clip named by the structure's id in the resources
/// folder soundFolder, played through this object's AudioSource.
/// </summary>
[System.Serializable]
public class PronunciationManager : MonoBehaviour {

	public string soundFolder = "pronunciations";

	private AudioSource audioSourceReference;

	public virtual void Awake() {
		audioSourceReference = (AudioSource) GetComponent("AudioSource");
	}

	/// <summary>
	/// True when there is a clip for the object, given by its full name ("Display name#extra~id").
	/// </summary>
	public virtual bool doesSoundExistForObject(string objectName) {
		int tilde = objectName.IndexOf("~");
		return tilde != -1 && Resources.Load(soundFolder + "/" + objectName.Substring(tilde + 1)) as AudioClip != null;
	}

	public virtual void playSound(string soundName) {
		AudioClip clip = Resources.Load(soundFolder + "/" + soundName) as AudioClip;
		if (clip != null) audioSourceReference.PlayOneShot(clip);
	}
}
