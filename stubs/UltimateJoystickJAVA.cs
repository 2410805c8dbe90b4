// Stand-in for the on-screen joystick asset, written from what the scripts in src/ call; not the
// asset's code. It holds the stick's offset, which the host sets; zero when let go.
using UnityEngine;

public class UltimateJoystickJAVA : MonoBehaviour
{
	public Vector2 offset;

	public void ResetUltimateJoystick()
	{
		offset = Vector2.zero;
	}
}
