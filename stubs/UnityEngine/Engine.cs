/*
 * Stand-in for the engine's value types, assets and services that the scripts call: vectors and
 * colours, sprites, Resources, Debug, Screen, Application, PlayerPrefs and JsonUtility.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Color32 {
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color (Color32 c) {
			return new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		}
	}

	public class Sprite : Object {
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute {
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 720 by 1280, whereas Unity reports the device's real size.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	// Assets are what the player registered under a path; prefabs registered here leave the scene.
	public static class Resources {
		static Dictionary<string, Object[]> assets = new Dictionary<string, Object[]> ();

		public static void Register (string path, params Object[] objects) {
			assets [path] = objects;
			foreach (GameObject go in objects.OfType<GameObject> ()) {
				PlayerLoop.roots.Remove (go);
			}
		}

		public static Object Load (string path) {
			Object[] found;
			return assets.TryGetValue (path, out found) ? found [0] : null;
		}

		public static T Load<T> (string path) where T : Object {
			return Load (path) as T;
		}

		public static T[] LoadAll<T> (string path) where T : Object {
			Object[] found;
			return assets.TryGetValue (path, out found) ? found.OfType<T> ().ToArray () : new T[0];
		}
	}

	public enum SystemLanguage { English, Portuguese }

	public static class Application {
		static string dataPath = Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
			?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "TabelasEsportivas");

		// PERSISTENT_DATA_PATH sets the folder; tests set it here.
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory (dataPath);
				return dataPath;
			}
			// Unity's persistentDataPath has no setter; the getter here also creates the folder.
			set { dataPath = value; }
		}

		public static SystemLanguage systemLanguage {
			get {
				string lang = new[] { "LC_ALL", "LC_MESSAGES", "LANG" }
					.Select (Environment.GetEnvironmentVariable).FirstOrDefault (v => !string.IsNullOrEmpty (v)) ?? "";
				// Unity's SystemLanguage has many more members and comes from the device; here
				// only a locale variable starting with pt gives Portuguese, and anything else
				// gives English.
				return lang.StartsWith ("pt") ? SystemLanguage.Portuguese : SystemLanguage.English;
			}
		}

		// Ends the player's loop; a test run goes on.
		public static void Quit () {
			PlayerLoop.quit = true;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("Abrindo " + url);
		}
	}

	// Kept in a file under persistentDataPath, so they last across runs.
	public static class PlayerPrefs {
		static string file { get { return Path.Combine (Application.persistentDataPath, "playerprefs.txt"); } }

		static Dictionary<string, int> read () {
			Dictionary<string, int> prefs = new Dictionary<string, int> ();
			if (File.Exists (file)) {
				foreach (string line in File.ReadAllLines (file)) {
					int eq = line.LastIndexOf ('=');
					prefs [line.Substring (0, eq)] = int.Parse (line.Substring (eq + 1));
				}
			}
			return prefs;
		}

		public static int GetInt (string key, int defaultValue) {
			int value;
			return read ().TryGetValue (key, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Unity keeps changes in memory and writes them on quit or Save; here each SetInt rewrites
		/// the whole file at once.
		/// </summary>
		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = read ();
			prefs [key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	// Public fields and [SerializeField] private ones, as the engine's serializer takes them.
	public static class JsonUtility {
		class FieldResolver : DefaultContractResolver {
			protected override List<MemberInfo> GetSerializableMembers (Type type) {
				return type.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where (f => f.IsPublic || f.IsDefined (typeof (SerializeField))).Cast<MemberInfo> ().ToList ();
			}

			protected override JsonProperty CreateProperty (MemberInfo member, MemberSerialization memberSerialization) {
				JsonProperty p = base.CreateProperty (member, memberSerialization);
				p.Readable = true;
				p.Writable = true;
				return p;
			}
		}

		static JsonSerializerSettings settings = new JsonSerializerSettings { ContractResolver = new FieldResolver () };

		public static string ToJson (object obj) {
			return JsonConvert.SerializeObject (obj, settings);
		}

		public static T FromJson<T> (string json) {
			return JsonConvert.DeserializeObject<T> (json, settings);
		}
	}
}
