using System;
using System.IO;
using System.Reflection;

// One test at a time: the program's settings (UserSettings.Default) are read by tests of several classes, and Mono's
// settings provider fails when two threads load them at once ("Item has already been added").
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace OblaLio.Tests
{
    /// <summary>Runs a program of the solution through its entry point, as a user's command line would, with an
    /// environment variable that names a folder the test makes.</summary>
    static class ProgramRunner
    {
        public static void RunMain(string assemblyName, params string[] args)
        {
            var entry = Assembly.Load(assemblyName).EntryPoint;
            entry.Invoke(null, entry.GetParameters().Length == 0 ? null : new object[] { args });
        }

        public static string NewFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "oblalio-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Makes a program at the given place (backslashes as the code writes them) that writes a marker file
        /// beside itself when it runs; returns the marker's path.</summary>
        public static string MakeMarkerProgram(string root, string relativeExe)
        {
            var exe = Path.Combine(root, relativeExe.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(exe));
            var marker = exe + ".ran";
            File.WriteAllText(exe, "#!/bin/sh\necho ran > \"" + marker + "\"\n");
            System.Diagnostics.Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            return marker;
        }
    }
}
