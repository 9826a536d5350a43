// Small working replacement for the third-party EncryptedPlayerPrefs script: each value is kept in
// PlayerPrefs with a check, a hash of the value with one of the keys, so an edited value is not believed.
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs {

	public static string[] keys;

	public static void SetString(string key, string value) {
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.SetString(key + ".check", Check(value, keys[UnityEngine.Random.Range(0, keys.Length)]));
	}

	/// <summary>
	/// "" when nothing is stored under the key, or when its check fits none of the keys.
	/// </summary>
	public static string GetString(string key) {
		string value = PlayerPrefs.GetString(key);
		string check = PlayerPrefs.GetString(key + ".check");
		foreach (string secret in keys) {
			if (Check(value, secret) == check) {
				return value;
			}
		}
		return "";
	}

	private static string Check(string value, string secret) {
		return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(secret + ":" + value)));
	}
}
