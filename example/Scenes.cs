// The scenes and Resources of the game, built by the host as Unity's scene files and prefabs would
// hold them: the objects the scripts look up by name, tag or serialized field. Art (textures,
// materials, clips) is a blank placeholder named as the code expects.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	public static string Mode = "Parking";
	public static bool Health;
	static Save_score saves;
	static List<GameObject> built = new List<GameObject>();
	static int slot;
	static Dictionary<string, UnityEngine.Object> resources = new Dictionary<string, UnityEngine.Object>();
	static readonly Vector3 UiOrigin = new Vector3(100000f, 0f, 0f);

	public static void Reset()
	{
		Mode = "Parking";
		Health = false;
		saves = null;
		resources.Clear();
	}

	/// <summary>The scene builder the engine calls when a level loads.</summary>
	public static void Build(string name)
	{
		built.Clear();
		slot = 0;
		Persistent();
		switch (name)
		{
			case "menu":
				Menu();
				break;
			case "CustomizeMenu":
				Garage();
				break;
			case "level_selection":
				LevelSelection();
				break;
			case "GameLevel":
			case "GameLevel2":
			case "GameLevel3":
			case "GameLevel4":
				GameLevel();
				break;
			case "Shop":
				break;
			default:
				Debug.Log("Scene " + name + " is not built by this host");
				break;
		}
		Wire();
	}

	/// <summary>Every scene holds GAME_SETTINGS and CAR_MATERIALS (the copies keep one of each); the save is made and loaded once.</summary>
	static void Persistent()
	{
		if (saves == null)
		{
			GameObject save = new GameObject("SAVES");
			saves = save.AddComponent<Save_score>();
			UnityEngine.Object.DontDestroyOnLoad(save);
			// A run started with --scene plays on the save the menu made, as one through the menu would.
			if (PlayerPrefs.GetInt("SAVEHERE") == 5)
			{
				saves.load_game();
			}
		}
		Main main = Obj("GAME_SETTINGS").AddComponent<Main>();
		Inspector(main, "GameModes", new Main.GModes { GameMode_Parking = Mode == "Parking", GameMode_ParkMultiple = Mode == "ParkMultiple", GameMode_CollectAndParking = Mode == "CollectAndParking" });
		Inspector(main, "ParkingMode", new Main.ParkMode());
		Inspector(main, "ParkingMultiple", new Main.ParkMultiple());
		Inspector(main, "AdditionalSettings", new Main.AdditionalSet { HealthBar = Health });
		Main.GoogleServicesSet ids = new Main.GoogleServicesSet();
		foreach (FieldInfo f in typeof(Main.GoogleServicesSet).GetFields())
		{
			if (f.Name != "_1")
			{
				f.SetValue(ids, "id_" + f.Name);
			}
		}
		Inspector(main, "GoogleServiceSettings", ids);
		Obj("CAR_MATERIALS").AddComponent<CarMaterials>();
	}

	static void Menu()
	{
		Cameras();
		GameObject root = Obj("UI Root");
		menu_script menu = root.AddComponent<menu_script>();
		menu.ClickSound = Clip("ClickSound");
		menu.TransitionSound = Clip("TransitionSound");
		menu.SettingsMenu = Obj("SettingsMenu", root);
		Button("QualityButton", menu.SettingsMenu);
		Button("MuteSound", menu.SettingsMenu);
		Button("MuteMusic", menu.SettingsMenu);
		menu.S1 = Widget<UITexture>("S1", menu.SettingsMenu).gameObject;
		menu.S2 = Widget<UITexture>("S2", menu.SettingsMenu).gameObject;
		menu.S3 = Widget<UITexture>("S3", menu.SettingsMenu).gameObject;
		menu.QuitMenu = Obj("QuitMenu", root);
		Button("QuitYes", menu.QuitMenu);
		Button("QuitNo", menu.QuitMenu);
		Widget<UILabel>("MoneyLabel", root);
		foreach (string name in new[] { "sound_btn", "play_btn", "more_btn", "Settings_Btn", "Like_btn", "BackButton", "Shop_btn" })
		{
			Button(name, root);
		}
		LoadingScreen(root);
	}

	/// <summary>The main camera of the scene and the UI camera whose rays the scripts cast.</summary>
	static void Cameras()
	{
		GameObject main = Obj("Main Camera");
		main.tag = "MainCamera";
		main.AddComponent<Camera>();
		UiCamera();
	}

	static Camera UiCamera()
	{
		GameObject ui = Obj("UICamera");
		ui.transform.position = UiOrigin + new Vector3(0f, 0f, -100f);
		return ui.AddComponent<Camera>();
	}

	/// <summary>NGUI_LoadingUP: two shutters that open on scene start and close before a load, and the fading line.</summary>
	static void LoadingScreen(GameObject root)
	{
		GameObject loading = Obj("NGUI_LoadingUP", root);
		LoadingScreen screen = loading.AddComponent<LoadingScreen>();
		screen.TransitionSound = Clip("TransitionSound");
		screen.UpperScreen = Obj("UpperScreen", loading);
		screen.UpperScreen.transform.localPosition = new Vector3(0f, 230f, -1f);
		screen.LowerScreen = Obj("LowerScreen", loading);
		screen.LowerScreen.transform.localPosition = new Vector3(0f, -230f, -1f);
		Widget<UITexture>("Line", loading);
	}

	/// <summary>Points every script's saves field at the one Save_score, as the scene files do.</summary>
	static void Wire()
	{
		foreach (GameObject go in built)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			{
				FieldInfo f = mb.GetType().GetField("saves");
				if (f != null && f.FieldType == typeof(Save_score))
				{
					f.SetValue(mb, saves);
				}
			}
		}
	}

	static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
			go.transform.localPosition = Vector3.zero;
		}
		built.Add(go);
		return go;
	}

	static T Widget<T>(string name, GameObject parent) where T : MonoBehaviour, new()
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>A clickable UI object with a collider, in its own place on the UI camera's screen.</summary>
	static GameObject Button(string name, GameObject parent)
	{
		GameObject go = Obj(name, parent);
		go.transform.position = UiOrigin + new Vector3(460f + (slot % 20) * 40f - Screen.width / 2f, 380f + (slot / 20) * 40f - Screen.height / 2f, 0f);
		go.AddComponent<BoxCollider>().size = new Vector3(30f, 30f, 1f);
		slot++;
		return go;
	}

	/// <summary>Sets a private serialized field as the inspector does.</summary>
	static void Inspector(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip(name, 1f);
	}

	/// <summary>The Resources loader: prefabs, materials and textures by path, made once.</summary>
	public static UnityEngine.Object Load(string path)
	{
		if (!resources.TryGetValue(path, out UnityEngine.Object found))
		{
			found = MakeResource(path);
			resources[path] = found;
		}
		return found;
	}

	/// <summary>Decals/Car_N: the decal textures Decal_1..4 that a car's decal picks 4..7 show.</summary>
	public static UnityEngine.Object[] LoadAll(string path)
	{
		if (!path.StartsWith("Decals/Car_"))
		{
			return new UnityEngine.Object[0];
		}
		UnityEngine.Object[] decals = new UnityEngine.Object[4];
		for (int i = 0; i < decals.Length; i++)
		{
			decals[i] = Load(path + "/Decal_" + (i + 1));
		}
		return decals;
	}

	static UnityEngine.Object MakeResource(string path)
	{
		if (path.StartsWith("Materials/"))
		{
			return new Material(path.Substring(10));
		}
		if (path.StartsWith("Decals/"))
		{
			return new Texture2D(path.Substring(path.LastIndexOf('/') + 1));
		}
		if (path.StartsWith("Levels/Level_"))
		{
			GameObject level = LevelObjects(int.Parse(path.Substring(path.LastIndexOf('_') + 1)));
			Wire();
			return level;
		}
		if (path.StartsWith("Cars/Car_"))
		{
			GameObject car = Car(int.Parse(path.Substring(9)));
			Wire();
			return car;
		}
		return null;
	}
}
