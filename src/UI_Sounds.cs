/*
 * Plays one of three clips once through this object's AudioSource, chosen by number.
 */
using UnityEngine;

[System.Serializable]
public class UI_Sounds : MonoBehaviour
{

	public AudioClip Sound1;
	public AudioClip Sound2;
	public AudioClip Sound3;

	public UI_Sounds()
	{
	}

	public virtual void Sounds(int Sound)
	{
		// Any number other than 1, 2 or 3 plays nothing.
		switch (Sound)
		{
			case 1:
				GetComponent<AudioSource>().PlayOneShot(Sound1);
				break;
			case 2:
				GetComponent<AudioSource>().PlayOneShot(Sound2);
				break;
			case 3:
				GetComponent<AudioSource>().PlayOneShot(Sound3);
				break;
		}
	}

	public virtual void Main()
	{
	}
}
