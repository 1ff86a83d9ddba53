using System;
using System.Linq;
using System.IO;

namespace UnconfigureMelmedex
{
    class Program
    {
        /// <summary>
        /// Milliseconds: 180000 / 1000 = 180 seconds, so the wait is capped at three minutes.
        /// </summary>
        private const int WaitTime = 180000;
        static void Main(string[] args)
        {
            //args[0] is the name of an environment variable holding the Melmedex install directory
            try
            {
                // With no variable name given the helper exits silently without logging.
                if (args.Length < 1)
                {
                    return;
                }

                string MelmedexLocation = System.Environment.GetEnvironmentVariable(args[0]);

                if (String.IsNullOrEmpty(MelmedexLocation))
                {
                    return;
                }

                RunMelmedexUnconfig(MelmedexLocation);
            }
            catch (Exception ex)
            {

                System.Diagnostics.Trace.WriteLine("Error unconfiguring MELMEDEX: " + ex.Message);
            }
        }

        /// <summary>
        /// 
        /// Creates a new process and runs the CAD Configuration Utility.  See "Running the CAD Configuration
        /// Utility from the Command Line" in the MELMEDEX 14.0 CAD Configuration Manager User's Guide
        /// 
        /// </summary>
        /// <param name="MelmedexLocation">Installed Melmedex version <br/> Ex: C:\Program Files\Melmedex Inc\v140 </param>
        private static void RunMelmedexUnconfig(string MelmedexLocation)
        {
            // MelmedexLocation must be the version folder itself, since the 64-bit CAD bin path is
            // appended below it.
            string workingLocation = Path.Combine(MelmedexLocation, @"commonfiles\CAD\bin\winx64");

            string exe = Path.Combine(workingLocation, @"Ans.CadInt.CADConfigurationUtility.exe");

            // A missing utility is not an error; nothing is started or logged.
            if (File.Exists(exe))
            {
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(exe);
                // Returns after three minutes even if the utility is still running; the process is
                // neither killed nor checked for exit code.
                p.WaitForExit(WaitTime);
            }
        }
    }
}
