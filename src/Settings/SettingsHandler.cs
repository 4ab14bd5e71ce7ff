/*
 * Reads and writes typed values in a settings file through the ISS library. The constructor calls
 * SettingsFile.Create on the settings path, and every other member works on that static
 * SettingsFile. String, int and bool values live in a subkey per setting, reached on save by
 * CreateSubKey(group).CreateSubKey(name) and on read by the "group/name" path from CombineSetting,
 * with the value stored under the setting name again. Point, size and colour values sit one level
 * higher, directly on the group key. Every save ends with SettingsFile.Update.
 */
using System;
using System.Drawing;
using ISS = Star.SettingsXpress;

namespace LorsaRix.Settings
{
    public class SettingsHandler
    {

        public SettingsHandler()
        {
            ISS.SettingsFile.Create(StringsFile.settingsFolder + "\\" + StringsFile.settingsFileName);
        }

        /// <summary>
        /// Builds the path used by SaveSetting and the Get methods, e.g. (Setup, LastBackupFolder)
        /// gives "Setup/LastBackupFolder".
        /// </summary>
        internal static string CombineSetting(Enumerators.settingGroups node,
            Enumerators.SettingNames name)
        {
            if (string.IsNullOrEmpty(node.ToString()) || string.IsNullOrEmpty(name.ToString()))
            {
                return string.Empty;
            }
            
            return string.Format("{0}/{1}",
                                 node.ToString(),
                                 name.ToString());
                
        }


        /// <summary>
        /// Picks a converter by the runtime type name of settingValue, so settingValue must not be
        /// null. An int reports "Int32" and is stored via Utils.ObjectToInt; a type with no case,
        /// such as long ("Int64"), falls to default and is stored as its ToString text. Only the
        /// String case swallows exceptions.
        /// </summary>
        internal void SaveSetting<TypeOfValue>(Enumerators.settingGroups node,
            Enumerators.SettingNames name, TypeOfValue settingValue)
        {
            ISS.SettingsKey settingKey = ISS.SettingsFile.Settings[CombineSetting(node, name)];
            switch (settingValue.GetType().UnderlyingSystemType.Name)
            {
                case "String":
                    try { settingKey.StoreSetting(name.ToString(), Utils.ObjectToString(settingValue)); }
                    catch(Exception) { }
                    break;
                case "Boolean":
                    settingKey.StoreSetting(name.ToString(), Utils.ObjectToBool(settingValue));
                    break;
                case "Int":
                case "Int16":
                case "Int32":
                    settingKey.StoreSetting(name.ToString(), Utils.ObjectToInt(settingValue));
                    break;
                case "DateTime":
                    settingKey.StoreSetting(name.ToString(), Utils.ObjectToDateTime_Min(settingValue));
                    break;
                default:
                    settingKey.StoreSetting(name.ToString(), Utils.ObjectToString(settingValue));
                    break;
            }

            ISS.SettingsFile.Update();
        }

        /// <summary>
        /// Stores the DateTime as it is, without the Utils.ObjectToDateTime_Min step SaveSetting
        /// applies.
        /// </summary>
        internal void SaveDateTimeSetting(Enumerators.settingGroups node,
            Enumerators.SettingNames name, DateTime settingValue)
        {
            ISS.SettingsKey key = ISS.SettingsFile.Settings[CombineSetting(node, name)];
            key.StoreSetting(name.ToString(), settingValue);
           
            ISS.SettingsFile.Update();
            
        }

        /// <summary>
        /// Null or empty values are skipped, so the previously stored value stays; saving "" cannot
        /// clear a string setting.
        /// </summary>
        public void SaveStringSetting(Enumerators.settingGroups settingGroups,
            Enumerators.SettingNames SettingNames, string settingValue)
        {
            if (!String.IsNullOrEmpty(settingValue))
            {
                string sg = settingGroups.ToString();
                string sn = SettingNames.ToString();
                ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
                sKey.StoreSetting(sn, settingValue);
                ISS.SettingsFile.Update();
            }
        }

        /// <summary>
        /// Same as the overload above, with the group fixed to Setup.
        /// </summary>
        public void SaveStringSetting(Enumerators.SettingNames settingNames, string settingValue)
        {
            if (!String.IsNullOrEmpty(settingValue))
            {
                string sg = Enumerators.settingGroups.Setup.ToString();
                string sn = settingNames.ToString();
                ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
                sKey.StoreSetting(sn, settingValue);
                ISS.SettingsFile.Update();
            }
        }

        /// <summary>
        /// Unlike SaveStringSetting, the int and bool saves always write, including -1 or false.
        /// </summary>
        public void SaveIntSetting(Enumerators.SettingNames settingNames, int settingValue)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sn = settingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
            sKey.StoreSetting(sn, settingValue);

            ISS.SettingsFile.Update();

        }

        public void SaveIntSetting(Enumerators.settingGroups settingGroups,
            Enumerators.SettingNames settingNames, int settingValue)
        {
            string sg = settingGroups.ToString();
            string sn = settingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
         
            sKey.StoreSetting(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        public void SaveBoolSetting(Enumerators.settingGroups settingGroups,
            Enumerators.SettingNames SettingNames, bool settingValue)
        {
            string sg = settingGroups.ToString();
            string sn = SettingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
            sKey.StoreSetting(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        public void SaveBoolSetting(Enumerators.SettingNames settingNames, bool settingValue)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sn = settingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg).CreateSubKey(sn);
            sKey.StoreSetting(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        /// <summary>
        /// Stored on the Setup key itself under the setting's name, one level shallower than
        /// strings, where GetPointSetting reads; SaveSizeSetting and SaveColorSetting use the same
        /// layout.
        /// </summary>
        public void SavePointSetting(Enumerators.SettingNames SettingNames, Point settingValue)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sn = SettingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg);
            sKey.StorePoint(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        public void SaveSizeSetting(Enumerators.SettingNames SettingNames, Size settingValue)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sn = SettingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg);
            sKey.StoreSize(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        public void SaveColorSetting(Enumerators.SettingNames SettingNames, Color settingValue)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sn = SettingNames.ToString();
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings.CreateSubKey(sg);
            sKey.StoreColor(sn, settingValue);
            ISS.SettingsFile.Update();
        }

        /// <summary>
        /// Looks up the "group/name" key and hands settingDefault to GetSetting as the fallback.
        /// </summary>
        public string GetStringSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName, string settingDefault)
        {
            ISS.SettingsKey key = ISS.SettingsFile.Settings[CombineSetting(node, settingName)];
            return key.GetSetting(settingName.ToString(), settingDefault);
        }

        public string GetStringSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName)
        {
            return GetStringSetting(node, settingName, string.Empty);
        }

        public int GetIntSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName, int settingDefault)
        {

            ISS.SettingsKey key = ISS.SettingsFile.Settings[CombineSetting(node, settingName)];
            return key.GetSetting(settingName.ToString(), settingDefault);
        }

        /// <summary>
        /// Falls back to -1, the same value Utils.ObjectToInt uses for failed conversions.
        /// </summary>
        public int GetIntSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName)
        {
            return GetIntSetting(node, settingName, -1);
        }

        public bool GetBoolSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName, bool settingDefault)
        {
           ISS.SettingsKey key = ISS.SettingsFile.Settings[CombineSetting(node, settingName)];
           return key.GetSetting(settingName.ToString(), settingDefault);
        }

        public bool GetBoolSetting(Enumerators.settingGroups node, Enumerators.SettingNames settingName)
        {
            return GetBoolSetting(node, settingName, false);
        }

       

        /// <summary>
        /// Reads from the Setup key directly, where SaveSizeSetting writes; the fallback is an
        /// empty Size, 0 by 0.
        /// </summary>
        public Size GetSizeSetting(Enumerators.SettingNames settingNames)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sN = settingNames.ToString();
            Size defVal = new Size();
            
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings[sg];
            return sKey.GetSize(sN, defVal);
        }

        public Point GetPointSetting(Enumerators.SettingNames settingNames)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sN = settingNames.ToString();
            Point defVal = new Point();
           
            ISS.SettingsKey sKey = ISS.SettingsFile.Settings[sg];
            return sKey.GetPoint(sN, defVal);
        }

        /// <summary>
        /// Falls back to Color.Black, whereas the point and size getters fall back to zero values.
        /// </summary>
        public Color GetColorSetting(Enumerators.SettingNames settingNames)
        {
            string sg = Enumerators.settingGroups.Setup.ToString();
            string sN = settingNames.ToString();
            Color defVal = Color.Black;

            ISS.SettingsKey sKey = ISS.SettingsFile.Settings[sg];
            return sKey.GetColor(sN, defVal);


        }


    }
}
