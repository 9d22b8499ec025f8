// Stand-in for the GeneXus .NET runtime: AES encryption of the session's key into the GX_SESSION_ID
// cookie, written from what the project's objects call. Keys are 128 bits written as 32 hex digits.
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace GeneXus.Encryption
{
	public class Crypto
	{
		static readonly String serverKey = ServerKey(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "ServerKey.config"));

		// Made once for the site and kept in App_Data/ServerKey.config (ASP.NET serves no *.config), so that the
		// cookies given before a restart still decrypt.
		public static String GetServerKey( )
		{
			return serverKey;
		}

		static String ServerKey( String file )
		{
			if ( ! File.Exists(file) )
			{
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllText(file, GetEncryptionKey());
			}
			return File.ReadAllText(file);
		}

		public static String GetEncryptionKey( )
		{
			byte[] key = new byte[16];
			using ( RandomNumberGenerator random = RandomNumberGenerator.Create() )
				random.GetBytes(key);
			return BitConverter.ToString(key).Replace("-", "");
		}

		// Base64 of the random IV followed by the AES-CBC cipher text.
		public static String Encrypt64( String value, String key )
		{
			using ( Aes aes = Aes.Create() )
			{
				aes.Key = Bytes(key);
				byte[] plain = Encoding.UTF8.GetBytes(value);
				return Convert.ToBase64String(aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length)).ToArray());
			}
		}

		// "" when the value was not encrypted with this key.
		public static String Decrypt64( String value, String key )
		{
			try
			{
				byte[] data = Convert.FromBase64String(value);
				using ( Aes aes = Aes.Create() )
				{
					aes.Key = Bytes(key);
					aes.IV = data.Take(16).ToArray();
					return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 16, data.Length - 16));
				}
			}
			catch ( Exception )
			{
				return "";
			}
		}

		static byte[] Bytes( String hex )
		{
			return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(i * 2, 2), 16)).ToArray();
		}
	}
}
