using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SelvaRa.Common
{
    /// <summary>
    /// Encrypts the files exported for online testing (.epp): AES-256 (CBC, PKCS7) over the UTF-8
    /// text, with a key derived from a fixed phrase; the 16-byte IV is written first.
    /// </summary>
    static class Crypto
    {
        private const string Phrase = "SelvaRa.OnlineExam";

        public static byte[] EC(string text)
        {
            using (var aes = Aes.Create())
            using (var sha = SHA256.Create())
            {
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(Phrase));
                aes.GenerateIV();
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] data = Encoding.UTF8.GetBytes(text ?? "");
                        cs.Write(data, 0, data.Length);
                    }
                    return ms.ToArray();
                }
            }
        }
    }
}
