using UnityEngine;

/// <summary>
/// Sits on the move joystick (MovFoot) and copies its offset into posx and posy each frame, so
/// BedHide can tell whether the stick is still.
/// </summary>
[System.Serializable]
public class FootStep : MonoBehaviour
{
	public float posx;
	public float posy;

	public virtual void Update()
	{
		posx = GetComponent<UltimateJoystickJAVA>().offset.x;
		posy = GetComponent<UltimateJoystickJAVA>().offset.y;
	}
}
