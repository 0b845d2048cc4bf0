// Stand-in for the Unity engine: the player's stored settings, kept in memory.
using System.Collections.Generic;

namespace UnityEngine;
public static class PlayerPrefs {
	/// <summary>
	/// Lost on exit; Unity persists them.
	/// </summary>
	static Dictionary<string, object> values = new Dictionary<string, object>();

	public static float GetFloat(string key, float defaultValue = 0f){
		object v;
		return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue;
	}

	public static void SetFloat(string key, float value){
		values[key] = value;
	}

	public static int GetInt(string key, int defaultValue = 0){
		object v;
		return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
	}

	public static void SetInt(string key, int value){
		values[key] = value;
	}
}
