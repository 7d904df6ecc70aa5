/*
 * Turns a string into bytes with a chosen encoding, hashes the bytes with an algorithm chosen by
 * name, and writes the hash as lowercase hex. The parameterless overload uses MD5 and the system
 * default encoding.
 */
using System.Security.Cryptography;
using System.Text;

namespace System
{
	public static class HashExtensions
	{
		public const string MD5 = "MD5";
		public const string DefaultHashAlgorithm = MD5;

		/// <summary>
		/// Returns the hash of the string encoded in a hexadecimal string.
		/// </summary>
		public static string ToHashString(this string content)
		{
			// On .NET Framework, Encoding.Default is the machine's ANSI code page, so non-ASCII
			// text can hash differently on machines with different code pages.
			return ToHashString(content, HashExtensions.DefaultHashAlgorithm, Encoding.Default);
		}

		/// <summary>
		/// Returns the hash of the string encoded in a hexadecimal string.
		/// </summary>
		public static string ToHashString(this string content, string hashName, Encoding encoding)
		{
			return ToHash(content, hashName, encoding).ToHexString();
		}

		/// <summary>
		/// Returns an array containing the hash of the string
		/// </summary>
		public static byte[] ToHash(this string content, string hashName, Encoding encoding)
		{
			return ToHash(encoding.GetBytes(content), hashName);
		}

		/// <summary>
		/// Returns an array containing the hash of the buffer
		/// </summary>
		public static byte[] ToHash(this byte[] content, string hashName)
		{
			// A new algorithm instance is created and disposed on every call, so nothing is shared
			// between calls.
			using (HashAlgorithm hash = HashExtensions.CreateHashAlgorithm(hashName))
			{
				return hash.ComputeHash(content);
			}
		}

		/// <summary>
		/// Returns the specified byte array encoded as a hexadecimal string.
		/// </summary>
		public static string ToHexString(this byte[] content)
		{
			StringBuilder sb = new StringBuilder(content.Length * 2);
			foreach (byte b in content)
			{
				// "x2" writes each byte as exactly two lowercase hex digits; byte 10 becomes "0a",
				// so the result is always twice the hash length.
				sb.Append(b.ToString("x2"));
			}

			return sb.ToString();
		}

		public static HashAlgorithm CreateHashAlgorithm(string hashName)
		{
			string normalizedName = hashName.ToUpperInvariant();

			// Only the MD5 comparison ignores case, so "md5" also maps to MD5Cng.
			if (normalizedName == HashExtensions.MD5)
			{
				return new MD5Cng();
			}

			// Other names go unchanged to HashAlgorithm.Create, which returns null for a name it
			// does not recognize.
			return HashAlgorithm.Create(hashName);
		}
	}
}
