using System;
using System.IO;

namespace UnregisterPELRAVEX
{
    class Program
    {
        private const int WaitTime = 180000; // 3 minutes, in milliseconds, time to wait for unregister script to finish

        static void Main(string[] args)
        {
            try
            {
                if (args.Length < 1)
                {
                    return;
                }

                // Get the Location of Melmedex (Provided as a parameter by the caller, since the Melmedex Location can be relocated)
                String MelmedexLocation = Environment.GetEnvironmentVariable(args[0]);
                if (String.IsNullOrEmpty(MelmedexLocation))
                {
                    return;
                }

                // Find out if automatic configuration has occured
                String MelneTixFolder = Path.Combine(MelmedexLocation, "Addins\\Configuration");
                String ConfigurationFile = Path.Combine(MelneTixFolder, "OblaLio.xml");
                String ConfigurationFileOld = Path.Combine(MelneTixFolder, "OblaLio.xml.old");

                if (File.Exists(ConfigurationFile))
                {
                    // Move to OblaLio.xml.old.  If a .old file already exists, delete it first (since File.Move will fail if destination exists)
                    if (File.Exists(ConfigurationFileOld))
                    {
                        File.Delete(ConfigurationFileOld);
                    }
                    // Renaming rather than deleting keeps the add-in configuration as a backup;
                    // only the most recent one survives, since any earlier .old file was just
                    // deleted.
                    File.Move(ConfigurationFile, ConfigurationFileOld);
                    // The unconfig tool runs only when the configuration file existed and was
                    // moved.
                    RunMelmedexUnconfig(MelmedexLocation);
                }
            }
            catch (Exception ex)
            {
                // Every failure is only traced, never rethrown, so the program always exits
                // normally and uninstall is not blocked.
                System.Diagnostics.Trace.WriteLine("Error unconfiguring PELRAVEX: " + ex.Message);
            }
        }

        private static void RunMelmedexUnconfig(String MelmedexLocation)
        {
            // Construct the path to the unconfig executable
            String UnconfigDirectory = Path.Combine(MelmedexLocation, "commonfiles\\configs\\winx64\\unconfig");
            String UnconfigExecutable = Path.Combine(UnconfigDirectory, "AnsUnconfigOblaLio.exe");
            // Check that the unconfig executable exists
            if (File.Exists(UnconfigExecutable))
            {
                // Run the unconfig executable and wait for it to finish
                System.Diagnostics.Process unregisterProcess = System.Diagnostics.Process.Start(UnconfigExecutable);
                // WaitForExit returns false after three minutes without killing the process, so
                // uninstall can continue while the unconfig tool still runs.
                unregisterProcess.WaitForExit(WaitTime);
            }
        }
    }
}
