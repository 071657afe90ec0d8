/*
 * Converts course text to Base64 text of AES ciphertext and back. Encrypt turns the string into
 * UTF-8 bytes, runs them through Transform and encodes the result as Base64. Decrypt trims the
 * text, decodes the Base64, runs Transform the other way and reads the bytes as UTF-8. Both
 * directions share one fixed key and IV, so a file decrypts only with the same pair it was written
 * with.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZalleTia
{
    /// <summary>
    /// The encryption of .fcf and .txt course files: AES over the UTF-8 text, written as Base64 so
    /// the files stay text.
    /// </summary>
    public static class Encoder
    {
        private static readonly byte[] key = Encoding.ASCII.GetBytes("ZalleTiaCourseFileKey-2008-10-v1");
        private static readonly byte[] iv = Encoding.ASCII.GetBytes("ZalleTiaCourseIV");

        public static String Encrypt(String text)
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(Transform(plain, true));
        }

        public static String Decrypt(String encrypted)
        {
            byte[] cipher = Convert.FromBase64String(encrypted.Trim());
            return Encoding.UTF8.GetString(Transform(cipher, false));
        }

        private static byte[] Transform(byte[] data, bool encrypt)
        {
            using (Aes aes = Aes.Create())
            {
                ICryptoTransform transform = encrypt ? aes.CreateEncryptor(key, iv) : aes.CreateDecryptor(key, iv);
                using (transform)
                {
                    // TransformFinalBlock also adds or strips the AES padding, so a wrong key or
                    // damaged text throws here.
                    return transform.TransformFinalBlock(data, 0, data.Length);
                }
            }
        }
    }
}
