using System;
using System.IO;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class UnconfigureMelmedexTests
    {
        [Fact]
        public void RunsTheCadConfigurationUtilityOfTheNamedInstall()
        {
            var root = ProgramRunner.NewFolder();
            var ran = ProgramRunner.MakeMarkerProgram(root, @"commonfiles\CAD\bin\winx64\Ans.CadInt.CADConfigurationUtility.exe");
            Environment.SetEnvironmentVariable("OBLALIO_TEST_MELMEDEX", root);

            ProgramRunner.RunMain("UnconfigureMelmedex", "OBLALIO_TEST_MELMEDEX");

            Assert.True(File.Exists(ran));
        }

        [Fact]
        public void WithNoArgumentOrAnEmptyVariableNothingRuns()
        {
            var root = ProgramRunner.NewFolder();
            var ran = ProgramRunner.MakeMarkerProgram(root, @"commonfiles\CAD\bin\winx64\Ans.CadInt.CADConfigurationUtility.exe");
            Environment.SetEnvironmentVariable("OBLALIO_TEST_MELMEDEX_EMPTY", null);

            ProgramRunner.RunMain("UnconfigureMelmedex");
            ProgramRunner.RunMain("UnconfigureMelmedex", "OBLALIO_TEST_MELMEDEX_EMPTY");

            Assert.False(File.Exists(ran));
        }
    }
}
