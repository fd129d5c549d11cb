using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Saves values in PlayerPrefs encrypted with AES under a key derived from the password, as Base64
/// text of the IV followed by the cipher text.
/// </summary>
public static class SecurePlayerPrefs
{
	public static void SetString(string key, string value, string password)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key(password);
			byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(value), aes.IV);
			PlayerPrefs.SetString(key, Convert.ToBase64String(aes.IV) + Convert.ToBase64String(cipher));
		}
	}

	public static string GetString(string key, string defaultValue, string password)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			return defaultValue;
		}
		string saved = PlayerPrefs.GetString(key);
		using (Aes aes = Aes.Create())
		{
			aes.Key = Key(password);
			// 16 bytes of IV are 24 Base64 characters.
			byte[] iv = Convert.FromBase64String(saved.Substring(0, 24));
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(saved.Substring(24)), iv));
		}
	}

	static byte[] Key(string password)
	{
		return SHA256.HashData(Encoding.UTF8.GetBytes(password));
	}

	public static int GetInt(string key, string defaultValue, string password)
	{
		return int.Parse(GetString(key, defaultValue, password));
	}
}
