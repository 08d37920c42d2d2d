/*
 * Returns the MD5 digest of a string's UTF-8 bytes as 32 lowercase hex characters, or an empty
 * string for null or empty input.
 */
using System.Security.Cryptography;
using System.Text;
using NordeZa.Models;

namespace NordeZa.Utils
{
    public class Crypto
    {
        public static string EncriptarMD5(string cadena) {

            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(cadena))
                return sb.ToString();

            MD5 md5 = MD5.Create();
            if (md5 == null)
                return sb.ToString();

            // The return value is dropped, and the digest is read back from md5.Hash, which holds
            // the last computed hash.
            md5.ComputeHash(Encoding.UTF8.GetBytes(cadena));
            byte[] hash = md5.Hash;
            if (hash == null)
                return sb.ToString();

            for (int i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("x2"));
            }

            return sb.ToString();
        }
    }
}
