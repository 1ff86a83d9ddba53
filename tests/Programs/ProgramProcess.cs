using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace OblaLio.Tests.Programs
{
    /// <summary>Starts a program of the solution (copied beside the tests) as its own Mono process, as a user's
    /// command line starts it; windows go to the display the tests run under (xvfb-run).</summary>
    static class ProgramProcess
    {
        public static Process Start(string exeName, params string[] args) => StartWith(null, exeName, args);

        /// <summary>Starts the program with these environment variables set besides the test's own.</summary>
        public static Process StartWith(IDictionary<string, string> environment, string exeName, params string[] args)
        {
            var exe = Path.Combine(Path.GetDirectoryName(typeof(ProgramProcess).Assembly.Location), exeName);
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            foreach (var pair in environment ?? new Dictionary<string, string>())
                info.EnvironmentVariables[pair.Key] = pair.Value;
            return Process.Start(info);
        }

        /// <summary>Runs the program to its end (at most a minute) and returns what it wrote.</summary>
        public static string Run(string exeName, params string[] args) => RunWith(null, exeName, args);

        public static string RunWith(IDictionary<string, string> environment, string exeName, params string[] args)
        {
            using (var process = StartWith(environment, exeName, args))
            {
                var error = process.StandardError.ReadToEndAsync();
                var output = process.StandardOutput.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException(exeName + " did not end: " + output.Result + error.Result);
                }
                return output.Result + error.Result;
            }
        }
    }
}
