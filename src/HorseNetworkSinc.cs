/*
 * An empty serializable MonoBehaviour with no fields or messages.
 */
using UnityEngine;

[System.Serializable]
public class HorseNetworkSinc : MonoBehaviour {
}
