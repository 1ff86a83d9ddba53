using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// Checks the commands' help links (HelpId, the path of an html topic in the compiled help
    /// file) against the topics of the help file. No reader of compiled help files is here, so the
    /// topic list cannot be read: TryGetTopics gives an empty list and reports failure, CanValidate
    /// is false, and validating reports that nothing could be checked.
    /// </summary>
    internal static class HelpReport
    {
        /// <summary>
        /// The topic paths of the help file; false (and no topics) when they cannot be read.
        /// </summary>
        public static bool TryGetTopics(string helpFileName, out ICollection<string> topics)
        {
            topics = new List<string>();
            return false;
        }

        /// <summary>
        /// Help links can be validated only where a help file's topics can be read.
        /// </summary>
        public static bool CanValidate()
        {
            ICollection<string> topics;
            return TryGetTopics(null, out topics);
        }

        /// <summary>
        /// True when the command has a help id that names no topic of the list (compared without
        /// case, '\' read as '/').
        /// </summary>
        public static bool IsBadLink(UICommand command, ICollection<string> topics)
        {
            if (command == null || string.IsNullOrWhiteSpace(command.HelpId))
                return false;

            string helpId = Normalize(command.HelpId);
            return !topics.Any(topic => string.Equals(Normalize(topic), helpId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Writes each command whose help link names no topic to the trace output.
        /// </summary>
        public static void Validate(string helpFileName)
        {
            foreach (string line in GetBadLinkLines(helpFileName))
            {
                Trace.WriteLine(line);
            }
        }

        /// <summary>
        /// Writes the commands whose help links name no topic to a report file beside the temporary
        /// files ("HelpLinkReport.txt") and opens it.
        /// </summary>
        public static void ValidateAndCreateReport(string helpFileName)
        {
            string reportPath = Path.Combine(Path.GetTempPath(), "HelpLinkReport.txt");
            File.WriteAllLines(reportPath, GetBadLinkLines(helpFileName));
            Process.Start(new ProcessStartInfo(reportPath) { UseShellExecute = true });
        }

        private static IEnumerable<string> GetBadLinkLines(string helpFileName)
        {
            ICollection<string> topics;
            if (!TryGetTopics(helpFileName, out topics))
            {
                return new[] { string.Format("The topics of the help file '{0}' could not be read; no help link was checked.", helpFileName) };
            }

            return UICommandManager.Instance.UICommands.Cast<UICommand>()
                .Where(command => IsBadLink(command, topics))
                .Select(command => string.Format("{0}: {1}", command.CommandName, command.HelpId))
                .ToList();
        }

        private static string Normalize(string path)
        {
            return path.Replace('\\', '/').TrimStart('/');
        }
    }
}
