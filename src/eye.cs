/*
 * Draws one texture stretched over the whole screen on every GUI pass.
 */
using UnityEngine;

[System.Serializable]
public class eye : MonoBehaviour
{
	public Texture tex;

	public eye()
	{
	}

	public virtual void OnGUI()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), tex);
	}

	public virtual void Main()
	{
	}
}
