/*
 * Opens the program's GalmeRex.exe.config copied beside the test binaries and reads the user
 * settings section of GalmeRex.Helpers. It asserts that each of the five cloud URL settings points
 * at host 127.0.0.1.
 */
using System;
using System.Configuration;
using System.IO;
using Xunit;

namespace GalmeRex.Tests
{
    public class AppConfigTests
    {
        [Fact]
        public void ProgramReadsEachCloudUrlFromAppConfig()
        {
            ExeConfigurationFileMap vMap = new ExeConfigurationFileMap { ExeConfigFilename = Path.Combine(AppContext.BaseDirectory, "GalmeRex.exe.config") };
            Configuration vConfig = ConfigurationManager.OpenMappedExeConfiguration(vMap, ConfigurationUserLevel.None);
            ClientSettingsSection vSection = (ClientSettingsSection)vConfig.GetSection("userSettings/GalmeRex.Helpers.Properties.Settings");

            foreach (string vName in new[] { "RegisterURL", "ValidateRegistrationURL", "SubmitUsageURL", "GetUsageURL", "MessagesURL" })
            {
                // A name missing from the section makes Get return null and fails with a
                // NullReferenceException rather than an assertion. Trim drops whitespace around
                // the stored value, and a relative or malformed value makes the Uri constructor
                // throw.
                Assert.Equal("127.0.0.1", new Uri(vSection.Settings.Get(vName).Value.ValueXml.InnerText.Trim()).Host);
            }
        }
    }
}
