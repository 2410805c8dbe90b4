using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene through the host's scene builder and reads its objects.</summary>
static class Play
{
	static Play() => PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	/// <summary>A fresh scene with only the given values saved, after its first frame.</summary>
	public static Game Start(string scene, params (string key, object value)[] saved)
	{
		PlayerPrefs.DeleteAll();
		foreach ((string key, object value) in saved)
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else if (value is float f) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetString(key, (string)value);
		Game game = new Game(TextWriter.Null);
		game.Load(scene);
		return game;
	}

	public static readonly string[] Items = { "Book", "Cross", "Shape", "Clock", "Photo", "Skull", "MusicBox" };

	public static GameObject Find(string name) => Game.Find(name);

	public static T Get<T>(string name) => Find(name).GetComponent<T>();

	public static bool On(string name) => Find(name).activeSelf;

	public static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;

	/// <summary>The one shown spot of a tag.</summary>
	public static GameObject Shown(string tag) => Assert.Single(GameObject.FindGameObjectsWithTag(tag));

	/// <summary>Puts the player so that the crosshair meets the object 2 units ahead.</summary>
	public static string Aim(this Game game, GameObject target)
	{
		Vector3 spot = target.transform.position;
		return game.Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "move Player {0} {1} {2}", spot.x, spot.y - 1.6f, spot.z - 2));
	}
}
