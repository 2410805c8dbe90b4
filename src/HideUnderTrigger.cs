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
	
	/// <summary>
	/// Matches by object name, not tag, so renaming "Mirage" stops Enter from ever changing.
	/// </summary>
	public virtual void OnTriggerEnter (Collider other)
	{
		bool Boleano = true;
		
	    if(other.gameObject.name == "Mirage")
	        Enter = Boleano;
			
	}
	
	public virtual void OnTriggerExit (Collider other)
	{
		bool Boleano = false;
	    
		if(other.gameObject.name == "Mirage")
	        Enter = Boleano;
	}
}
