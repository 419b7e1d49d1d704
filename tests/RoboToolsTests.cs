/*
 * Checks static helpers against fixed examples: config paths built under the common and per-user
 * application data folders, sample and tick arithmetic at 48000 per second, a permission check on
 * a missing folder, integer-only parsing, volume text, invalid file name characters and Swap.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using RoboTools;
using Xunit;

namespace Tests
{
    public class RoboToolsTests
    {
        [Fact]
        public void ConfigFileHelperPathsUnderCommonAndUserFolders()
        {
            string common = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Example Instruments");
            string user = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Example Instruments", "Prod");
            var helper = new ConfigFileHelper("app.ini", "Prod");

            // The instance and static forms must give the same path: the common folder, then the
            // product name, then the file name.
            Assert.Equal(Path.Combine(common, "Prod", "a.ini"), helper.GetIniFileName("a.ini"));
            Assert.Equal(Path.Combine(common, "Prod", "a.ini"), ConfigFileHelper.GetIniFileName("a.ini", "Prod"));
            Assert.Equal(common, ConfigFileHelper.GetCommonAppPath());
            Assert.Equal(Path.Combine(common, "Prod"), ConfigFileHelper.GetConfigDataPath("Prod"));
            Assert.Equal(Path.Combine(user, "u.ini"), helper.GetUserIniFileName("u.ini"));
            Assert.Equal(Path.Combine(user, "app.ini"), helper.GetUserAppSettingsIniFileName());
        }

        [Fact]
        public void ConvSamplesAndTicks()
        {
            // 2500 times 48000 divided by 1000000 is 120, and the reverse conversion gives 2500
            // back.
            Assert.Equal(120, Conv.TimeToSamples(2500, 48000));
            Assert.Equal(2500, Conv.SamplesToTime(120, 48000));
            // 1000000 divided by 48000 is about 20.8, and the expected 20 shows the fraction is
            // dropped.
            Assert.Equal(20, Conv.GetTick(48000));
        }

        [Fact]
        public void NoPermissionsForAMissingDirectory()
        {
            // A fresh GUID name under the temp folder does not exist, so the check must return
            // false rather than throw.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Assert.False(GeneralTools.AccessPermissionsForDirectoryPathGranted(missing, FileSystemRights.Read));
        }

        [Fact]
        public void IsNumericTakesIntsOnly()
        {
            Assert.True(GeneralTools.IsNumeric("-42"));
            Assert.False(GeneralTools.IsNumeric("4.2"));
            // 3000000000 is above Int32.MaxValue (2147483647), so a whole number still fails when
            // it does not fit an int.
            Assert.False(GeneralTools.IsNumeric("3000000000"));
        }

        [Fact]
        public void ConvertVolumeTruncatesToNanolitres()
        {
            // 2500 gives 2 nl, not 3, so the fraction is cut off rather than rounded.
            Assert.Equal("2 nl", GeneralTools.ConvertVolume(2500));
        }

        [Fact]
        public void InvalidFileCharsAreFoundAndReplaced()
        {
            Assert.True(GeneralTools.ContainsInvalidFileChars("a/b"));
            Assert.False(GeneralTools.ContainsInvalidFileChars("ab"));
            Assert.Equal("a_b", GeneralTools.ReplaceInvalidFileChars("a/b", '_'));
        }

        [Fact]
        public void SwapExchangesValues()
        {
            string a = "a", b = "b";
            GeneralTools.Swap(ref a, ref b);
            Assert.Equal("ba", a + b);
        }
    }
}
