/*
 * Demonstrates the library from the command line. It encrypts the text argument with the password
 * and prints the cipher and its decryption. It then writes file.enc, decrypts that into file.dec,
 * and prints hashes of the original and file.dec so the two can be compared. Last, it saves the
 * file's folder and a true flag through SettingsHandler, reads both back from the Setup group, and
 * prints them with the settings folder.
 */
using System;
using System.IO;
using LorsaRix;
using LorsaRix.Settings;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("Usage: Example.exe <password> <text> <file>");
                return;
            }
            // GetFullPath lets GetDirectoryName below return a real folder even when the argument
            // is a bare file name.
            string password = args[0], text = args[1], file = Path.GetFullPath(args[2]);

            string cipher = Cryption.Encrypt(text, password);
            Console.WriteLine("Encrypted: " + cipher);
            Console.WriteLine("Decrypted: " + Cryption.Decrypt(cipher, password));

            Cryption.Encrypt(file, file + ".enc", password);
            Cryption.Decrypt(file + ".enc", file + ".dec", password);
            Cryption cryption = new Cryption();
            Console.WriteLine("Hash of file:     " + cryption.GetFileHashCode(new FileInfo(file)));
            Console.WriteLine("Hash of file.dec: " + cryption.GetFileHashCode(new FileInfo(file + ".dec")));

            SettingsHandler settings = new SettingsHandler();
            settings.SaveStringSetting(Enumerators.SettingNames.LastSourceFolder, Path.GetDirectoryName(file));
            settings.SaveBoolSetting(Enumerators.SettingNames.RememberPassword, true);
            Console.WriteLine("LastSourceFolder: " + settings.GetStringSetting(Enumerators.settingGroups.Setup, Enumerators.SettingNames.LastSourceFolder));
            Console.WriteLine("RememberPassword: " + settings.GetBoolSetting(Enumerators.settingGroups.Setup, Enumerators.SettingNames.RememberPassword));
            Console.WriteLine("Settings folder:  " + StringsFile.settingsFolder);
        }
    }
}
