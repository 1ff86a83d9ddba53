using System;
using System.IO;
using LicenseServer;
using VeltaLia;
using VeltaLia.com.oblalio.activation;
using Xunit;

namespace OblaLio.Tests.Licensing
{
    public class LicenseAdminTests
    {
        [Fact]
        public void TheLicenceServerRefusesAndLicenseAdminLogsFailed()
        {
            // Mono reads HOME once at start; the application-data folder follows XDG_CONFIG_HOME at each call.
            var appData = ProgramRunner.NewFolder();
            var oldAppData = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            using (var server = new RefusingServer(0))
            {
                try
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", appData);
                    Environment.SetEnvironmentVariable(Activation.UrlSetting, server.Url);

                    ProgramRunner.RunMain("LicenseAdmin");

                    Assert.Equal(1, server.Refusals);
                    var log = File.ReadAllText(Path.Combine(appData, "SCTemp", "la.out"));
                    Assert.StartsWith("Failed! at ", log);
                }
                finally
                {
                    Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldAppData);
                    Environment.SetEnvironmentVariable(Activation.UrlSetting, null);
                }
            }
        }

        [Fact]
        public void ARefusalAndAMissingServerAreTold()
        {
            var licence = new ResourceLoad();
            try
            {
                Environment.SetEnvironmentVariable(Activation.UrlSetting, null);
                Assert.False(licence.CheckLic(false, false, false, false));
                Assert.Equal(ResourceLoad.ErrorCodes.NoConnection, licence.ErrorCode);

                using (var server = new RefusingServer(0))
                {
                    Environment.SetEnvironmentVariable(Activation.UrlSetting, server.Url);
                    Assert.False(licence.CheckFeature("Keyshot"));
                    Assert.Equal(ResourceLoad.ErrorCodes.CheckFailed, licence.ErrorCode);
                    Assert.Equal(string.Empty, licence.LicenseID());
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable(Activation.UrlSetting, null);
            }
        }
    }
}
