// Stand-in for the Unity engine's platform side: log, application, saved preferences, JSON,
// camera projection, and the devices (speaker, animation, the Android activity), whose calls are
// logged.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		/// <summary>The save folder; the environment variable GAME_DATA_PATH points it elsewhere.</summary>
		public static string persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "basketball");

		/// <summary>The level asked for by LoadLevel, for the host to load; null when none.</summary>
		public static string requestedLevel;

		public static bool isQuitRequested;

		public static void LoadLevel(string name) { requestedLevel = name; }

		public static void Quit() { isQuitRequested = true; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFile;

		static string File { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (loadedFile != File)
				{
					loadedFile = File;
					values = System.IO.File.Exists(File)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(System.IO.File.ReadAllText(File))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Values));
		}
	}

	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }

		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
	}

	/// <summary>An orthographic view: size is half the view's height, aspect its width over height.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float aspect = 16f / 9f;

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Vector3.Dot(d, transform.right) / (2 * orthographicSize * aspect) + 0.5f,
				Vector3.Dot(d, transform.up) / (2 * orthographicSize) + 0.5f, d.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 viewport)
		{
			return transform.position
				+ transform.right * ((viewport.x - 0.5f) * 2 * orthographicSize * aspect)
				+ transform.up * ((viewport.y - 0.5f) * 2 * orthographicSize)
				+ new Vector3(0, 0, viewport.z);
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>The speaker is a device: what plays is logged.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("[audio] " + name + " plays " + clip.name);
		}

		public void PlayOneShot(AudioClip oneShot) { Debug.Log("[audio] " + name + " plays once " + oneShot.name); }

		public void Stop()
		{
			isPlaying = false;
			Debug.Log("[audio] " + name + " stops");
		}
	}

	/// <summary>The state played is kept and logged; no model is animated.</summary>
	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
			Debug.Log("[animator] " + name + " plays " + stateName);
		}

		public void CrossFade(string stateName, float transition)
		{
			state = stateName;
			Debug.Log("[animator] " + name + " fades to " + stateName);
		}
	}

	/// <summary>The Android side is a device: each call is logged with its method name.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) { Debug.Log("[android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")"); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
