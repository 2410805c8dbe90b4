/*
 * Sets the player's TouchGUI.OpenZone while an object named Player is inside this trigger.
 */
using UnityEngine;

[System.Serializable]
public class notOpen : MonoBehaviour
{
	public bool enter;
	public GameObject aPlayer;

	public notOpen()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// The match is by object name, not by tag, and exiting sets the flag back to false.
		if (other.gameObject.name == "Player")
		{
			aPlayer.GetComponent<TouchGUI>().OpenZone = true;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.name == "Player")
		{
			aPlayer.GetComponent<TouchGUI>().OpenZone = false;
		}
	}

	public virtual void Main()
	{
	}
}
