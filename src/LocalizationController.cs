using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// The game's texts, read from the text asset Localization, one KEY=text a line. A key that it
/// doesn't hold is its own text.
/// </summary>
public class LocalizationController : Singleton<LocalizationController> {

	Dictionary<string, string> strs = new Dictionary<string, string>();

	void Awake(){
		InitInstance();
	}

	public override void AfterInitInstance(){
		TextAsset asset = Resources.Load<TextAsset>("Localization");
		foreach(string line in asset.text.Split('\n')){
			int eq = line.IndexOf('=');
			if(eq > 0){
				strs[line.Substring(0, eq)] = line.Substring(eq + 1).TrimEnd('\r');
			}
		}
	}

	public string GetStr(string key){
		string str;
		return strs.TryGetValue(key, out str) ? str : key;
	}
}
