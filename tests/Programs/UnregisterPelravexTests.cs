using System;
using System.IO;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class UnregisterPelravexTests
    {
        [Fact]
        public void RenamesTheConfigurationToOldReplacingAnOlderOneAndRunsTheUnconfigTool()
        {
            var root = ProgramRunner.NewFolder();
            var config = Path.Combine(root, "Addins", "Configuration");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "OblaLio.xml"), "new");
            File.WriteAllText(Path.Combine(config, "OblaLio.xml.old"), "older");
            var ran = ProgramRunner.MakeMarkerProgram(root, @"commonfiles\configs\winx64\unconfig\AnsUnconfigOblaLio.exe");
            Environment.SetEnvironmentVariable("OBLALIO_TEST_PELRAVEX", root);

            ProgramRunner.RunMain("UnregisterPELRAVEX", "OBLALIO_TEST_PELRAVEX");

            Assert.False(File.Exists(Path.Combine(config, "OblaLio.xml")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(config, "OblaLio.xml.old")));
            Assert.True(File.Exists(ran));
        }

        [Fact]
        public void WithoutConfigurationOrArgumentOrVariableNothingHappens()
        {
            var root = ProgramRunner.NewFolder();
            var ran = ProgramRunner.MakeMarkerProgram(root, @"commonfiles\configs\winx64\unconfig\AnsUnconfigOblaLio.exe");
            Environment.SetEnvironmentVariable("OBLALIO_TEST_PELRAVEX_NOCONFIG", root);
            ProgramRunner.RunMain("UnregisterPELRAVEX", "OBLALIO_TEST_PELRAVEX_NOCONFIG");
            Assert.False(File.Exists(ran));

            var config = Path.Combine(root, "Addins", "Configuration");
            Directory.CreateDirectory(config);
            File.WriteAllText(Path.Combine(config, "OblaLio.xml"), "kept");
            Environment.SetEnvironmentVariable("OBLALIO_TEST_PELRAVEX_EMPTY", null);
            ProgramRunner.RunMain("UnregisterPELRAVEX");
            ProgramRunner.RunMain("UnregisterPELRAVEX", "OBLALIO_TEST_PELRAVEX_EMPTY");
            Assert.True(File.Exists(Path.Combine(config, "OblaLio.xml")));
            Assert.False(File.Exists(ran));
        }
    }
}
