using System;
using System.Text;

namespace LANRITEC.Core.VersionControl.Util
{
	/// <summary>
	/// Keeps a password of a connection out of plain sight in the stored connection string:
	/// StringScrambler's scramble with a fixed key, whose text holds neither ':' nor ';', the
	/// separators of the stored strings.
	/// </summary>
	public sealed class PasswordScrambler
	{
		private const string Key = "LANRITEC.Core.VersionControl";

		public static string Scramble(string password)
		{
			return StringScrambler.EncryptData(password, Key);
		}

		/// <summary>
		/// The password of a scrambled text; a text that is no scramble gives an empty password.
		/// </summary>
		public static string Descramble(string scrambled)
		{
			return StringScrambler.DecryptData(scrambled, Key);
		}
	}

	/// <summary>
	/// Keeps a saved password of a user out of plain sight in the repository settings: a
	/// reversible scramble (no encryption), keyed with the user name.
	/// </summary>
	public sealed class StringScrambler
	{
		public static string EncryptData(string data, string key)
		{
			if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(key))
				return string.Empty;
			return Convert.ToBase64String(Mix(Encoding.UTF8.GetBytes(data), key));
		}

		/// <summary>
		/// The text of <paramref name="data"/> scrambled with <paramref name="key"/>; empty when
		/// there is none.
		/// </summary>
		public static string DecryptData(string data, string key)
		{
			if (string.IsNullOrEmpty(data) || string.IsNullOrEmpty(key))
				return string.Empty;
			try
			{
				return Encoding.UTF8.GetString(Mix(Convert.FromBase64String(data), key));
			}
			catch (FormatException)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// XOR of the bytes with the key's characters, repeated; applied twice it gives the bytes back.
		/// </summary>
		private static byte[] Mix(byte[] data, string key)
		{
			byte[] result = new byte[data.Length];
			for (int i = 0; i < data.Length; i++)
				result[i] = (byte)(data[i] ^ key[i % key.Length]);
			return result;
		}
	}
}
