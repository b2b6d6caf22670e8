// A small working replacement for the PreviewLabs PlayerPrefs library, written from its callers:
// string values by key, kept in a file beside the built program once Flush is called.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs {
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static readonly Dictionary<string, string> unsaved = new Dictionary<string, string>();

		public static string GetString(string key, string defaultValue){
			string value;
			if(unsaved.TryGetValue(key, out value) || Saved().TryGetValue(key, out value)){
				return value;
			}
			return defaultValue;
		}

		public static void SetString(string key, string value){
			unsaved[key] = value;
		}

		public static void Flush(){
			Dictionary<string, string> values = Saved();
			foreach(var pair in unsaved){
				values[pair.Key] = pair.Value;
			}
			File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
			unsaved.Clear();
		}

		/// <summary>
		/// One key and value per line, split at the first tab.
		/// </summary>
		static Dictionary<string, string> Saved(){
			var values = new Dictionary<string, string>();
			if(File.Exists(file)){
				foreach(var line in File.ReadAllLines(file)){
					int tab = line.IndexOf('\t');
					if(tab >= 0){
						values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
			}
			return values;
		}
	}
}
