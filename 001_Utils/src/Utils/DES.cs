/*
 * Encrypts and decrypts UTF-8 text with DES and carries the ciphertext as Base64. Both methods
 * normalize the key through GetDesKey, and decryption reverses encryption only with the same key
 * and IV. DESKey holds a key string and an 8-byte IV.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Utils
{
    public class DESKey
    {
        /// <summary>
        /// DES密钥，必须为8位
        /// </summary>
        public const string Key = "YOUR_KEY";

        /// <summary>
        /// 偏移量，必须为8位
        /// </summary>
        public static byte[] IV = new byte[] { 0x13, 0x35, 0x16, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
    }
    /// <summary>
    /// DES加解密工具类
    /// </summary>
    public class DES
    {
        /// <summary>
        /// DES加密
        /// </summary>
        /// <param name="source">原字符串</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">偏移量</param>
        /// <returns>加密后的密文</returns>
        public static string EncryptDes(string source, string key, byte[] iv)
        {
            try
            {
                using (DESCryptoServiceProvider desServerPro = new DESCryptoServiceProvider())
                {

                    // GetDesKey throws for an empty key, but the catch below turns that into a
                    // null result like any other failure.
                    byte[] keyByte = GetDesKey(key);

                    byte[] sourceByte = Encoding.UTF8.GetBytes(source);
                    using (var stream = new MemoryStream())
                    {
                        using (CryptoStream cStream = new CryptoStream(stream, desServerPro.CreateEncryptor(keyByte, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(sourceByte, 0, sourceByte.Length);
                            // FlushFinalBlock writes the padded last block; reading the
                            // MemoryStream before it would lose the end of the ciphertext.
                            cStream.FlushFinalBlock();
                            return System.Convert.ToBase64String(stream.ToArray());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including an IV that is not 8 bytes, is printed to the console and
                // returned as null, so callers must check for null.
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// DES解密
        /// </summary>
        /// <param name="source">密文</param>
        /// <param name="key">密钥</param>
        /// <param name="iv">偏移量</param>
        /// <returns>解密后的字符串</returns>
        public static string DecryptDes(string source, string key, byte[] iv)
        {
            try
            {
                using (DESCryptoServiceProvider desServerPro = new DESCryptoServiceProvider())
                {

                    byte[] keyByte = GetDesKey(key);

                    // Input that is not valid Base64, or was made with another key or IV, throws
                    // and ends in the null return below.
                    byte[] sourceByte = System.Convert.FromBase64String(source);
                    using (var stream = new MemoryStream())
                    {
                        using (CryptoStream cStream = new CryptoStream(stream, desServerPro.CreateDecryptor(keyByte, iv), CryptoStreamMode.Write))
                        {
                            cStream.Write(sourceByte, 0, sourceByte.Length);
                            cStream.FlushFinalBlock();
                            return Encoding.UTF8.GetString(stream.ToArray());
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return null;
            }
        }

        private static byte[] GetDesKey(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                throw new System.ArgumentNullException("key", "Des密钥不能为空");
            }
            // The key is cut or padded to 8 characters: "abcdefghij" becomes "abcdefgh" and "abc"
            // becomes "abc00000".
            if (key.Length > 8)
            {
                key = key.Substring(0, 8);
            }
            if (key.Length < 8)
            {
                key = key.PadRight(8, '0');
            }
            // Non-ASCII characters take more than one UTF-8 byte, which gives a key longer than
            // the 8 bytes DES accepts, so the calling method returns null.
            return Encoding.UTF8.GetBytes(key);
        }
    }
}
