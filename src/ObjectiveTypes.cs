/*
 * Enumerates three objective kinds, numbered 0 to 2 in declaration order.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public enum ObjectiveTypes {
    kill,
    rescue,
    secure
}
