/*
 * Overrides the Text and Hint of registered UI commands from an embedded text resource of
 * tab-separated lines, each holding a command name, a resource type and a value. Lines are checked
 * one at a time, and a line that fails a check is traced with its line number and skipped. An
 * exception stops the whole pass and is traced.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using OblaLio.UICommands;

namespace OblaLio
{
    public class DiscoResourceHelper
    {
        /// <summary>
        /// Replaces the resources for the commands.
        /// </summary>
        public static void SetDiscoResources()
        {
            var currentAssembly = Assembly.GetExecutingAssembly();

            var manifest = "OblaLio.DiscoResources.DiscoResources.txt";
            try
            {
                // A missing resource gives a null stream, and the StreamReader constructor then
                // throws ArgumentNullException, which the catch below traces, so nothing is
                // applied.
                using (var stream = currentAssembly.GetManifestResourceStream(manifest))
                using (var reader = new StreamReader(stream))
                {
                    var count = 0;
                    while (reader.Peek() >= 0)
                    {
                        var line = reader.ReadLine();
                        // count is the 1-based line number used in the traces.
                        ++count;

                        // A line with fewer than three fields is traced and skipped.
                        var parsedData = line.Split('\t');
                        if (parsedData.Length < 3)
                        {
                            Trace.WriteLine(string.Format("Too few fields - line {0}", count));
                            continue;
                        }
                        // Fields after the third are ignored. For example, the tab-separated line
                        // CmdA, Hint, Some hint sets the Hint of the command named CmdA.
                        var commandName = parsedData[0];
                        var resourceName = parsedData[1];
                        var resourceValue = parsedData[2];

                        if (string.IsNullOrEmpty(commandName))
                        {
                            Trace.WriteLine(string.Format("Command name is empty string - line {0}", count));
                            continue;
                        }

                        var uiCommand = UICommandManager.Instance.GetUICommand(commandName);
                        if (uiCommand == null)
                        {
                            Trace.WriteLine(string.Format(@"UICommand ""{0}"" not found - line {1}", commandName, count));
                            continue;
                        }

                        if (string.IsNullOrEmpty(resourceName))
                        {
                            Trace.WriteLine(string.Format(@"Resource Type for ""{0}"" is empty string - line {1}", commandName, count));
                            continue;
                        }
                        // The type is compared case-sensitively, so only exactly Text or Hint
                        // match; an empty value is allowed and sets an empty string.
                        if (resourceName == "Text")
                        {
                            uiCommand.Text = resourceValue;
                            continue;
                        }
                        if (resourceName == "Hint")
                        {
                            uiCommand.Hint = resourceValue;
                            continue;
                        }
                        Trace.WriteLine(string.Format(@"Resource Type ""{0}"" for ""{1}"" not recognized - line {2}", resourceName, commandName, count));
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception partway through the file keeps the changes made by the lines before
                // it.
                Trace.WriteLine("Failed to replace Disco resources");
                Trace.WriteLine(exception.Message);
            }
        }
    }
}
