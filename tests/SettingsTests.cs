/*
 * Tests the settings store through Settings.Default and its per-user config file: one test deletes
 * the file to see the built-in defaults, and the other saves values, reloads them from disk, then
 * resets.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using IENCViewer.Properties;
using Xunit;

namespace IENCViewer.Tests
{
    // Both jobs share one user.config, so they stay in one class and never run side by side.
    public class SettingsTests
    {
        /// <summary>
        /// This is the path of the user.config that Save writes for the roaming-and-local user
        /// level.
        /// </summary>
        private static readonly string UserConfig =
            ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;

        /// <summary>
        /// Lists each RadPane's SerializationTag in document order; a pane without one gives null.
        /// </summary>
        private static string[] PaneTags(string layout) =>
            XDocument.Parse(layout).Descendants("RadPane").Select(p => (string)p.Attribute("SerializationTag")).ToArray();

        [Fact]
        public void NewUserGetsTheDefaults()
        {
            if (File.Exists(UserConfig)) File.Delete(UserConfig);
            var settings = Settings.Default;
            // Reload drops values already cached in the shared instance, so with the file deleted
            // only defaults remain.
            settings.Reload();

            Assert.Equal("runtimestandard,101,YOUR_LICENSE_ID,none,", settings.PrefixLicence);
            Assert.All(new[] { settings.LicenceKey, settings.Bounds, settings.UserLayout, settings.AvalonLayout }, Assert.Empty);
            Assert.Equal(new[] { "MapWindow" }, PaneTags(settings.DefaultLayout));
            Assert.Equal(new[] { "MapWindow", "AisWindow", "TrackManagerWindow", "NMEAWindow", "NmeaSourceManagerWindow", "NotificationWindow", "FindCoordinatesWindow" },
                PaneTags(settings.IENCDefaultLayout));
        }

        [Fact]
        public void SavedValuesComeBackFromUserConfig()
        {
            var settings = Settings.Default;
            settings.Bounds = "10,20,800,600";
            settings.UserLayout = "<RadDocking />";
            settings.Save();
            // Clearing Bounds in memory before Reload proves the value comes back from the saved
            // file, not the cache.
            settings.Bounds = "";
            settings.Reload();

            Assert.Equal("10,20,800,600", settings.Bounds);
            Assert.Equal("<RadDocking />", settings.UserLayout);
            Assert.Contains("10,20,800,600", File.ReadAllText(UserConfig));

            // Reset brings back the defaults: an empty Bounds and the unchanged licence prefix.
            settings.Reset();
            Assert.Equal("", settings.Bounds);
            Assert.Equal("runtimestandard,101,YOUR_LICENSE_ID,none,", settings.PrefixLicence);
        }
    }
}
