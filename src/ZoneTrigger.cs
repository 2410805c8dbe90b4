/*
 * Stores this trigger object's name in the player's TouchGUI.Zone while a collider tagged Player
 * is inside.
 */
using UnityEngine;

[System.Serializable]
public class ZoneTrigger : MonoBehaviour
{
	public GameObject aPlayer;

	public ZoneTrigger()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			aPlayer.GetComponent<TouchGUI>().Zone = gameObject.name;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			// Leaving clears Zone, even if another overlapping zone had set it since.
			aPlayer.GetComponent<TouchGUI>().Zone = string.Empty;
		}
	}

	public virtual void Main()
	{
	}
}
