using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace NorteBex
{
    /// <summary>
    /// Text encryption for Rules.Txt, bm.dat and the licence messages, and the device hash.
    /// EncryptString gives one line of Base64 text (a random IV followed by the AES-CBC cipher
    /// text of the UTF-8 input), so the result can be kept in a text file and read back with
    /// TStringList; the AES key is the SHA-256 of the key text, so any key, even "", works.
    /// </summary>
    public class CryptoAPI
    {
        private static byte[] MakeKey(string Key)
        {
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(Key == null ? "" : Key));
        }

        public static string EncryptString(string Text, string Key)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = MakeKey(Key);
                aes.GenerateIV();
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(Text == null ? "" : Text);
                    byte[] cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                    byte[] result = new byte[aes.IV.Length + cipher.Length];
                    Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
                    Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
                    return Convert.ToBase64String(result);
                }
            }
        }

        /// <summary>
        /// Line breaks and spaces around the Base64 text (as a file read back adds them) are
        /// ignored. Text that was not made by EncryptString with the same key throws
        /// CryptographicException or FormatException.
        /// </summary>
        public static string DecryptString(string Text, string Key)
        {
            byte[] data = Convert.FromBase64String(Text.Trim());
            using (Aes aes = Aes.Create())
            {
                if (data.Length < aes.BlockSize / 8 * 2)
                    throw new CryptographicException("Şifreli metin çok kısa");
                byte[] iv = new byte[aes.BlockSize / 8];
                Buffer.BlockCopy(data, 0, iv, 0, iv.Length);
                aes.Key = MakeKey(Key);
                aes.IV = iv;
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    byte[] plain = dec.TransformFinalBlock(data, iv.Length, data.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>
        /// Upper-case hex SHA-1 of the UTF-8 text: the same text always gives the same hash.
        /// </summary>
        public static string GenerateHash(string Text)
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Text == null ? "" : Text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
