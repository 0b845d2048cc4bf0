using UnityEngine;

public static class Options {
	/// <summary>
	/// A yes or no setting kept in the player's prefs.
	/// </summary>
	public class BoolSetting {
		readonly string key;

		public BoolSetting(string key){
			this.key = key;
		}

		public bool Value{
			get{return PlayerPrefs.GetInt(key) == 1;}
			set{PlayerPrefs.SetInt(key, value ? 1 : 0);}
		}
	}

	public static readonly BoolSetting autoSkipCombat = new BoolSetting("AutoSkipCombat");
}
