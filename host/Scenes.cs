// Plays Unity's part: builds the three scenes from the scripts of src/ on named GameObjects, wired
// as the scenes would be. An object that only one field points at is a blank placeholder named
// after that field; a field finds an object that already bears its name (or its alias below).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Host
{
	public static class Scenes
	{
		/// <summary>
		/// Sings1 to Sings19 then the seven item tags, 26 in all, filled by the static constructor.
		/// </summary>
		static readonly string[] signTags = new string[26];
		static readonly string[] itemTags = { "Book", "Cross", "Shape", "Clock", "Photo", "Skull", "MusicBox" };

		/// <summary>Fields that point at an object of another name ("Type.field" before "field").</summary>
		static readonly Dictionary<string, string> aliases = new Dictionary<string, string>
		{
			["aPlayer"] = "Player",
			["moveTouchPad"] = "MovFoot",
			["mCamera"] = "Main Camera",
			["MainCamera1"] = "Main Camera",
			["_Detector"] = "Detector",
			["Detector1"] = "Detector",
			["OpenDoor"] = "Door",
			["Open_Door.InsideIcon"] = "Icon_Hand",
			["BedHide.InsideIcon"] = "BedIcon",
			["GAMEPLAY.Skull"] = "Skull_Enemy",
			["TouchGUI.Enemy2"] = "Ghost1",
			["TouchGUI.Enemy3"] = "Ghost2",
			["TouchGUI.Enemy4"] = "Ghost3",
			["TouchGUI.Enemy5"] = "Skull_Enemy",
			["Pause_Menu.MenuGameOver"] = "DeadMenu",
		};

		/// <summary>Fields that a script fills itself while it runs.</summary>
		static readonly HashSet<string> leftEmpty = new HashSet<string> { "TouchGUI.HidenBeb", "Open_Door.OpenObject2" };

		static readonly HashSet<string> startOff = new HashSet<string>
		{
			"Loading", "_Continue", "_Credits_Info", "_Credits_Info_Esp", "_Credits_Close", "DeadMenu", "DeadScene", "EnemyDead",
			"InsideIcon", "IconSing", "Icon_Hand", "Glasses", "EnemyGreen", "EnemyBlue", "EnemyYellow", "EnemyRed",
			"Enemy", "Camx", "CAM_Canvas", "Enemy1", "Skull_Enemy"
		};

		/// <summary>
		/// Blank assets by name for the scene being built, so every field of one name shares an
		/// instance.
		/// </summary>
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		static Scenes()
		{
			for (int i = 0; i < 19; i++) signTags[i] = "Sings" + (i + 1);
			// The items go at indexes 19 to 25, which is why the array holds 19 + 7 = 26.
			itemTags.CopyTo(signTags, 19);
			foreach (string item in itemTags)
				aliases["Pause_Menu." + item] = item + "Icon";
		}

		public static void Build(string name)
		{
			assets.Clear();
			if (name == "1_Cover")
			{
				Make("MENU_INI", typeof(MENU_INI));
				Make("UI_Sounds", typeof(UI_Sounds), typeof(AudioSource));
				Make("resolution", typeof(resolution));
			}
			else if (name == "1_Comic")
				Make("Comic", typeof(Comic));
			else if (name == "1_Hospital")
				Hospital();
			// Wiring comes after every named object is made, so fields find those before any
			// placeholder is created.
			Wire();
		}

		static void Hospital()
		{
			// The player stands at the origin with tag Player; Game.Frame puts the camera 1.6
			// above it.
			Make("Player", 0, 0, 0, typeof(TouchGUI), typeof(Player_Items), typeof(Player_Extras), typeof(CharacterController), typeof(AudioSource), typeof(Collider)).tag = "Player";
			Make("Mirage", 0, 0, 0, typeof(Collider));
			Make("Main Camera", typeof(Camera)).tag = "MainCamera";
			Make("GamePlay", typeof(GAMEPLAY), typeof(AudioSource), typeof(Language), typeof(Pause_Menu), typeof(RandomSing),
				typeof(SingCollected), typeof(TimeNight), typeof(CAM_Anim), typeof(CAM_TIMER));
			// Set before Wire, which fills only null fields, so these three clips stay.
			Get<GAMEPLAY>("GamePlay").AudioHorror = new[] { Asset<AudioClip>("Horror1"), Asset<AudioClip>("Horror2"), Asset<AudioClip>("Horror3") };
			// Game.Frame looks up MovFoot to drive the stick.
			Make("MovFoot", typeof(UltimateJoystickJAVA), typeof(FootStep));

			// Each enemy starts in a zone other than the player's (none) and far from the player.
			Enemy("Ghost1", "EnemyRed", eEnemyStatus.PatrollingWayPoint, 1, -10, -30);
			Enemy("Ghost2", "EnemyYellow", eEnemyStatus.Teleport, 3, 0, -60);
			Enemy("Ghost3", "EnemyBlue", eEnemyStatus.NearPoint, 3, 10, -30);
			Enemy("Enemy1", "EnemyGreen", eEnemyStatus.PatrollingTimer, 3, 20, -30);
			Enemy("Skull_Enemy", "EnemyRed", eEnemyStatus.Teleport, 1, -20, -50);
			for (int i = 0; i < 3; i++)
			{
				// Three of each waypoint kind; i = 2 gives WayPoint3 at (-2, 0, -36) and
				// WayPointGhost3 at (0, 0, -50).
				Make("WayPoint" + (i + 1), -10 + 4 * i, 0, -36).tag = "WayPoint";
				Make("WayPointGhost" + (i + 1), -20 + 10 * i, 0, -50).tag = "WayPointGhost";
				Make("WayPointGhost2_" + (i + 1), -20 + 10 * i, 0, -60).tag = "WayPointGhost2";
			}
			Make("WayPointShadow1", -10, 0, -20).tag = "WayPointShadow";
			Make("WayPointShadow2", 10, 0, -20).tag = "WayPointShadow";
			Make("WayPointOut", 0, 0, -80);

			// Two spots a tag, in a row ahead of the player; the crosshair reaches one from 2 units before it.
			Make("Particles", 0, -20, 0, typeof(AudioSource));
			for (int k = 0; k < signTags.Length; k++)
				for (int j = 0; j < 2; j++)
					Make(k < 19 ? "Sing_Trigger" : signTags[k], 10 + 4 * k, 1.6f, 20 + 10 * j, typeof(SingHit), typeof(Collider)).tag = signTags[k];
			foreach (string tag in new[] { "JumpScareGhost", "JumpScareGhost2", "JumpScareGhost3" })
				for (int j = 1; j <= 2; j++)
					Make(tag + "_" + j, 30 + 5 * j, 0, -10).tag = tag;

			Make("Door", 0, 0, -8, typeof(Open_Door), typeof(AudioSource), typeof(Collider)).tag = "Door";
			Get<Open_Door>("Door").OpenObject = Make("OpenObject", 0, 0, -8).transform;
			Make("JumpScare", typeof(JumpScareEnemy)).GetComponent<JumpScareEnemy>().TimerWait = 2;

			// Triggers parked at x 100, apart from the rows above.
			Make("notOpen", 100, 0, 0, typeof(notOpen), typeof(Collider));
			Make("_CAM3", 100, 0, 10, typeof(ZoneTrigger), typeof(Collider));
			foreach (string floor in new[] { "Basement", "Floor1", "Floor2", "Stair" })
				Make(floor, 100, 0, 20 + floor.Length, typeof(Collider)).tag = floor;
			Make("SearchPlayer", 100, 0, 40, typeof(Collider));
			Make("EnterRoom", 100, 0, 45, typeof(Collider));

			Make("Bed", -5, 0, 0, typeof(BedHide), typeof(AudioSource), typeof(Collider));
			Make("point1", -5, 0, 0);
			Make("point2", -5, 0, 1.5f);
			Make("point3", -5, -0.5f, 1.5f);
			Make("Closet", 5, 0, 0, typeof(HideBehind), typeof(Collider));
			Make("HideUnder", typeof(HideUnder));
			Make("HideUnderTrigger", 100, 0, 50, typeof(HideUnderTrigger), typeof(Collider));

			Make("Detector", typeof(Detector), typeof(AudioSource));
			Make("ScreenDetector", typeof(Renderer));

			Make("TouchGlasses", typeof(TouchGlasses));
			Make("Glasses", typeof(GUITexture));
			// Each button is 50 by 50 screen pixels from its corner: GUITextureBtn takes touches
			// from x 420 up to 470 and y 260 up to 310.
			Button("GUITextureBtn", 420, 260);
			Button("GUIGlassGreenBtn", 20, 20);
			Button("GUIGlassBlueBtn", 80, 20);
			Button("GUIGlassYellowBtn", 140, 20);
			Button("GUIGlassRedBtn", 200, 20);

			Make("fps", typeof(fps), typeof(GUIText));
			Make("moveatob", 50, 0, 0, typeof(moveatob)).GetComponent<moveatob>().pointB = new Vector3(50, 0, 10);
			Make("skymove", typeof(skymove));
			Make("myObject", 7, 8, 9);
			Make("CullLayers", typeof(CullLayers)).GetComponent<CullLayers>().Distances[8] = 50;
			Make("NightVision", typeof(NightVision));
			Make("eye", typeof(eye));
			Make("MaskTexture", typeof(MaskTexture)).GetComponent<MaskTexture>()._Depth = -1;
			Make("test", typeof(test));
		}

		static void Enemy(string name, string tag, eEnemyStatus status, int zone, float x, float z)
		{
			GameObject enemy = Make(name, x, 0, z, typeof(ENEMY_2), typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(Collider));
			enemy.tag = tag;
			ENEMY_2 script = enemy.GetComponent<ENEMY_2>();
			script.vEnemyStatus = status;
			script.ZoneTrigger = zone;
			// Set before Wire, which would otherwise give Anim an Animator on an object named
			// after the field.
			script.Anim = enemy.GetComponent<Animator>();
			script.TimerWaitIn = 3;
			script.TimerWaitOut = 3;
		}

		static void Button(string name, float x, float y) =>
			Make(name, typeof(GUITexture)).GetComponent<GUITexture>().pixelInset = new Rect(x, y, 50, 50);

		/// <summary>
		/// Objects without a position stand at y -100, below everything placed with one.
		/// </summary>
		static GameObject Make(string name, params Type[] components) => Make(name, 0, -100, 0, components);

		static GameObject Make(string name, float x, float y, float z, params Type[] components)
		{
			GameObject gameObject = new GameObject(name);
			gameObject.transform.position = new Vector3(x, y, z);
			foreach (Type type in components) gameObject.AddComponent(type);
			gameObject.SetActive(!StartsOff(name));
			return gameObject;
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||, so the Cam0 exception applies only to the pattern:
		/// Cam2 starts off, Cam0 and Player do not, and MENU_INI stays on because StartsWith is
		/// case-sensitive.
		/// </summary>
		static bool StartsOff(string name) =>
			startOff.Contains(name) || name.StartsWith("Loading") || name.StartsWith("Menu") || name.EndsWith("Icon")
			|| name.StartsWith("GUIGlass") || Regex.IsMatch(name, @"^(P\d|Cam\d+$)") && name != "Cam0";

		static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();

		/// <summary>
		/// The first object of that name, active or not, unlike Game.Find, which prefers an active
		/// one.
		/// </summary>
		static GameObject Find(string name) => SceneManager.objects.Find(o => o.name == name);

		static T Asset<T>(string name) where T : Object, new()
		{
			// Shares the asset table with Wire, so a field of the same name gets this very
			// instance.
			if (!assets.TryGetValue(name, out Object asset)) assets[name] = asset = new T { name = name };
			return (T)asset;
		}

		/// <summary>
		/// Fills each empty public field of the scene's scripts, as a scene file would: strings with
		/// "", objects and components with the object of that name, made as a placeholder when none
		/// is there yet, and textures and clips with a blank asset.
		/// </summary>
		static void Wire()
		{
			// A snapshot, since placeholders are added during the loop; objects and components
			// added here are not wired themselves.
			foreach (GameObject gameObject in SceneManager.objects.ToArray())
				foreach (Component script in gameObject.GetComponents(typeof(MonoBehaviour)))
					foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						string key = script.GetType().Name + "." + field.Name;
						// Values set while building stay, and value-type fields are never null, so
						// they are skipped.
						if (field.GetValue(script) != null || leftEmpty.Contains(key)) continue;
						// Type.field wins over the bare field name: TouchGUI.Enemy5 finds
						// Skull_Enemy while an Enemy5 field elsewhere finds Enemy5.
						string name = aliases.GetValueOrDefault(key) ?? aliases.GetValueOrDefault(field.Name) ?? field.Name;
						Type type = field.FieldType;
						if (type == typeof(string)) field.SetValue(script, "");
						else if (type == typeof(GameObject)) field.SetValue(script, Find(name) ?? Make(name));
						else if (type == typeof(Transform)) field.SetValue(script, (Find(name) ?? Make(name)).transform);
						else if (typeof(Component).IsAssignableFrom(type))
						{
							GameObject holder = Find(name);
							// A new holder for a component is made active even when its name would
							// start it off.
							if (holder == null) (holder = Make(name)).SetActive(true);
							// An existing component of the type is reused, else one is added to
							// the holder.
							field.SetValue(script, holder.GetComponent(type) ?? holder.AddComponent(type));
						}
						else if (typeof(Object).IsAssignableFrom(type))
						{
							if (!assets.TryGetValue(name, out Object asset))
								assets[name] = asset = (Object)Activator.CreateInstance(type);
							asset.name = name;
							field.SetValue(script, asset);
						}
					}
		}
	}
}
