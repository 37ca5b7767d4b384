// Stand-in for the Unity engine's components and services (UnityEngine): cameras, colliders and
// raycasts (no simulation), input fed by the host, PlayerPrefs kept in a file, Resources through a
// loader the host sets, audio that only records what was played, and plain render data.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode
	{
		None,
		Escape
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	/// <summary>
	/// An orthographic camera, one unit per pixel: a screen point maps to a ray along the camera's
	/// forward through the point, so WorldToScreenPoint and ScreenPointToRay agree.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.All)
				{
					if (go.tag == "MainCamera" && go.InScene && go.activeInHierarchy && go.camera != null && go.camera.enabled)
					{
						return go.camera;
					}
				}
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, 0f);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x + Screen.width / 2f, local.y + Screen.height / 2f, local.z);
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Vector3 point;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}
	}

	/// <summary>A box of the given size around the object's position (axis-aligned).</summary>
	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;
	}

	public class BoxCollider : Collider
	{
	}

	public struct WheelHit
	{
		public float forwardSlip;
		public float sidewaysSlip;
	}

	/// <summary>Keeps the values the car scripts set; there is no simulation, so the wheel never slips.</summary>
	public class WheelCollider : Collider
	{
		public float motorTorque;
		public float brakeTorque;
		public float steerAngle;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other)
		{
			gameObject = other;
		}
	}

	public static class Physics
	{
		/// <summary>The nearest active, enabled collider whose box the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.All)
			{
				if (!go.InScene || !go.activeInHierarchy)
				{
					continue;
				}
				foreach (Collider c in go.GetComponents<Collider>())
				{
					float d;
					if (c.enabled && Hits(ray, c.transform.position, c.size * 0.5f, out d) && d < best)
					{
						best = d;
						hit.collider = c;
						hit.distance = d;
						hit.point = ray.origin + ray.direction * d;
					}
				}
			}
			return hit.collider != null;
		}

		static bool Hits(Ray ray, Vector3 center, Vector3 half, out float distance)
		{
			float near = 0f;
			float far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { center.x - half.x, center.y - half.y, center.z - half.z };
			float[] hi = { center.x + half.x, center.y + half.y, center.z + half.z };
			distance = 0f;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < lo[i] || o[i] > hi[i])
					{
						return false;
					}
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i];
				float t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
				{
					return false;
				}
			}
			distance = near;
			return true;
		}
	}

	/// <summary>Pointer and keys as the host sets them for the next frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static bool down;
		static bool held;
		static bool up;
		static KeyCode key;

		public static void Pointer(Vector3 position, bool pressed)
		{
			mousePosition = position;
			down = pressed && !held;
			up = !pressed && held;
			held = pressed;
		}

		public static void Key(KeyCode code)
		{
			key = code;
		}

		internal static void EndFrame()
		{
			down = false;
			up = false;
			key = KeyCode.None;
		}

		internal static void Clear()
		{
			EndFrame();
			held = false;
			mousePosition = Vector3.zero;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}

		public static bool GetKeyDown(KeyCode code)
		{
			return code != KeyCode.None && key == code;
		}
	}

	/// <summary>Values in memory; Save writes them to File, which Load reads at the start of a run.</summary>
	public static class PlayerPrefs
	{
		public static string File = "playerprefs.txt";
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static void Load(string file)
		{
			File = file;
			values.Clear();
			if (!System.IO.File.Exists(file))
			{
				return;
			}
			foreach (string line in System.IO.File.ReadAllLines(file))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3)
				{
					values[parts[1]] = parts[0] == "i" ? (object)int.Parse(parts[2]) : parts[2];
				}
			}
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
			{
				lines.Add((pair.Value is int ? "i" : "s") + "\t" + pair.Key + "\t" + pair.Value);
			}
			System.IO.File.WriteAllLines(File, lines);
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value ?? string.Empty;
		}
	}

	/// <summary>Asks the loader the host sets; a path with nothing behind it gives null.</summary>
	public static class Resources
	{
		public static Func<string, Object> Loader;
		public static Func<string, Object[]> AllLoader;

		public static Object Load(string path, Type type)
		{
			Object o = Loader == null ? null : Loader(path);
			return o != null && type.IsInstanceOfType(o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in AllLoader == null ? new Object[0] : AllLoader(path))
			{
				if (o is T t)
				{
					list.Add(t);
				}
			}
			return list.ToArray();
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	/// <summary>Keeps its settings and records the one-shots it was asked to play.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public float time;
		public float minDistance = 1f;
		public float maxDistance = 500f;
		public float dopplerLevel = 1f;
		public int oneShots;
		public AudioClip lastOneShot;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void PlayOneShot(AudioClip shot)
		{
			oneShots++;
			lastOneShot = shot;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	public class Material : Object
	{
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public Material(string name)
		{
			this.name = name;
		}

		public void SetTexture(string property, Texture texture)
		{
			textures[property] = texture;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
		Material[] list = new Material[1];

		/// <summary>A copy of the array; assign it back to change the renderer.</summary>
		public Material[] materials
		{
			get { return (Material[])list.Clone(); }
			set { list = (Material[])value.Clone(); }
		}

		public Material material
		{
			get { return list[0]; }
			set { list[0] = value; }
		}
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	/// <summary>Google Play Games achievements: a plain sign-in stand-in that logs and reports success.</summary>
	public static class Social
	{
		public static void ReportProgress(string id, double progress, Action<bool> callback)
		{
			Debug.Log("Achievement " + id + " " + progress);
			if (callback != null)
			{
				callback(true);
			}
		}
	}
}
