/*
 * Turns text, taken as UTF-8 bytes, into digests or ciphertext. MD5, SHA1 and Blowfish give hex
 * through Hex.Of, while Rijndael gives Base64 and is the only one here with a Decrypt.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Encryption
{
    /// <summary>
    /// MD5 摘要（十六进制）
    /// </summary>
    public static class MD5
    {
        public static string Encrypt(string text, bool upperCase)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return Hex.Of(md5.ComputeHash(Encoding.UTF8.GetBytes(text)), upperCase);
        }
    }

    /// <summary>
    /// SHA1 摘要（十六进制）
    /// </summary>
    public static class SHA1
    {
        public static string Encrypt(string text)
        {
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
                return Hex.Of(sha1.ComputeHash(Encoding.UTF8.GetBytes(text)), false);
        }
    }

    /// <summary>
    /// Blowfish 加密（ECB，PKCS7 填充，十六进制）
    /// </summary>
    public static class BlowFish
    {
        private static readonly byte[] key = Encoding.UTF8.GetBytes("BLOWFISH_KEY_PLACEHOLDER");

        public static string Encrypt(string text)
        {
            // ECB with a fixed key makes equal texts give equal output. PKCS7 pads to whole 8-byte
            // blocks, e.g. a 5-byte text gives 8 bytes, and an 8-byte text gives 16 bytes, which
            // is 32 hex characters.
            var cipher = new PaddedBufferedBlockCipher(new EcbBlockCipher(new BlowfishEngine()));
            cipher.Init(true, new KeyParameter(key));
            return Hex.Of(cipher.DoFinal(Encoding.UTF8.GetBytes(text)), false);
        }
    }

    /// <summary>
    /// Rijndael 加解密（CBC，固定 IV，Base64）：同一文本总得到同一密文，可按密文查找
    /// </summary>
    public class Rijndael
    {
        private readonly RijndaelManaged algorithm;

        public Rijndael(int blockSize, byte[] key)
        {
            algorithm = new RijndaelManaged
            {
                BlockSize = blockSize,
                Key = key,
                IV = key.Take(blockSize / 8).ToArray(),
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7
            };
        }

        public string Encrypt(string text)
        {
            byte[] data = Encoding.UTF8.GetBytes(text);
            // Each call makes its own encryptor. For example, 20 bytes with 16-byte blocks pad to
            // 32 bytes, which is 44 Base64 characters.
            using (ICryptoTransform t = algorithm.CreateEncryptor())
                return Convert.ToBase64String(t.TransformFinalBlock(data, 0, data.Length));
        }

        public string Decrypt(string text)
        {
            byte[] data = Convert.FromBase64String(text);
            // Needs the Base64 text that Encrypt made with the same key and block size.
            using (ICryptoTransform t = algorithm.CreateDecryptor())
                return Encoding.UTF8.GetString(t.TransformFinalBlock(data, 0, data.Length));
        }
    }

    internal static class Hex
    {
        public static string Of(byte[] data, bool upperCase)
        {
            // BitConverter gives upper-case hyphenated pairs, e.g. 0A-FF, which become 0AFF or
            // 0aff.
            string hex = BitConverter.ToString(data).Replace("-", "");
            return upperCase ? hex : hex.ToLowerInvariant();
        }
    }
}
