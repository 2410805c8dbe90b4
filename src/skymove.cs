/*
 * Each frame snaps myObject2 to myObject's position, copying x, then z, then y.
 */
using UnityEngine;

[System.Serializable]
public class skymove : MonoBehaviour
{
	public GameObject myObject;
	public GameObject myObject2;

	public skymove()
	{
	}

	public virtual void Update()
	{
		// Transform.position returns a copy, so each axis is changed on a local and written back.
		// After the three writes, both objects share one point.
		var positionX = myObject2.transform.position;
		positionX.x = myObject.transform.position.x;
		myObject2.transform.position = positionX;
		var positionZ = myObject2.transform.position;
		positionZ.z = myObject.transform.position.z;
		myObject2.transform.position = positionZ;
		var positionY = myObject2.transform.position;
		positionY.y = myObject.transform.position.y;
		myObject2.transform.position = positionY;
	}

	public virtual void Main()
	{
	}
}
