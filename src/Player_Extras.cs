 /*
  * Holds a StatusArea string, and its Start and Update do nothing.
  */
 using UnityEngine;

[System.Serializable]
public class Player_Extras : MonoBehaviour {
	
	public string StatusArea;
	
	void Start () 
	{
		
	}

	void Update () 
	{
		
	}
}
