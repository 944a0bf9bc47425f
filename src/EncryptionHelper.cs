/*
 * Turns strings into other forms: an uppercase hex MD5 digest, a number parsed from base-36 text,
 * text decoded from Base64, and a reversible TripleDES encryption to Base64. Encrypt and Decrypt
 * are a pair that share one IV and one key derived from a fixed constant, so only output from
 * Encrypt can be read back by Decrypt.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace OutlookAddIn
{
    class EncryptionHelper
    {
        /// <summary>
        /// Eight bytes, the TripleDES block size. Changing it makes strings encrypted earlier
        /// unreadable.
        /// </summary>
        static readonly private byte[] IV = new byte[8] { 240, 3, 45, 29, 0, 76, 173, 59 };
        /// <summary>
        /// Encryption/Decryption key
        /// </summary>
        private const string cryptoKey = "cryptoKey";

        public static string EncryptLicenseKey(String s)
        {
            // The hash is a one-way digest and cannot be reversed.
            MD5 md5Hash = MD5.Create();
            byte[] sourceBytes = System.Text.Encoding.ASCII.GetBytes(s);
            byte[] hash = md5Hash.ComputeHash(sourceBytes);

            StringBuilder sb = new StringBuilder(hash.Length);
            for (int i = 0; i < hash.Length; i++)
            {
                // "X2" turns each of the 16 digest bytes into two uppercase hex characters, giving
                // 32 characters.
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static long DecryptBase36(string s)
        {
            string alphabet = "0123456789abcdefghijklmnopqrstuvwxyz";
            // Reversing the text puts the least significant digit first, so pow matches each
            // digit's place. For example, "1z" becomes "z1", which gives 35*1 + 1*36 = 71.
            s = EncryptionHelper.Reverse(s.ToLower());
            long val = 0;
            int pow = 0;
            foreach (char c in s)
            {
                val += (alphabet.IndexOf(c) * (long)Math.Pow(36, pow));
                pow++;
            }
            return val;
        }

        /// <summary>
        /// Chars pop off the stack in the opposite order from how they were pushed.
        /// </summary>
        public static String Reverse(String input)
        {
            Stack<char> charStack = new Stack<char>();
            foreach (char _char in input)
            {
                charStack.Push(_char);
            }
            StringBuilder sb = new StringBuilder();
            while (charStack.Count > 0)
            {
                sb.Append(charStack.Pop());
            }
            return sb.ToString();
        }

        public static String DescryptBase64(String s)
        {
            byte[] b = Convert.FromBase64String(s);
            // This only decodes Base64 and reads the bytes as UTF-8, with no cipher involved.
            return System.Text.UTF8Encoding.UTF8.GetString(b);

        }

        /// <summary>
        /// Encrypt a string using TripleDES. Return a encrypted string
        /// </summary>
        public static string Encrypt(string s)
        {
            // Null or empty input gives an empty string, and Decrypt does the same.
            if (s == null || s.Length == 0)
            {
                return string.Empty;
            }

            string strEncrypted = string.Empty;
            try
            {
                // ASCII encoding turns any non-ASCII character into '?', so such characters do not
                // survive the round trip.
                byte[] cryptoKeyBytes = System.Text.Encoding.ASCII.GetBytes(s);
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                // MD5 of the constant gives 16 bytes, a valid TripleDES key length. Decrypt must
                // derive the key in the same way.
                des.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(cryptoKey));
                des.IV = IV;
                // With the provider's default padding, the ciphertext length is a multiple of 8
                // before it is Base64-encoded.
                strEncrypted = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(cryptoKeyBytes, 0, cryptoKeyBytes.Length));

            }
            catch
            {
                throw;
            }

            return strEncrypted;
        }

        /// <summary>
        /// Decrypt a crypted string
        /// </summary>
        public static string Decrypt(string s)
        {
            if (s == null || s.Length == 0)
            {
                return string.Empty;
            }
            string plainStr = string.Empty;
            try
            {
                byte[] cryptoKeyBytes = Convert.FromBase64String(s);
                TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                tdes.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(cryptoKey));
                tdes.IV = IV;
                // The bytes are read as ASCII to match the encoding Encrypt used.
                plainStr = System.Text.Encoding.ASCII.GetString(tdes.CreateDecryptor().TransformFinalBlock(cryptoKeyBytes, 0, cryptoKeyBytes.Length));

            }
            catch
            {
                throw;
            }

            return plainStr;
        }
        

    }
}
