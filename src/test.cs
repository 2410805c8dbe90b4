/*
 * Empty MonoBehaviour whose Start, Update, trigger and Main handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour
{

	public test()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnTriggerStay(Collider other)
	{
	}

	public virtual void Main()
	{
	}
}
