using System.Reflection;
using OblaLio.Core;
using OblaLio.Tests.AddIns;
using OblaLio.UserInterface;
using Xunit;
using TcConfiguration = MELMEDEX.CAD.Teamcenter.Configuration.Configuration;
using TcConfigurations = MELMEDEX.CAD.Teamcenter.Configuration.Configurations;
using TcServer = MELMEDEX.CAD.Teamcenter.Configuration.Server;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// The path the main window saves each modified document under when the
    /// user's session ends (MainForm.GetSaveFileName, private, reached by name), and the server list the Teamcenter
    /// login is given when a configuration has no servers.
    /// </summary>
    [Collection("Session")]
    public class SessionEndSaveAndTeamcenterServersTests
    {
        [Fact]
        public void TwoDocumentsSavedAsTheSessionEndsGetTwoPaths()
        {
            AddInLoaderTests.StartAsTheProgramDoes();
            MethodInfo getSaveFileName = typeof(Bootstrapper).Assembly.GetType("OblaLio.MainForm", true)
                .GetMethod("GetSaveFileName", BindingFlags.Static | BindingFlags.NonPublic);
            Session session = Session.Current;
            session.ProcessingEndSession = true;
            try
            {
                var first = (string)getSaveFileName.Invoke(null, new object[] { "First" });
                var second = (string)getSaveFileName.Invoke(null, new object[] { "Second" });

                Assert.NotEqual(first, second);
            }
            finally
            {
                session.ProcessingEndSession = false;
            }
        }

        [Fact]
        public void AConfigurationWithNoServersLeavesTheOthersServersListed()
        {
            // As Read keeps a configuration for which no server could be read.
            var configurations = new TcConfigurations();
            configurations.Add(new TcConfiguration("Empty", "c1"));
            var local = new TcConfiguration("Local", "c2");
            var server = new TcServer("tc", "http://tchost:7001/tc", "http://tchost:7001/tc");
            local.Add(server);
            configurations.Add(local);

            Assert.Equal(new[] { server }, configurations.Servers);
        }
    }
}
