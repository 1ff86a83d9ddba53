using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    public class CommandLineArgumentProvider : ICommandLineArgumentProvider
    {
        /// <summary>
        /// Static and computed once, so every instance returns the same cached array for the rest
        /// of the process.
        /// </summary>
        private static string[] effectiveCommandLineArgs;

        public string[] Arguments
        {
            get
            {
                if (effectiveCommandLineArgs == null)
                {
                    List<string> args = new List<string>();
                    args.AddRange(Environment.GetCommandLineArgs());

                    // Bail out on no args, and don't check the environment variable
                    if (!args.Any())
                    {
                        effectiveCommandLineArgs = new string[0];
                        return effectiveCommandLineArgs;
                    }

                    // This command line handling also looks for PELRAVEX_SC_COMMANDLINE.
                    string environmentArguments = null;
                    environmentArguments = Environment.GetEnvironmentVariable("PELRAVEX_SC_COMMANDLINE");

                    // The environment variable is used only when running embedded. Its value is
                    // split on whitespace, so quoted arguments containing spaces are not kept
                    // together.
                    if (ApplicationHelper.Instance.IsEmbedded && !string.IsNullOrEmpty(environmentArguments))
                    {
                        // Environment args are appended to regular args, because they are supposed to be overrides
                        args.AddRange(environmentArguments.Split());
                    }

                    effectiveCommandLineArgs = args.ToArray();
                }
                return effectiveCommandLineArgs;
            }
        }
    }
}
