/*
 * Encrypts and decrypts strings, byte arrays and whole files with Rijndael, and hashes files with
 * SHA-512. Every password-based overload derives its key and IV the same way: a
 * PasswordDeriveBytes built from the password and one fixed salt array, from which 32 key bytes
 * are drawn first and then 16 IV bytes. Encryption and decryption therefore agree only while that
 * salt and that call order stay identical. The string and byte-array overloads funnel into the
 * Key/IV workers, while the file overloads build their own transform and stream through 4096-byte
 * buffers.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace LorsaRix
{
    public class Cryption
    {
        /// <summary>
        /// Holds the hasher used by GetFileHashCode; it is replaced on every call, so it carries no
        /// state between hashes.
        /// </summary>
        private SHA512Managed mSha512;


        #region --------------------Encrypting--------------
        /// <summary>
        /// Runs clearData through a write-mode CryptoStream into memory. Rijndael.Create defaults
        /// to a 128-bit block with CBC and PKCS7 padding, so 20 input bytes give 32 output bytes
        /// and 32 give 48. Any exception, such as a wrongly sized key or IV, yields null.
        /// </summary>
        public static Byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Rijndael alg = Rijndael.Create();
                    alg.Key = Key;
                    alg.IV = IV;
                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearData, 0, clearData.Length);
                        // Close writes the final padded block, so it must come before ms.ToArray.
                        cs.Close();
                    }
                    return ms.ToArray();
                }

            }
            catch (System.Exception)
            {
                return null;
            }

        }

        /// <summary>
        /// A null or empty password yields null. Encoding.Unicode is UTF-16 with two bytes per
        /// character, so "ab" becomes 4 bytes, 16 after padding, and 24 base64 characters.
        /// </summary>
        public static String Encrypt(string clearText , string Password)
        {
            if (string.IsNullOrEmpty(Password)) 
            {
                return null; 
            }
            else
            {
                byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);

                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                    new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });

                // Swapping the key and IV draws would give different bytes and make existing
                // ciphertext undecryptable.
                byte[] encryptedData = Encrypt(clearBytes,
                    pdb.GetBytes(32), pdb.GetBytes(16));
                return Convert.ToBase64String(encryptedData);
            }


        }


        /// <summary>
        /// Same derivation as the string overload, but with no empty-password check and raw bytes
        /// returned.
        /// </summary>
        public static byte[] Encrypt(byte[] clearData,String Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
             new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Encrypt a file into another file using a password
        /// </summary>
        /// <param name="fileIn">Source file</param>
        /// <param name="fileOut">Encrypted file</param>
        /// <param name="Password"></param>
        public static void Encrypt(String fileIn, String fileOut, String Password)
        {

            // Nothing is caught here, so open, read and write errors reach the caller;
            // FileMode.Create below replaces any existing fileOut.
            using (FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read))
            {
                using (FileStream fsOut = new FileStream(fileOut,
                    FileMode.Create, FileAccess.Write))
                {

                    PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                        new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
                    Rijndael alg = Rijndael.Create();
                    alg.Key = pdb.GetBytes(32);
                    alg.IV = pdb.GetBytes(16);
                    using (CryptoStream cs = new CryptoStream(fsOut,
                        alg.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        int bufferLen = 4096;
                        Byte[] buffer = new Byte[bufferLen];
                        int bytesRead;
                        // The last pass writes the zero bytes of the final Read, which changes
                        // nothing; closing then appends padding, so a 4096-byte file grows to 4112
                        // bytes.
                        do
                        {
                            bytesRead = fsIn.Read(buffer, 0, bufferLen);
                            cs.Write(buffer, 0, bytesRead);
                        } while (bytesRead != 0);
                        cs.Close();
                    }
                }
                fsIn.Close();
            }
        }

        #endregion
        #region "------------------------------Decrypting"


        /// <summary>
        /// Padding is checked only when Close flushes the final block, so a wrong key or IV, or a
        /// length that is not a multiple of 16, normally surfaces there and returns null; an
        /// exception thrown by Write is not caught.
        /// </summary>
        public static Byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            using (MemoryStream ms = new MemoryStream())
            {

                using (Rijndael alg = Rijndael.Create())
                {
                    alg.Key = Key;
                    alg.IV = IV;
                    using (CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherData, 0, cipherData.Length);
                        try
                        {
                            cs.Flush();
                            cs.Close();
                            return ms.ToArray();

                        }
                        catch (System.Security.Cryptography.CryptographicException)
                        {
                            //An error occurred during decrption and the integrity check (checksum)
                            //confirmed the data was not in the correct form for decryption
                            return null;
                        }
                    }
                }
            }       
        }

        /// <summary>
        /// Null or empty cipherText is returned unchanged, and this check comes before the password
        /// check, so ("", "") gives "". Text that is not valid base64 is also returned as-is:
        /// "hello!" fails to decode and comes back unchanged. Valid base64 that does not decrypt
        /// yields null.
        /// </summary>
        public static String Decrypt(String cipherText , String Password)
        {
            if (string.IsNullOrEmpty(cipherText)) { return cipherText; }
            byte[] cipherBytes = null;
            if (string.IsNullOrEmpty(Password)) 
            {
                return null; 
            }

            try
            {
                cipherBytes = System.Convert.FromBase64String(cipherText);
            }
            catch (System.FormatException )
            {
                return cipherText;
            }

            PasswordDeriveBytes pdb =
                new PasswordDeriveBytes(Password, new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });

            byte[] decryptedData = Decrypt(cipherBytes,
                pdb.GetBytes(32), pdb.GetBytes(16));
            if (decryptedData != null)
            {
                // Decodes as UTF-16 to match Encoding.Unicode in Encrypt(string,string); any other
                // encoding would garble the text.
                return System.Text.Encoding.Unicode.GetString(decryptedData);
            }
            else return null;

        }

        /// <summary> Decrypts data in an array to an array using a password </summary>
        /// <param name="cipherData">Encrypted data to be Decrypted</param>
        /// <param name="Password">Password to Decrypt data</param>
        /// <returns>Byte array containing Decrypted data</returns>
        public static byte[] Decrypt(byte[] cipherData, String Password)
        {
            // Returns null for an empty password, and also when the Key/IV worker rejects the
            // data.
            if (string.IsNullOrEmpty(Password)) { return null; }
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
            new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Decrypt a file into another file using a password
        /// </summary>
        /// <param name="fileIn">Encrypted file</param>
        /// <param name="fileOut">Source File</param>
        /// <param name="Password"></param>
        public static void Decrypt(String fileIn, String fileOut, String Password)
        {

            // Nothing is caught: a wrong password or damaged file normally raises a
            // CryptographicException when the CryptoStream closes, after fileOut has been created,
            // so it may be left holding partial output.
            using (FileStream fsIn = new FileStream(fileIn,
                FileMode.Open, FileAccess.Read))
            {
                using (FileStream fsOut = new FileStream(fileOut,
                    FileMode.Create, FileAccess.Write))
                {

                    PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password,
                        new byte[] { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C });
                    Rijndael alg = Rijndael.Create();

                    alg.Key = pdb.GetBytes(32);
                    alg.IV = pdb.GetBytes(16);
                    using (CryptoStream cs = new CryptoStream(fsOut,
                        alg.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        int bufferLen = 4096;
                        Byte[] buffer = new Byte[bufferLen];
                        int bytesRead;
                        do
                        {
                            bytesRead = fsIn.Read(buffer, 0, bufferLen);
                            cs.Write(buffer, 0, bytesRead);
                        } while (bytesRead != 0);
                        cs.Close();
                    }
                }
                fsIn.Close();
            }
        }

        #endregion

        #region ----File Hashing code----
        /// <summary>
        /// Opens the file read-only and returns its SHA-512 digest as base64; 64 hash bytes always
        /// give an 88-character string. SecurityException and IOException yield null, and other
        /// exceptions reach the caller. It is an instance method because it writes mSha512.
        /// </summary>
        public String GetFileHashCode(FileInfo file)
        {
            /*
            * Wrap actual hash function in try because an exception will be thrown 
            * if no access to the file
            */
            mSha512 = new SHA512Managed();
            try
            {
                using (System.IO.BinaryReader binaryReader = new System.IO.BinaryReader(file.OpenRead()))
                {
                    byte[] hashVal = mSha512.ComputeHash(binaryReader.BaseStream);
                    binaryReader.Close();
                    return Convert.ToBase64String(hashVal);
                }
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
            catch (System.IO.IOException)
            {
                return null;
            }
        }
        #endregion
    }
}
