using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace Dalrenex.Models
{
    /// <summary>
    /// The settings file's format: the object as XML, encrypted with AES under a key derived from
    /// the type's name, so it does not read as plain XML. Any failure throws.
    /// </summary>
    public static class CryptoSerializer<T>
    {
        private static SymmetricAlgorithm CreateCipher()
        {
            var aes = Aes.Create();
            var derived = new Rfc2898DeriveBytes(typeof(T).FullName, Encoding.UTF8.GetBytes("settings"), 1000);
            aes.Key = derived.GetBytes(32);
            aes.IV = derived.GetBytes(16);
            return aes;
        }

        public static void SerializeToXml(T obj, string path)
        {
            using (var cipher = CreateCipher())
            using (var file = File.Create(path))
            using (var crypto = new CryptoStream(file, cipher.CreateEncryptor(), CryptoStreamMode.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(crypto, obj);
            }
        }

        public static T DeserializeFromXml(string path)
        {
            using (var cipher = CreateCipher())
            using (var file = File.OpenRead(path))
            using (var crypto = new CryptoStream(file, cipher.CreateDecryptor(), CryptoStreamMode.Read))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(crypto);
            }
        }
    }
}
