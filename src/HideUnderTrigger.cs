/*
 * Sets Enter while an object named Mirage is inside this trigger, and clears it when that object
 * leaves.
 */
using UnityEngine;

[System.Serializable]
public class HideUnderTrigger : MonoBehaviour
{
	public bool Enter;	
	
	public virtual void Start ()
	{
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void OnTriggerEnter (Collider other)
	{
	    if(other.gameObject.name == "Mirage")
	        Enter = true;
			
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		if(other.gameObject.name == "Mirage")
	        Enter = false;
	}
}
