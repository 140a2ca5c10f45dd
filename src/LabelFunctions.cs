using UnityEngine;

[System.Serializable]
public class LabelFunctions : MonoBehaviour {
}
