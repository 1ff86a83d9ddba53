using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;

namespace OblaLio.Tests.Programs
{
    public class WelsaZaTests
    {
        /// <summary>WelsaZa's own reading of its command line (Program.ApplyInputParameters, which Main runs first).</summary>
        static Func<string, object> Read(params string[] args)
        {
            var apply = Assembly.Load("WelsaZa").GetType("WelsaZa.Program", true)
                .GetMethod("ApplyInputParameters", BindingFlags.Public | BindingFlags.Static);
            var input = apply.Invoke(null, new object[] { args });
            return name => input.GetType().GetProperty(name).GetValue(input);
        }

        [Fact]
        public void TheCommandLineGivesTheInputItRunsWith()
        {
            var input = Read("-i", @"C:\work\pump.prt", "-o", @"C:\work\pump.x_b", "-isRefresh", "True",
                "-refreshPMDBFile", @"C:\work\pump.pmdb", "-processID", "4711", "-unknown", "-refreshAssemblyID", "2");

            Assert.Equal(@"C:\work\pump.prt", input("InputFileName"));
            Assert.Equal(@"C:\work\pump.x_b", input("OutputFileName"));
            Assert.Equal(true, input("IsRefresh"));
            Assert.Equal(@"C:\work\pump.pmdb", input("RefreshPMDBFile"));
            Assert.Equal(4711u, input("PID"));
            Assert.Equal(2u, input("AssemblyID"));
            Assert.Equal(1000.0, input("OutputUnit"));
            Assert.Equal("ParasolidBinary", input("ExportFormat").ToString());
            Assert.Equal("2", Environment.GetEnvironmentVariable("dspsexport"));
        }

        [Fact]
        public void TheOutputExtensionChoosesTheFormat()
        {
            Assert.Equal(false, Read("-i", "a.prt", "-o", "a.sat")("IsRefresh"));
            Assert.Equal("AcisText", Read("-i", "a.prt", "-o", "a.sat")("ExportFormat").ToString());
            Assert.Equal("AcisEbom", Read("-o", "a.xml", "-doSubassemblies", "1")("ExportFormat").ToString());
            Assert.Equal("Unknown", Read("-o", "a.xml")("ExportFormat").ToString());
            Assert.Equal("ParasolidText", Read("-o", "A.X_T")("ExportFormat").ToString());
        }
    
        /// <summary>A new folder holding the CAD file pump.stl; WelsaZa's runs take it as their temp folder too.</summary>
        static string NewPartFolder()
        {
            var dir = ProgramRunner.NewFolder();
            File.WriteAllText(Path.Combine(dir, "pump.stl"), "solid pump\nendsolid pump\n");
            return dir;
        }

        /// <summary>Runs WelsaZa.exe as the README says on the folder's pump.stl, with the folder as its temp folder and
        /// its database file pump.pmdb there; returns the lines of the result log it writes for the process id.</summary>
        static string[] RunWelsaZa(string dir, uint pid, params string[] more)
        {
            var args = new List<string> { "-i", Path.Combine(dir, "pump.stl"), "-o", Path.Combine(dir, "pump.x_t"),
                "-tempFilesFolder", dir, "-refreshPMDBFile", Path.Combine(dir, "pump.pmdb"), "-processID", pid.ToString() };
            args.AddRange(more);
            var output = ProgramProcess.Run("WelsaZa.exe", args.ToArray());
            Assert.DoesNotContain("UNHANDLED EXCEPTION", output);
            return File.ReadAllLines(Path.Combine(dir, pid + "ResultLog.txt"));
        }

        [Fact]
        public void AnExportRunLogsItsResultAndSavesTheDatabase()
        {
            var dir = NewPartFolder();

            var log = RunWelsaZa(dir, 4711);

            Assert.Equal(new[] { "Success:True", "Warning Count:0", "Error Count:0", "WARNINGS", "ERRORS" }, log);
            Assert.True(File.Exists(Path.Combine(dir, "pump.pmdb")));
        }

        [Fact]
        public void ARefreshRunTakesTheAssemblyFromTheSavedDatabase()
        {
            var dir = NewPartFolder();
            RunWelsaZa(dir, 4711);

            Assert.Equal("Success:True", RunWelsaZa(dir, 4712, "-isRefresh", "True", "-refreshAssemblyID", "1")[0]);
            Assert.Equal("Success:False", RunWelsaZa(dir, 4713, "-isRefresh", "True", "-refreshAssemblyID", "2")[0]);
        }

        [Fact]
        public void AnImportThatFailsIsLoggedAndSavesNoDatabase()
        {
            var dir = ProgramRunner.NewFolder();

            var log = RunWelsaZa(dir, 4711);

            Assert.Equal("Success:False", log[0]);
            Assert.False(File.Exists(Path.Combine(dir, "pump.pmdb")));
        }
    }
}
