// Stand-in for Unity's PlayerPrefs: the keys are kept in playerprefs.txt in the current folder,
// one "key=value" a line, written on every Set so that the next start reads what this one saved.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "playerprefs.txt";

		static Dictionary<string, string> prefs = Load();

		static Dictionary<string, string> Load(){
			var loaded = new Dictionary<string, string>();
			if(File.Exists(FileName)){
				foreach(string line in File.ReadAllLines(FileName)){
					int eq = line.IndexOf('=');
					loaded[line.Substring(0, eq)] = line.Substring(eq + 1);
				}
			}
			return loaded;
		}

		static void Set(string key, string value){
			prefs[key] = value;
			var lines = new List<string>();
			foreach(var e in prefs){
				lines.Add(e.Key + "=" + e.Value);
			}
			File.WriteAllLines(FileName, lines);
		}

		public static int GetInt(string key, int defaultValue = 0){
			string s;
			return prefs.TryGetValue(key, out s) ? int.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value){
			Set(key, value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key, float defaultValue = 0f){
			string s;
			return prefs.TryGetValue(key, out s) ? float.Parse(s, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetFloat(string key, float value){
			Set(key, value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static void DeleteAll(){
			prefs.Clear();
			File.Delete(FileName);
		}
	}
}
