/*
 * Eleven serializable enemy behaviour states, from following through killing, plus None.
 */
using UnityEngine;

[System.Serializable]
public enum eEnemyStatus
{
	Follow,
	PatrollingTimer,
	PatrollingWayPoint,
	NearPoint,
	OpenDoor,
	SearchPlayer,
	idle,
	Teleport,
	JumpScare,
	Kill,
	None
}
