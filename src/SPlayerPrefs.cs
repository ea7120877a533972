using UnityEngine;

/// <summary>
/// The challenge's save calls, each handed on to PlayerPrefs.
/// </summary>
public static class SPlayerPrefs {

	public static int GetInt(string key, int defaultValue){
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void SetInt(string key, int value){
		PlayerPrefs.SetInt(key, value);
	}

	public static float GetFloat(string key){
		return PlayerPrefs.GetFloat(key);
	}

	public static void SetFloat(string key, float value){
		PlayerPrefs.SetFloat(key, value);
	}
}
