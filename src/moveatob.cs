/*
 * Moves the object back and forth forever between its starting position and pointB, taking three
 * seconds for each leg.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class moveatob : MonoBehaviour
{
	public Vector3 pointB;

	public moveatob()
	{
	}

	public virtual IEnumerator Start()
	{
		Vector3 pointA = transform.position;
		// Each leg is awaited before the next one starts, so the legs never overlap.
		while (true)
		{
			yield return StartCoroutine(MoveObject(transform, pointA, pointB, 3.0f));
			yield return StartCoroutine(MoveObject(transform, pointB, pointA, 3.0f));
		}
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		var i = 0.0f;
		var rate = 1.0f / time;
		while (i < 1.0f)
		{
			// i can pass 1 on the last frame, but Lerp clamps it, so the object ends exactly on
			// endPos.
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void Main()
	{
	}
}
