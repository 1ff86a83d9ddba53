using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Melmedex.Common.Interop.DSPartMgr;
using OblaLio.Tests.Programs;
using Xunit;

namespace OblaLio.Tests.Ui
{
    /// <summary>
    /// WelsaZa (Program.cs): a preference file with a blank line no
    /// longer aborts the run before import, a refresh whose parameters file ends in an empty line (an odd
    /// number of lines) no longer fails, and the decompose disjoint geometry preference sets its own setting.
    /// </summary>
    public class WelsaZaInputFilesTests
    {
        /// <summary>Runs WelsaZa.exe on a new folder's pump.stl, as WelsaZaTests does, with these files written
        /// there first and these extra arguments (a file's name in them stands for its path); returns the result
        /// log of the process id.</summary>
        static string[] Run(string dir, uint pid, IDictionary<string, string> files, params string[] more)
        {
            var args = new List<string> { "-i", Path.Combine(dir, "pump.stl"), "-o", Path.Combine(dir, "pump.x_t"),
                "-tempFilesFolder", dir, "-refreshPMDBFile", Path.Combine(dir, "pump.pmdb"), "-processID", pid.ToString() };
            foreach (var file in files)
                File.WriteAllText(Path.Combine(dir, file.Key), file.Value);
            foreach (var arg in more)
                args.Add(files.ContainsKey(arg) ? Path.Combine(dir, arg) : arg);
            var output = ProgramProcess.Run("WelsaZa.exe", args.ToArray());
            Assert.DoesNotContain("UNHANDLED EXCEPTION", output);
            var log = Path.Combine(dir, pid + "ResultLog.txt");
            Assert.True(File.Exists(log), output);
            return File.ReadAllLines(log);
        }

        static string NewPartFolder()
        {
            var dir = ProgramRunner.NewFolder();
            File.WriteAllText(Path.Combine(dir, "pump.stl"), "solid pump\nendsolid pump\n");
            return dir;
        }

        [Fact]
        public void APreferenceFileWithABlankLineStillImports()
        {
            var dir = NewPartFolder();
            var files = new Dictionary<string, string> { ["prefs.txt"] = "ePrefType.kPrefType_Clean=True\n\nePrefType.kPrefType_Stitch=True\n" };

            Assert.Equal("Success:True", Run(dir, 4711, files, "-preferences", "prefs.txt")[0]);
        }

        [Fact]
        public void TheDecomposeDisjointGeometryPreferenceSetsItsOwnSetting()
        {
            var dir = ProgramRunner.NewFolder();
            var file = Path.Combine(dir, "prefs.txt");
            File.WriteAllText(file, "ePrefType.kPrefType_DecomposeDisjointGeometry=True\n");
            var set = new Dictionary<string, object>();
            var preferences = Fake.Of<IPmPreferenceObject>((m, args) =>
            {
                if (m.Name.StartsWith("set_"))
                    set[m.Name.Substring(4)] = args[0];
                return null;
            });
            var partManager = Fake.Of<IPmPartMgr>((m, args) => m.Name == "get_PreferenceObject" ? preferences : null);
            Type program = Type.GetType("WelsaZa.Program, WelsaZa", true);
            object input = Activator.CreateInstance(program.GetNestedType("InputPreferences", BindingFlags.NonPublic));
            input.GetType().GetProperty("PreferenceFile").SetValue(input, file);

            program.GetMethod("ApplyPreferences", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { input, partManager, preferences });

            Assert.Equal(1, set["DecomposeDisjointGeometry"]);
            Assert.False(set.ContainsKey("AdvancedGeometryProcessing"));
        }

        [Fact]
        public void ARefreshWhoseParametersFileEndsInAnEmptyLineSucceeds()
        {
            var dir = NewPartFolder();
            var none = new Dictionary<string, string>();
            Run(dir, 4711, none);
            var files = new Dictionary<string, string> { ["params.txt"] = "Length\n25\n\n" };

            var log = Run(dir, 4712, files, "-isRefresh", "True", "-refreshAssemblyID", "1", "-parametersFile", "params.txt");

            Assert.Equal("Success:True", log[0]);
        }
    }
}
