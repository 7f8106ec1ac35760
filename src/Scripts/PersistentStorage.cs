using UnityEngine;
using System.Security.Cryptography;
using System.Text;

//Keeps the game's data in PlayerPrefs. Secure strings are stored as a hash of key and value,
//so they can only be checked with isEqual and not read back or set by hand.
public static class PersistentStorage {
	
	public static void saveData(string key, int value) {
		PlayerPrefs.SetInt(key, value);
	}
	
	public static void saveData(string key, float value) {
		PlayerPrefs.SetFloat(key, value);
	}
	
	public static void saveData(string key, string value, bool secure = true) {
		if (secure) {
			value = secureValue(key, value);
		}
		PlayerPrefs.SetString(key, value);
	}
	
	public static int loadData(string key, int defaultValue) {
		return PlayerPrefs.GetInt(key, defaultValue);
	}
	
	public static float loadData(string key, float defaultValue) {
		return PlayerPrefs.GetFloat(key, defaultValue);
	}
	
	public static string loadData(string key, string defaultValue) {
		return PlayerPrefs.GetString(key, defaultValue);
	}
	
	public static bool keyExists(string key) {
		return PlayerPrefs.HasKey(key);
	}
	
	public static void delete(string key) {
		PlayerPrefs.DeleteKey(key);
	}
	
	public static bool isEqual(string key, string value, bool secure = true) {
		if (!keyExists(key)) {
			return false;
		}
		if (secure) {
			value = secureValue(key, value);
		}
		return PlayerPrefs.GetString(key, "") == value;
	}
	
	private static string secureValue(string key, string value) {
		byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(key + ":" + value + ":" + SystemInfo.deviceUniqueIdentifier));
		return System.Convert.ToBase64String(hash);
	}
}
