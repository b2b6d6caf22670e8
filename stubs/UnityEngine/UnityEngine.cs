// A plain stand-in for the Unity engine, not the engine itself: only what the game scripts and the
// example call. There are no scenes, frames or rendering; assets are read from the Resources folder
// copied beside the built program.
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// No scene is ever unloaded here, so every object already outlives the scene.
		/// </summary>
		public static void DontDestroyOnLoad(Object target){
		}
	}

	public class GameObject : Object {
		public GameObject(string name = "New Game Object"){
			this.name = name;
		}

		/// <summary>
		/// Creates the component, hands it this object and runs its Awake, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : MonoBehaviour, new(){
			T component = new T();
			component.gameObject = this;
			MethodInfo awake = typeof(T).GetMethod("Awake", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(awake != null){
				awake.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
			return component;
		}
	}

	public class MonoBehaviour : Object {
		public GameObject gameObject { get; internal set; }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
	}

	public class Sprite : Object {
	}

	public class Font : Object {
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		static readonly string root = Path.Combine(System.AppContext.BaseDirectory, "Resources");

		/// <summary>
		/// The path is the file's path under Resources without its extension; null when none is found.
		/// </summary>
		public static Object Load(string path){
			string full = Path.Combine(root, path);
			string folder = Path.GetDirectoryName(full);
			if(!Directory.Exists(folder)){
				return null;
			}
			return Directory.GetFiles(folder).Where(file => Path.GetFileNameWithoutExtension(file) == Path.GetFileName(full))
				.Select(LoadFile).FirstOrDefault(asset => asset != null);
		}

		public static T[] LoadAll<T>(string folder) where T : Object {
			string full = Path.Combine(root, folder);
			if(!Directory.Exists(full)){
				return new T[0];
			}
			return Directory.GetFiles(full).Select(LoadFile).OfType<T>().ToArray();
		}

		static Object LoadFile(string file){
			Object asset;
			switch(Path.GetExtension(file).ToLowerInvariant()){
				case ".xml":
				case ".txt":
					asset = new TextAsset{ text = File.ReadAllText(file) };
					break;
				case ".ttf":
					asset = new Font();
					break;
				case ".png":
					asset = new Sprite();
					break;
				default:
					return null;
			}
			asset.name = Path.GetFileNameWithoutExtension(file);
			return asset;
		}
	}

	public static class Debug {
		public static void Log(object message){
			System.Console.WriteLine(message);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		/// <summary>
		/// The int form: max is excluded.
		/// </summary>
		public static int Range(int min, int max){
			return generator.Next(min, max);
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Object {
		public string text;
		public Font font;
	}
}
