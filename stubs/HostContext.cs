// Stand-in for the BelveNex host: the context it hands to a binder's Load and Save. Encrypted values are
// "AM5" + Base64(AES-CBC(UTF-8 text)) + "aME", keyed from the action's CryptPassphrase.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace BelveNex.Plugins
{
    public class HostContext : IContext
    {
        private const string Prefix = "AM5";
        private const string Suffix = "aME";
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("BelveNex.Host");

        public HostContext(ActivityInfo info)
        {
            Info = info;
        }

        public ActivityInfo Info { get; }

        public bool IsEncrypted(string value) =>
            value != null && value.Length > Prefix.Length + Suffix.Length && value.StartsWith(Prefix, StringComparison.Ordinal) && value.EndsWith(Suffix, StringComparison.Ordinal);

        public string Encrypt(string cleartext)
        {
            using (var aes = CreateAes())
            using (var encryptor = aes.CreateEncryptor())
            {
                var data = Encoding.UTF8.GetBytes(cleartext ?? string.Empty);
                var cipher = encryptor.TransformFinalBlock(data, 0, data.Length);
                var output = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(output, 0);
                cipher.CopyTo(output, aes.IV.Length);
                return Prefix + Convert.ToBase64String(output) + Suffix;
            }
        }

        public string Decrypt(string ciphertext)
        {
            if (!IsEncrypted(ciphertext)) throw new InvalidDataException("Not an encrypted value.");
            var input = Convert.FromBase64String(ciphertext.Substring(Prefix.Length, ciphertext.Length - Prefix.Length - Suffix.Length));
            using (var aes = CreateAes())
            {
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(input, iv, iv.Length);
                aes.IV = iv;
                using (var decryptor = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(input, iv.Length, input.Length - iv.Length));
            }
        }

        private Aes CreateAes()
        {
            var aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(Info?.Action?.CryptPassphrase ?? string.Empty, Salt, 10000))
                aes.Key = kdf.GetBytes(32);
            aes.GenerateIV();
            return aes;
        }
    }
}
