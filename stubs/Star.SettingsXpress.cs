// Stand-in for Star.SettingsXpress: a tree of settings keys kept in one plain XML file.
// Only the members that src/Settings/SettingsHandler.cs calls; values are invariant-culture text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Star.SettingsXpress
{
    public static class SettingsFile
    {
        private static string filePath;

        public static SettingsKey Settings { get; private set; }

        public static void Create(string path)
        {
            filePath = path;
            Settings = new SettingsKey();
            if (File.Exists(path))
            {
                Settings.Load(XElement.Load(path));
            }
            else
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                Update();
            }
        }

        public static void Update()
        {
            Settings.ToXml(new XElement("Settings")).Save(filePath);
        }
    }

    public class SettingsKey
    {
        private readonly Dictionary<string, SettingsKey> subKeys = new Dictionary<string, SettingsKey>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SettingsKey this[string path]
        {
            get
            {
                SettingsKey key = this;
                foreach (string name in path.Split('/'))
                {
                    key = key.CreateSubKey(name);
                }
                return key;
            }
        }

        public SettingsKey CreateSubKey(string name)
        {
            SettingsKey key;
            if (!subKeys.TryGetValue(name, out key))
            {
                key = new SettingsKey();
                subKeys[name] = key;
            }
            return key;
        }

        public void StoreSetting(string name, string value) { values[name] = value; }
        public void StoreSetting(string name, bool value) { values[name] = value.ToString(); }
        public void StoreSetting(string name, int value) { values[name] = value.ToString(CultureInfo.InvariantCulture); }
        public void StoreSetting(string name, DateTime value) { values[name] = value.ToString("o", CultureInfo.InvariantCulture); }
        public void StorePoint(string name, Point value) { StorePair(name, value.X, value.Y); }
        public void StoreSize(string name, Size value) { StorePair(name, value.Width, value.Height); }
        public void StoreColor(string name, Color value) { StoreSetting(name, value.ToArgb()); }

        public string GetSetting(string name, string defaultValue)
        {
            string value;
            return values.TryGetValue(name, out value) ? value : defaultValue;
        }

        public int GetSetting(string name, int defaultValue)
        {
            int value;
            return TryParseInt(GetSetting(name, null), out value) ? value : defaultValue;
        }

        public bool GetSetting(string name, bool defaultValue)
        {
            bool value;
            return bool.TryParse(GetSetting(name, null), out value) ? value : defaultValue;
        }

        public Point GetPoint(string name, Point defaultValue)
        {
            int[] pair = GetPair(name);
            return pair == null ? defaultValue : new Point(pair[0], pair[1]);
        }

        public Size GetSize(string name, Size defaultValue)
        {
            int[] pair = GetPair(name);
            return pair == null ? defaultValue : new Size(pair[0], pair[1]);
        }

        public Color GetColor(string name, Color defaultValue)
        {
            int argb;
            return TryParseInt(GetSetting(name, null), out argb) ? Color.FromArgb(argb) : defaultValue;
        }

        private void StorePair(string name, int first, int second)
        {
            values[name] = first.ToString(CultureInfo.InvariantCulture) + "," + second.ToString(CultureInfo.InvariantCulture);
        }

        private int[] GetPair(string name)
        {
            string[] parts = (GetSetting(name, null) ?? string.Empty).Split(',');
            int first, second;
            if (parts.Length == 2
                && TryParseInt(parts[0], out first)
                && TryParseInt(parts[1], out second))
            {
                return new[] { first, second };
            }
            return null;
        }

        private static bool TryParseInt(string text, out int value)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        internal XElement ToXml(XElement element)
        {
            element.Add(values.Select(v => new XElement("Value", new XAttribute("Name", v.Key), v.Value)),
                subKeys.Select(k => k.Value.ToXml(new XElement("Key", new XAttribute("Name", k.Key)))));
            return element;
        }

        internal void Load(XElement element)
        {
            foreach (XElement value in element.Elements("Value"))
            {
                values[(string)value.Attribute("Name")] = value.Value;
            }
            foreach (XElement key in element.Elements("Key"))
            {
                CreateSubKey((string)key.Attribute("Name")).Load(key);
            }
        }
    }
}
