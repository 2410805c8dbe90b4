/*
 * Switches the screen to a 480 by 320 fullscreen resolution on start.
 */
using UnityEngine;

[System.Serializable]
public class resolution : MonoBehaviour
{

	public resolution()
	{
	}

	public virtual void Start()
	{
		Screen.SetResolution(480, 320, true);
	}

	public virtual void Main()
	{
	}
}
