/*
 * Marks the player as hidden in a closet: entering this trigger sets TouchGUI.StatusArea to
 * hiddenCloset, and leaving it clears the value.
 */
using UnityEngine;

[System.Serializable]
public class HideBehind : 
	MonoBehaviour
{
	public	GameObject aPlayer;
	
	/// <summary>
	/// True while the player is inside the trigger.
	/// </summary>
	bool enter;
	GameObject Open;
	bool isOpen;
	
	public virtual void Update ()
	{
	    if(enter)
		{
		}
	}
	      
	
	public virtual void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player")
	    {
			aPlayer.GetComponent<TouchGUI>().StatusArea = "hiddenCloset";
			enter = true;
	    }
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if (other.gameObject.tag == "Player")
	    {
			enter = false;
			
			aPlayer.GetComponent<TouchGUI>().StatusArea = "";
	    }
	}
}
