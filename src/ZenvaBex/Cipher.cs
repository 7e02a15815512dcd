/*
 * Encrypt and Decrypt share DeriveKeys, so a password and the salt stored in the data give the
 * same two keys each time. Decrypt recomputes the HMAC over everything before the last 32 bytes
 * and stops before any AES work if it differs. A wrong password therefore ends in that exception,
 * not in a padding error or garbled text.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ZenvaBex
{
    /// <summary>
    /// Password-based encryption of diary text: a key from the password and a random salt
    /// (PBKDF2), AES in CBC mode, and an HMAC-SHA256 so that a wrong password is detected. The
    /// result is Base64 of salt, IV, cipher text and HMAC.
    /// </summary>
    public static class Cipher
    {
        /// <summary>
        /// Salt size, MAC size and round count are part of the stored format; changing any of them
        /// makes earlier diaries unreadable.
        /// </summary>
        private const int SaltSize = 16;
        private const int MacSize = 32;
        private const int Iterations = 10000;

        public static string Encrypt(string text, string password)
        {
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
                random.GetBytes(salt);
            byte[] aesKey, macKey;
            DeriveKeys(password, salt, out aesKey, out macKey);

            using (Aes aes = Aes.Create())
            using (MemoryStream result = new MemoryStream())
            {
                aes.Key = aesKey;
                aes.GenerateIV();
                result.Write(salt, 0, salt.Length);
                result.Write(aes.IV, 0, aes.IV.Length);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                {
                    byte[] plain = Encoding.UTF8.GetBytes(text);
                    // PKCS7 padding, the Aes default, adds 1 to 16 bytes: 5 bytes of text become
                    // 16, and empty text still makes one 16-byte block.
                    byte[] encrypted = encryptor.TransformFinalBlock(plain, 0, plain.Length);
                    result.Write(encrypted, 0, encrypted.Length);
                }
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                {
                    // GetBuffer may be longer than what was written, so the length limits the MAC
                    // to salt, IV and cipher text; the MAC itself is appended after them.
                    byte[] mac = hmac.ComputeHash(result.GetBuffer(), 0, (int)result.Length);
                    result.Write(mac, 0, mac.Length);
                }
                return Convert.ToBase64String(result.ToArray());
            }
        }

        /// <summary>
        /// Throws CryptographicException when the password is wrong or the text was altered.
        /// </summary>
        public static string Decrypt(string text, string password)
        {
            byte[] data = Convert.FromBase64String(text);
            using (Aes aes = Aes.Create())
            {
                int ivSize = aes.BlockSize / 8;
                int headerSize = SaltSize + ivSize;
                // Salt, IV and MAC take 64 bytes together; shorter input cannot be sliced below.
                if (data.Length < headerSize + MacSize)
                    throw new CryptographicException("Encrypted text is too short.");

                byte[] salt = new byte[SaltSize];
                Array.Copy(data, salt, SaltSize);
                byte[] aesKey, macKey;
                DeriveKeys(password, salt, out aesKey, out macKey);

                int macStart = data.Length - MacSize;
                byte[] mac;
                using (HMACSHA256 hmac = new HMACSHA256(macKey))
                    mac = hmac.ComputeHash(data, 0, macStart);
                // Every byte pair is compared whatever the values, so the time taken does not show
                // where the first difference lies.
                int difference = 0;
                for (int i = 0; i < MacSize; i++)
                    difference |= mac[i] ^ data[macStart + i];
                if (difference != 0)
                    throw new CryptographicException("Wrong password or altered text.");

                byte[] iv = new byte[ivSize];
                Array.Copy(data, SaltSize, iv, 0, ivSize);
                aes.Key = aesKey;
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    // For 80 bytes of input the cipher text starts at offset 32 and is 80 - 32 -
                    // 32 = 16 bytes long.
                    byte[] plain = decryptor.TransformFinalBlock(data, headerSize, macStart - headerSize);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        private static void DeriveKeys(string password, byte[] salt, out byte[] aesKey, out byte[] macKey)
        {
            using (Rfc2898DeriveBytes derive = new Rfc2898DeriveBytes(password, salt, Iterations))
            {
                // The second GetBytes continues the same PBKDF2 output, so the keys are its first
                // and second 32 bytes; their order must not change.
                aesKey = derive.GetBytes(32);
                macKey = derive.GetBytes(32);
            }
        }
    }
}
