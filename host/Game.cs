// Plays Unity's part for one player: runs frames of 1/60 s and turns typed commands into taps,
// touches and trigger messages, then prints what changed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
	public class Game
	{
		/// <summary>
		/// One frame's length in seconds; wait divides by it and rounds, so wait 0.5 runs 30 frames
		/// and wait 0.005 runs none.
		/// </summary>
		public const float Step = 1f / 60f;

		readonly TextWriter output;
		/// <summary>
		/// The held stick offset, put back on the joystick before every frame so it stays held
		/// across commands; null means released.
		/// </summary>
		Vector2? stick;
		/// <summary>
		/// loads counts scene builds; reported is the build last printed by Report, and found is
		/// the build whose objects Frame last looked up, starting at -1 so the first Frame always
		/// looks.
		/// </summary>
		int loads, reported, found = -1;
		Transform player, eye;
		UltimateJoystickJAVA joystick;
		/// <summary>
		/// Each object's activeSelf at the last report, compared with the present for the + and -
		/// lines.
		/// </summary>
		Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>();
		/// <summary>
		/// The last text seen per Text or GUIText component, so a text prints only when it changes.
		/// </summary>
		Dictionary<Component, string> texts = new Dictionary<Component, string>();
		string drawn = "";

		public Game(TextWriter output) => this.output = output;

		/// <summary>True once the game has quit.</summary>
		public bool Ended { get; private set; }

		/// <summary>Starts the engine afresh on a scene, runs its first frame and prints it.</summary>
		public string Load(string scene)
		{
			// Engine statics outlive a scene, so each load resets the time scale, quit flag, frame
			// rate, screen size, queued sounds and errors.
			Time.timeScale = 1f;
			Application.quit = false;
			Application.targetFrameRate = -1;
			Screen.SetResolution(800, 480, false);
			AudioSource.started.Clear();
			PlayerLoop.errors.Clear();
			SceneManager.builder = name => { loads++; Scenes.Build(name); };
			SceneManager.LoadScene(scene);
			stick = null;
			reported = 0;
			Ended = false;
			Frame();
			string printed = Report();
			output.Write(printed);
			return printed;
		}

		/// <summary>Runs one command line and returns what it printed.</summary>
		public string Do(string line)
		{
			List<string> words = Words(line);
			if (words.Count == 0) return "";
			string error;
			try
			{
				// Command gives null on success or an error text; too few arguments throw and end
				// up in the catch below.
				error = Command(words[0], words.Skip(1).ToList());
			}
			catch (Exception e)
			{
				// Reflection wraps what a tapped method throws in TargetInvocationException, so
				// its inner message is shown.
				error = "cannot run " + line.Trim() + ": " + (e.InnerException ?? e).Message;
			}
			// A level loaded at the end of the frame is shown after its first frame.
			if (error == null && loads != reported) Frame();
			// After an error Report is not called, so changes, sounds and errors stay pending and
			// print with the next successful command.
			string printed = error != null ? error + "\n" : Report();
			output.Write(printed);
			// A script calling Application.Quit during the command ends the host loop after this
			// output.
			Ended |= Application.quit;
			return printed;
		}

		string Command(string verb, List<string> args)
		{
			switch (verb)
			{
				case "quit":
					Ended = true;
					return null;
				case "wait":
					for (int frames = (int)Math.Round(Number(args[0]) / Step); frames > 0 && !Application.quit; frames--) Frame();
					return null;
				case "enter":
				case "stay":
				case "exit":
					GameObject target = Find(args[0]), other = Find(args[1]);
					if (target == null || other == null) return "no object " + (target == null ? args[0] : args[1]);
					// Names are single words unless quoted; the message goes to every component of
					// the target, with the other object's Collider, or null if it has none.
					target.SendMessage(verb == "enter" ? "OnTriggerEnter" : verb == "stay" ? "OnTriggerStay" : "OnTriggerExit", other.GetComponent<Collider>());
					Frame();
					return null;
				case "move":
					// The last three words are coordinates and all before them the name, so move
					// Main Camera 0 1 2 works without quotes.
					GameObject moved = Find(string.Join(" ", args.Take(args.Count - 3)));
					if (moved == null) return "no object " + string.Join(" ", args.Take(args.Count - 3));
					moved.transform.position = new Vector3(Number(args[^3]), Number(args[^2]), Number(args[^1]));
					Frame();
					return null;
				case "touch":
					Input.touches.Add(new Touch { position = new Vector2(Number(args[0]), Number(args[1])), phase = Enum.Parse<TouchPhase>(args[2], true) });
					Frame();
					return null;
				case "stick":
					if (joystick == null) return "no move joystick in this scene";
					// stick 0 0 releases the stick; no frame runs here, so the next command that
					// runs frames moves with it.
					stick = Number(args[0]) == 0 && Number(args[1]) == 0 ? null : new Vector2(Number(args[0]), Number(args[1]));
					joystick.offset = stick ?? Vector2.zero;
					return null;
				case "show":
					GameObject shownObject = Find(string.Join(" ", args));
					return shownObject == null ? "no object " + string.Join(" ", args) : Describe(shownObject);
				default:
					return Tap(verb, args);
			}
		}

		/// <summary>
		/// A tap on a UI button: the public method of the active component that has it, or of the one
		/// named before the dot (a component type or an object); a field or property there is set, and
		/// a method that is not public is sent as a message.
		/// </summary>
		string Tap(string name, List<string> args)
		{
			int dot = name.LastIndexOf('.');
			// No dot, or one at the start, leaves owner null and member the rest; A.B.C gives
			// owner A.B and member C.
			string owner = dot > 0 ? name.Substring(0, dot) : null, member = name.Substring(dot + 1);
			// Active objects come first (false sorts before true), so an active match wins over an
			// inactive one.
			foreach (GameObject gameObject in SceneManager.objects.OrderBy(o => !o.activeSelf).ToArray())
				foreach (Component component in gameObject.GetComponents(typeof(Component)))
				{
					Type type = component.GetType();
					// Without an owner only active objects count, and only types outside any
					// namespace, which leaves out the engine's own components; with an owner the
					// type or object name must match, active or not.
					if (owner == null ? !gameObject.activeSelf || type.Namespace != null : type.Name != owner && gameObject.name != owner) continue;
					MethodInfo method = type.GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == args.Count);
					MemberInfo value = (MemberInfo)type.GetField(member) ?? type.GetProperty(member);
					if (method != null)
						method.Invoke(component, method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray());
					else if (value is FieldInfo field && args.Count == 1)
						field.SetValue(component, Convert(args[0], field.FieldType));
					else if (value is PropertyInfo property && args.Count == 1 && property.CanWrite)
						property.SetValue(component, Convert(args[0], property.PropertyType));
					else if (owner != null && type.GetMethod(member, BindingFlags.Instance | BindingFlags.NonPublic) != null)
						gameObject.SendMessage(member, args.Count > 0 ? args[0] : null);
					else continue;
					Frame();
					return null;
				}
			return "unknown command or method " + name;
		}

		void Frame()
		{
			// The objects the host drives are looked up once a scene.
			if (found != loads)
			{
				found = loads;
				player = Find("Player")?.transform;
				eye = Find("Main Camera")?.transform;
				joystick = Find("MovFoot")?.GetComponent<UltimateJoystickJAVA>();
			}
			// The camera sits 1.6 above the player before the frame, so rays cast from it this
			// frame start at eye height.
			if (player != null && eye != null) eye.position = player.position + new Vector3(0f, 1.6f, 0f);
			if (stick != null && joystick != null) joystick.offset = stick.Value;
			PlayerLoop.Frame(Step);
		}

		/// <summary>What changed since the last report: the level, objects on and off, texts, sounds, drawings and errors.</summary>
		string Report()
		{
			StringBuilder printed = new StringBuilder();
			// A new level clears both baselines: no + or - lines print, and every text prints
			// once.
			bool newLevel = loads != reported;
			if (newLevel)
			{
				reported = loads;
				printed.AppendLine("level " + Application.loadedLevelName);
				shown.Clear();
				texts.Clear();
			}
			Dictionary<GameObject, bool> nowShown = SceneManager.objects.ToDictionary(o => o, o => o.activeSelf);
			if (!newLevel)
			{
				foreach (KeyValuePair<GameObject, bool> pair in shown)
					if (pair.Value && (!nowShown.TryGetValue(pair.Key, out bool on) || !on)) printed.AppendLine("-" + pair.Key.name);
				foreach (KeyValuePair<GameObject, bool> pair in nowShown)
					if (pair.Value && (!shown.TryGetValue(pair.Key, out bool was) || !was)) printed.AppendLine("+" + pair.Key.name);
			}
			shown = nowShown;
			foreach (GameObject gameObject in SceneManager.objects)
				foreach (Component component in gameObject.GetComponents(typeof(Component)))
				{
					string text = component is Text uiText ? uiText.text : component is GUIText guiText ? guiText.text : null;
					if (text == null) continue;
					// On a new level an unseen text counts as "", so empty texts stay quiet;
					// mid-level it counts as null, so a new component prints even with an empty
					// text.
					string before = texts.GetValueOrDefault(component, newLevel ? "" : null);
					texts[component] = text;
					if (text != before) printed.AppendLine(gameObject.name + ": " + text);
				}
			foreach (AudioClip clip in AudioSource.started) printed.AppendLine("♪ " + (clip?.name ?? "(no clip)"));
			AudioSource.started.Clear();
			string nowDrawn = string.Join("; ", GUI.drawn.Select(d => (d.texture?.name ?? "(no texture)") + " at " + d.position + " depth " + d.depth));
			// The whole list prints whenever any part of it differs from the last one.
			if (nowDrawn != drawn) printed.AppendLine("drawn: " + (nowDrawn == "" ? "nothing" : nowDrawn));
			drawn = nowDrawn;
			foreach (string error in PlayerLoop.errors) printed.AppendLine("! " + error);
			PlayerLoop.errors.Clear();
			return printed.ToString();
		}

		static string Describe(GameObject gameObject)
		{
			StringBuilder text = new StringBuilder();
			text.AppendLine(gameObject.name + " " + (gameObject.activeSelf ? "on" : "off") + " at " + gameObject.transform.position
				+ " rotation " + gameObject.transform.eulerAngles + " tag " + gameObject.tag);
			foreach (Component component in gameObject.GetComponents(typeof(Component)))
			{
				// Members declared on Component itself or on Object are left out, so name,
				// gameObject and transform are not listed.
				IEnumerable<MemberInfo> members = component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>().Concat(component.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
					.Where(m => typeof(Component).IsAssignableFrom(m.DeclaringType) && m.DeclaringType != typeof(Component));
				text.AppendLine("  " + component.GetType().Name + ": " + string.Join(", ", members.Select(m =>
					m.Name + "=" + Format(m is FieldInfo f ? f.GetValue(component) : ((PropertyInfo)m).GetValue(component)))));
			}
			return text.ToString();
		}

		static string Format(object value)
		{
			if (value == null) return "null";
			// Strings are tested before IEnumerable, which they also are, so they print quoted
			// rather than as a list of characters.
			if (value is string s) return "\"" + s + "\"";
			if (value is Material material) return Format(material.mainTexture);
			if (value is IDictionary dictionary)
				return "{" + string.Join(", ", dictionary.Keys.Cast<object>().Select(k => k + ": " + Format(dictionary[k]))) + "}";
			if (value is IEnumerable list) return "[" + string.Join(", ", list.Cast<object>().Select(Format)) + "]";
			return System.Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		static object Convert(string text, Type type) =>
			type.IsEnum ? Enum.Parse(type, text, true) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);

		static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

		/// <summary>An object by name, an active one first.</summary>
		public static GameObject Find(string name) =>
			SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeSelf) ?? SceneManager.objects.FirstOrDefault(o => o.name == name);

		static List<string> Words(string line)
		{
			// A name with spaces goes in double quotes.
			string[] parts = line.Trim().Split('"');
			List<string> words = new List<string>();
			for (int i = 0; i < parts.Length; i++)
				words.AddRange(i % 2 == 1 ? new[] { parts[i] } : parts[i].Split(' ', StringSplitOptions.RemoveEmptyEntries));
			return words;
		}
	}
}
