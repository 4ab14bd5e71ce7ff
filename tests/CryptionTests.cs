/*
 * Checks Cryption with xUnit: text round-trips through Base64 cipher text, bytes round-trip with a
 * password or with an explicit key and IV, files round-trip through a second file, and
 * GetFileHashCode returns SHA-512 in Base64. The tests also pin the failure results: null for an
 * empty or wrong password and for a missing file, and the input itself for empty or non-Base64
 * cipher text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using LorsaRix;
using Xunit;

namespace LorsaRix.Tests
{
    public class CryptionTests
    {
        [Fact]
        public void TextEncryptsToBase64AndDecryptsBack()
        {
            string cipher = Cryption.Encrypt("Hello, world", "secret");

            Assert.NotEmpty(Convert.FromBase64String(cipher));
            Assert.Equal("Hello, world", Cryption.Decrypt(cipher, "secret"));
        }

        [Fact]
        public void TextChecksPasswordAndCipherText()
        {
            string cipher = Cryption.Encrypt("Hello, world", "secret");

            Assert.Null(Cryption.Encrypt("Hello, world", ""));
            Assert.Null(Cryption.Decrypt(cipher, ""));
            Assert.Equal("", Cryption.Decrypt("", "secret"));
            // Text that is not Base64 is expected back unchanged rather than as null, while a
            // wrong password on the next line is expected to give null.
            Assert.Equal("not base64!", Cryption.Decrypt("not base64!", "secret"));
            Assert.Null(Cryption.Decrypt(cipher, "wrong"));
        }

        [Fact]
        public void BytesEncryptAndDecryptBack()
        {
            byte[] data = Encoding.UTF8.GetBytes("some bytes to hide");
            // Random is seeded with 1, so the key bytes are the same on every run.
            byte[] key = new byte[32], iv = new byte[16];
            new Random(1).NextBytes(key);

            Assert.Equal(data, Cryption.Decrypt(Cryption.Encrypt(data, "secret"), "secret"));
            Assert.Equal(data, Cryption.Decrypt(Cryption.Encrypt(data, key, iv), key, iv));
            Assert.Null(Cryption.Decrypt(Cryption.Encrypt(data, "secret"), ""));
        }

        [Fact]
        public void FileEncryptsIntoAnotherFileAndBack()
        {
            // A GUID folder keeps these files apart from anything else in the temp folder, and the
            // whole folder is deleted at the end.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string plain = Path.Combine(folder, "plain.txt"), encrypted = plain + ".enc", decrypted = plain + ".dec";
            File.WriteAllText(plain, new string('x', 10000) + "end");

            Cryption.Encrypt(plain, encrypted, "secret");
            Cryption.Decrypt(encrypted, decrypted, "secret");

            Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(encrypted));
            Assert.Equal(File.ReadAllBytes(plain), File.ReadAllBytes(decrypted));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void FileHashCodeIsSha512InBase64OrNull()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "hash me");

            Assert.Equal(Convert.ToBase64String(SHA512.Create().ComputeHash(File.ReadAllBytes(path))),
                new Cryption().GetFileHashCode(new FileInfo(path)));
            Assert.Null(new Cryption().GetFileHashCode(new FileInfo(path + ".missing")));

            // SetLength grows the file to int.MaxValue + 10 bytes, more than an int can count. The
            // hash is still expected to decode to 64 bytes, the SHA-512 length.
            using (FileStream big = new FileStream(path, FileMode.Create)) { big.SetLength(int.MaxValue + 10L); }
            Assert.Equal(64, Convert.FromBase64String(new Cryption().GetFileHashCode(new FileInfo(path))).Length);
            File.Delete(path);
        }
    }
}
