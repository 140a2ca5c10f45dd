using UnityEngine;

/// <summary>
/// The desktop input handler: mouse and keyboard.
/// </summary>
[System.Serializable]
public class KeyboardMouseFunctions : MonoBehaviour {
}
