/*
 * Tests that SettingsHandler persists settings. It points StringsFile.settingsFolder at a fresh
 * temporary folder, checks the defaults on an empty store, then saves values of each kind and
 * reads them back through a new handler, in two rounds. The second round uses the Save*Setting
 * overloads with and without a group, and the last assertion reads the settings file itself.
 */
using System;
using System.Drawing;
using System.IO;
using LorsaRix;
using LorsaRix.Settings;
using Xunit;
using Group = LorsaRix.Enumerators.settingGroups;
using Name = LorsaRix.Enumerators.SettingNames;

namespace LorsaRix.Tests
{
    public class SettingsHandlerTests
    {
        [Fact]
        public void SavedSettingsAreReadBackByANewHandler()
        {
            // This is set before any handler is built, so every handler here works in the new
            // folder. The trailing slash matters because the file path at the end is built by
            // plain concatenation.
            StringsFile.settingsFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
            DateTime day = new DateTime(2026, 12, 13, 8, 30, 0);
            SettingsHandler settings = new SettingsHandler();

            // With nothing saved, the expected results are an empty string, -1 for an int, the
            // fallback when one is passed, and black for a colour.
            Assert.Equal("", settings.GetStringSetting(Group.Setup, Name.LastPassword));
            Assert.Equal("none", settings.GetStringSetting(Group.Setup, Name.LastPassword, "none"));
            Assert.Equal(-1, settings.GetIntSetting(Group.Setup, Name.LastBackupRegime));
            Assert.True(settings.GetBoolSetting(Group.Setup, Name.RememberPassword, true));
            Assert.Equal(Color.Black, settings.GetColorSetting(Name.LastPassword));

            settings.SaveSetting(Group.Setup, Name.LastSourceFolder, "/source");
            settings.SaveSetting(Group.Setup, Name.LastBackupRegime, 2);
            settings.SaveSetting(Group.Setup, Name.RememberPassword, true);
            settings.SaveSetting(Group.Setup, Name.LastSavedListFolder, day);
            settings.SavePointSetting(Name.LastSourceFolder, new Point(10, 20));
            settings.SaveSizeSetting(Name.LastBackupFolder, new Size(300, 200));
            settings.SaveColorSetting(Name.LastSavedListFolder, Color.FromArgb(255, 1, 2, 3));

            // Reading through a new handler checks that the saved values are still there for the
            // next handler.
            settings = new SettingsHandler();
            Assert.Equal("/source", settings.GetStringSetting(Group.Setup, Name.LastSourceFolder));
            Assert.Equal(2, settings.GetIntSetting(Group.Setup, Name.LastBackupRegime));
            Assert.True(settings.GetBoolSetting(Group.Setup, Name.RememberPassword));
            // The DateTime is compared after parsing the stored string, so only its text form is
            // checked, not a typed read.
            Assert.Equal(day, DateTime.Parse(settings.GetStringSetting(Group.Setup, Name.LastSavedListFolder)));
            Assert.Equal(new Point(10, 20), settings.GetPointSetting(Name.LastSourceFolder));
            Assert.Equal(new Size(300, 200), settings.GetSizeSetting(Name.LastBackupFolder));
            Assert.Equal(Color.FromArgb(255, 1, 2, 3), settings.GetColorSetting(Name.LastSavedListFolder));

            settings.SaveStringSetting(Group.Setup, Name.LastBackupFolder, "/backup");
            // Overloads without a group are read back below from Group.Setup, so the test expects
            // them to be stored there.
            settings.SaveStringSetting(Name.LastSourceFolder, "/other");
            settings.SaveIntSetting(Name.LastBackupRegime, 1);
            settings.SaveIntSetting(Group.Setup, Name.LastSavedListFolder, 7);
            settings.SaveBoolSetting(Group.Setup, Name.RememberPassword, false);
            settings.SaveBoolSetting(Name.LastPassword, true);

            settings = new SettingsHandler();
            Assert.Equal("/backup", settings.GetStringSetting(Group.Setup, Name.LastBackupFolder));
            Assert.Equal("/other", settings.GetStringSetting(Group.Setup, Name.LastSourceFolder));
            Assert.Equal(1, settings.GetIntSetting(Group.Setup, Name.LastBackupRegime));
            Assert.Equal(7, settings.GetIntSetting(Group.Setup, Name.LastSavedListFolder));
            Assert.False(settings.GetBoolSetting(Group.Setup, Name.RememberPassword, true));
            Assert.True(settings.GetBoolSetting(Group.Setup, Name.LastPassword));
            Assert.Contains("/backup", File.ReadAllText(StringsFile.settingsFolder + StringsFile.settingsFileName));
        }
    }
}
