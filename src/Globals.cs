/*
 * Holds the program-wide enums and the static paths, file names, formats and licensing objects
 * that other classes read. Paths are built once, when StringsFile is first touched, from
 * Application.CompanyName and Application.ProductName, which come from the assembly's attributes.
 * SettingsHandler turns settingGroups and SettingNames members into key names with ToString.
 */
using System;
using System.Windows.Forms;
using Infralution.Licensing;
using ISS = Star.SettingsXpress;
using DevExpress.XtraEditors;

namespace LorsaRix
{
    public class Enumerators
    {
        public enum FileType
        {
            PDF,
            Excel,
            Text,
            XML,
            HTML
        }

        public enum BackupRegime
        {
            DayOfMonth,
            DayOfWeek,
            Infinite
        }
        public enum FormStates
        {
            Normal = 0,
            Minimized = 2,
            Maxamized = 3
        }
        /// <summary>
        /// Each member's name is written into the settings file as a key name, so renaming a member
        /// makes values saved under the old name unreachable.
        /// </summary>
        public enum SettingNames
        {
            LastBackupRegime,
            LastBackupFolder,
            LastSourceFolder,
            LastSavedListFolder,
            LastPassword,
            RememberPassword
        }

        /// <summary>
        /// Setup is the only group and forms the first segment of every settings path
        /// SettingsHandler builds.
        /// </summary>
        public enum settingGroups
        {
            Setup
        }


        /// <summary>
        /// Values 1 to 12 follow DateTime.Month numbering, so a month number can be cast straight
        /// to this enum; Utils.GetMonthName returns the same abbreviations.
        /// </summary>
        public enum MonthText
        {
            Jan = 1,
            Feb = 2,
            Mar = 3,
            Apr = 4,
            May = 5,
            Jun = 6,
            Jul = 7,
            Aug = 8,
            Sep = 9,
            Oct = 10,
            Nov = 11,
            Dec = 12
        }
    }

    public class StringsFile
    {
        public static bool isDesignMode = true;
        /// <summary>
        /// Only its length matters to Utils.FieldToNumberString, which left-pads with zeros to four
        /// characters when given this string.
        /// </summary>
        public static string numFormat = "0000";
        /// <summary>
        /// Two-digit day, abbreviated month name and four-digit year, separated by spaces.
        /// </summary>
        public static string DateFormat = "dd MMM yyyy";
        public static string userDictFile = "UserDictionary";

        public static string machineName = string.Empty;
        /// <summary>
        /// Ends with a separator so a file name can be appended directly.
        /// </summary>
        public static string settingsFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + Application.CompanyName + @"\" + Application.ProductName + @"\";
        public static string myDocumentsFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\";

        public static string mruFileName = "RibbonMRUFiles.ini";
        public static string settingsFileName = "Settings.xml";
        public static string BackupComboFileName = "mruBackupFolder.txt";
        public static string SourceComboFileName = "mruSourceFolder.txt";
        public static string FilterComboFileName = "Filters.txt";
        public static string Gid = "E090B70F-33E6-4DB7-98B7-A2167DD0A8DB";

        public static string DefaultBackupFolder = "D:\\Backup";

        public static string ProductHelpFile = "FB_Help.chm";

        /// <summary>
        /// Carries RSA public key values and signatures as base64 inside XML; being a const, its
        /// text is copied into each place that reads it, and it should be kept intact as one block.
        /// </summary>
        public const string LICENSE_PARAMETERS =
        @"<AuthenticatedLicenseParameters>
	  <EncryptedLicenseParameters>
	    <ProductName>Folder Backup 1.0</ProductName>
	    <RSAKeyValue>
	      <Modulus>oZO9kp3SKUFA6CEHFYvkpXtau9MrysvOOKZ1BDHit4BKOOX6ehK61o/Tj8q03+M9T9W9EbSXKGcPkVrTYT9ju378PxhzMG6GDgkdPHimuv/oa4W5PR+Axv+Ax7TJtcZ9h1BVV6iPpJf8CASXezmbprIIPpKt6euolaqDEU8EpF8=</Modulus>
	      <Exponent>AQAB</Exponent>
	    </RSAKeyValue>
	    <DesignSignature>k295a1FluyaVmdSYYzBRDsOU6E3jCopL7Ta3pSGZEteN0Tff6M5kZPrf/aSTsJMflY0yB2XjPUYa5DLas/1Co3vk9Ga+dl6cxI+Es4TcQcFpVKsAvpxUNywGTL+MnwqBb7KETIVV5h1P5LW6ckZgVqq342yi08/mX8FpxMJL7pg=</DesignSignature>
	    <RuntimeSignature>WBp88q4gzhFz1nBNtR7KFxtnB5RLLvzxsbkoIKqJWs2HU93VlJ36kPc6lXGgLuIbjhcsDWeRXrpTQgXLAMr/naR21YyKawJglCn7p6vykW5LfuJLnyyCz6/q0z4xGwGn3hIRNSA05MJo12POyBADYYdqveExVkQVZPNEkX6CMBY=</RuntimeSignature>
	    <KeyStrength>7</KeyStrength>
	  </EncryptedLicenseParameters>
	  <AuthenticationServerURL>http://licensing.example/AuthenticationService.asmx</AuthenticationServerURL>
	  <ServerRSAKeyValue>
	    <Modulus>0p8qWNiajCj6PuVd4ZIhYBke/km/xO/0SvhQSG1MydSJgZU2R/m0V2W+3Ea7bNRThIQAJ85XGKx+8Xrhhs1CBSxCBPnjq1s2fymL5HPH1M5QEvOoshjys/Yn2oH6rjiF5pXPckO5ZHzpxLyvppiD6TQons7OwQlZ9NqjGz5SGKs=</Modulus>
	    <Exponent>AQAB</Exponent>
	  </ServerRSAKeyValue>
	</AuthenticatedLicenseParameters>";
        public static AuthenticatedLicense _license;
        /// <summary>
        /// The license lives under the all-users application data folder, whereas settingsFolder is
        /// per user.
        /// </summary>
        public static string _licenseFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + Application.CompanyName + "\\" + Application.ProductName + @"\License";
        public static string _licenseFile = _licenseFolder + @"\" + Application.ProductName + @".lic";

        /// <summary>
        /// One provider instance, created when StringsFile is initialised and shared by every
        /// caller.
        /// </summary>
        public static AuthenticatedLicenseProvider Provider = new AuthenticatedLicenseProvider();
        public static string EvaluationCode = "7b323756-bcb0-4aa9-a0d7-63d861464cdd";
    }
}
