/*
 * An empty component: it declares no fields or methods, so attaching it adds no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class MovieImageAssetFunctions : MonoBehaviour {
}
