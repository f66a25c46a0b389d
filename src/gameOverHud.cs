/*
 * Empty component that adds no behaviour to its GameObject.
 */
using UnityEngine;

[System.Serializable]
public class gameOverHud : MonoBehaviour {
}
