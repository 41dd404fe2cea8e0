/*
 * Saves ApplicationSettings to its file under the common application data folder and reads the
 * values back, including from a fresh application domain. It also checks that an unwritable
 * settings file raises CreateOrSaveFailed only once. The obsolete Configuration("Store") must give
 * the same server, user, password and database as the connection string in
 * VALRAVIA_SQL_CONNECTION. The tests delete whatever they create at the settings path.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using RMSDB.Payments.Configuration;
using Xunit;

namespace ValraVia.Tests
{
    /// <summary>
    /// The RMSDB settings file (at its fixed place under the common application data folder) and the
    /// store database's connection details.
    /// </summary>
    public class RmsdbSettingsTests
    {
        /// <summary>
        /// The settings file always lives at this path, so the tests remove it afterwards.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
            "BelraLio", "ValraVia", "Configuration", "NWT.xml");

        private static void ReadSavedSetting()
        {
            // This runs inside the second domain. The value is passed back through domain data
            // because the delegate cannot return it across domains.
            AppDomain.CurrentDomain.SetData("Password", new ApplicationSettings()["RmsdbTests", "Password"].GetRealValue());
        }

        [Fact]
        public void AddedSettingsAreReadBackListedRemovedAndSaved()
        {
            var settings = new ApplicationSettings();
            settings.Add("RmsdbTests", "StoreName", new Setting("Main Street"));
            // As the read-back shows, these flags come back as not writable, not visible and
            // masked, while GetRealValue still gives the plain value.
            settings.Add("RmsdbTests", "Password", new Setting("secret", false, false, true));
            settings.Add("RmsdbTests", "Gone", new Setting("x"));
            settings.Remove("RmsdbTests", "Gone");
            try
            {
                settings.Save();

                Setting password = settings["RmsdbTests", "Password"];
                Assert.Equal(new object[] { "secret", false, false, true }, new object[] { password.GetRealValue(), password.IsWritable, password.Visible, password.Masked });
                Assert.Equal("Main Street", settings["RmsdbTests", "StoreName"].Value);
                Assert.Null(settings["RmsdbTests", "Gone"]);
                Assert.Contains("RmsdbTests", settings.GetApplicationNames());
                // Names keep the order they were added in, and the removed "Gone" is not listed.
                Assert.Equal(new[] { "StoreName", "Password" }, settings.GetSettingNames("RmsdbTests"));
                Assert.Empty(settings.GetSettingNames("NoSuchApplication"));
                // A new application domain loads the saved file afresh.
                AppDomain domain = AppDomain.CreateDomain("RmsdbTests", null, AppDomain.CurrentDomain.SetupInformation);
                domain.DoCallBack(ReadSavedSetting);
                Assert.Equal("secret", domain.GetData("Password"));
                AppDomain.Unload(domain);
            }
            finally
            {
                File.Delete(SettingsFile);
            }
        }

        [Fact]
        public void SaveThatCannotWriteRaisesCreateOrSaveFailedOnce()
        {
            int failures = 0;
            EventHandler failed = (sender, e) => failures++;
            // A directory at the file's path makes saving the file impossible.
            Directory.CreateDirectory(SettingsFile);
            ApplicationSettings.CreateOrSaveFailed += failed;
            try
            {
                // Two failing saves raise the event only once.
                new ApplicationSettings().Save();
                new ApplicationSettings().Save();
            }
            finally
            {
                // The event is static, so the handler is removed to keep it from seeing later
                // tests.
                ApplicationSettings.CreateOrSaveFailed -= failed;
                Directory.Delete(SettingsFile);
            }
            Assert.Equal(1, failures);
        }

        [Fact]
        public void StoreConfigurationGivesTheStoreDatabasesConnectionDetails()
        {
            var expected = new SqlConnectionStringBuilder(Environment.GetEnvironmentVariable("VALRAVIA_SQL_CONNECTION"));
#pragma warning disable 618
            // The constructor is marked obsolete, so warning 618 is silenced around this one call.
            var store = new RMSDB.Payments.Configuration.Configuration("Store");
#pragma warning restore 618

            Assert.Equal(new[] { expected.DataSource, expected.UserID, expected.Password, expected.InitialCatalog },
                new[] { store.Server, store.User, store.Password, store.Database });
        }
    }
}
