// The start: a short host that does Unity's part for the game's scripts. It builds the scene that
// is loaded (Scenes.cs), steps frames and feeds input from commands read on standard input.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public class Host
{
	readonly TextWriter output;
	Vector3 pointer;

	public static int Main(string[] args)
	{
		new Host(args, Console.Out).Run(Console.In);
		return 0;
	}

	/// <summary>Parses the command line, loads the PlayerPrefs file and builds the first scene.</summary>
	public Host(string[] args, TextWriter output)
	{
		this.output = output;
		string scene = "menu";
		string prefs = "playerprefs.txt";
		Engine.Reset();
		Scenes.Reset();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--mode")
			{
				Scenes.Mode = args[++i];
			}
			else if (args[i] == "--health")
			{
				Scenes.Health = true;
			}
			else if (args[i] == "--scene")
			{
				scene = args[++i];
			}
			else if (args[i] == "--prefs")
			{
				prefs = args[++i];
			}
		}
		Debug.Out = output;
		PlayerPrefs.Load(prefs);
		Engine.SceneBuilder = Scenes.Build;
		Resources.Loader = Scenes.Load;
		Resources.AllLoader = Scenes.LoadAll;
		Engine.LoadNow(scene);
	}

	/// <summary>Runs the commands until the input ends or the game quits; PlayerPrefs are saved then.</summary>
	public void Run(TextReader input)
	{
		string line;
		while (!Engine.QuitRequested && (line = input.ReadLine()) != null)
		{
			Command(line);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Runs each line of the text as a command.</summary>
	public void Commands(string text)
	{
		foreach (string line in text.Split('\n'))
		{
			Command(line);
		}
	}

	public void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || Engine.QuitRequested)
		{
			return;
		}
		try
		{
			Execute(words);
		}
		catch (Exception e)
		{
			output.WriteLine("! " + line.Trim() + ": " + e.Message);
		}
	}

	void Execute(string[] w)
	{
		switch (w[0])
		{
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "click":
				pointer = ScreenPoint(Rest(w, 1, 0));
				Pointer(true);
				Pointer(false);
				break;
			case "press":
				pointer = ScreenPoint(Rest(w, 1, 0));
				Pointer(true);
				break;
			case "drag":
				pointer += new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0f);
				Pointer(true);
				break;
			case "release":
				Pointer(false);
				break;
			case "key":
				Input.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				Frames(1);
				break;
			case "type":
				UIInput field = Engine.FindAny(w[1]).GetComponent<UIInput>();
				if (field.enabled)
				{
					field.value = string.Join(" ", w, 2, w.Length - 2);
				}
				break;
			case "trigger":
				string message = w[1] == "enter" ? "OnTriggerEnter" : w[1] == "stay" ? "OnTriggerStay" : "OnTriggerExit";
				PlayerCar().SendMessage(message, Engine.FindAny(Rest(w, 2, 0)).GetComponent<Collider>());
				break;
			case "collide":
				PlayerCar().SendMessage("OnCollisionEnter", new Collision(Engine.FindAny(Rest(w, 1, 0))));
				break;
			case "speed":
				GameObject car = PlayerCar();
				car.rigidbody.velocity = car.transform.forward * float.Parse(w[1]);
				break;
			case "get":
				output.WriteLine(Get(Rest(w, 1, 2), w[w.Length - 2], w[w.Length - 1]));
				break;
			case "pref":
				string text = PlayerPrefs.GetString(w[1]);
				output.WriteLine(text != string.Empty ? text : PlayerPrefs.GetInt(w[1]).ToString());
				break;
			case "scene":
				output.WriteLine(Application.loadedLevelName);
				break;
			default:
				output.WriteLine("! unknown command " + w[0]);
				break;
		}
	}

	/// <summary>An object name may hold spaces ("UI Root"): the words from first up to the last few.</summary>
	static string Rest(string[] words, int first, int after)
	{
		return string.Join(" ", words, first, words.Length - first - after);
	}

	void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.QuitRequested; i++)
		{
			Engine.Step();
		}
	}

	void Pointer(bool pressed)
	{
		Input.Pointer(pointer, pressed);
		Frames(1);
	}

	/// <summary>Where the active object NAME is on the screen of the scene's UI camera.</summary>
	static Vector3 ScreenPoint(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			throw new Exception("no active object " + name);
		}
		return GameObject.Find("UICamera").camera.WorldToScreenPoint(target.transform.position);
	}

	static GameObject PlayerCar()
	{
		return GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
	}

	/// <summary>A field or property of a component (or of the GameObject) of the scene object NAME.</summary>
	static object Get(string name, string component, string member)
	{
		GameObject go = Engine.FindAny(name);
		if (go == null)
		{
			throw new Exception("no object " + name);
		}
		object target = component == "GameObject" ? go : (object)go.GetComponent(component);
		if (target == null)
		{
			throw new Exception(name + " has no " + component);
		}
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (Type t = target.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(member, flags | BindingFlags.DeclaredOnly);
			if (f != null)
			{
				return f.GetValue(target);
			}
			PropertyInfo p = t.GetProperty(member, flags | BindingFlags.DeclaredOnly);
			if (p != null)
			{
				return p.GetValue(target);
			}
		}
		throw new Exception(component + " has no member " + member);
	}
}
