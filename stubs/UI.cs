// Stand-in for the Unity engine's UI and scripting runtime, written from what the scripts in src/
// call; not Unity's code.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public void Add(object value) => items.Add(value);

		public void Clear() => items.Clear();
	}
}
