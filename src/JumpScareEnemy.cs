 /*
  * Shows the enemy once the linked door opens, keeps that door open for TimerWait seconds, then
  * closes it, resets the timer and disables this object.
  */
 using UnityEngine;

[System.Serializable]
public class JumpScareEnemy : MonoBehaviour {
	
	public GameObject Enemy;
	public GameObject OpenDoor;
	
	public float TimerWait;
	private float TimerHide;
	
	void Start () 
	{
		
	}

	void Update()
	{
		if(OpenDoor.GetComponent<Open_Door>().open)
		Enemy.SetActive(true);
		
		if(Enemy.activeSelf)
		{
			OpenDoor.GetComponent<Open_Door>().open = true;
			
			if(TimerHide >= TimerWait)
			{
				OpenDoor.GetComponent<Open_Door>().open = false;
				TimerHide = 0;
				gameObject.SetActive(false);
			}
			else TimerHide += Time.deltaTime;
		}
	}
}
