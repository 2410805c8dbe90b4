/*
 * Serializable set of four colour values: green, blue, yellow and red.
 */
using UnityEngine;

[System.Serializable]
public enum GhostColor
{
	Green,
	Blue,
	Yellow,
	Red
}
