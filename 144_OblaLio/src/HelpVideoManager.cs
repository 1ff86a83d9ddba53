using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using OblaLio.UserInterface;
using OblaLio.UICommands;

namespace OblaLio
{
    /// <summary>
    /// Maps commands to animated GIF files in the Help Video Directory. There is a many-to-one 
    /// mapping from video name to ui command name and the default behavior uses the UICommand
    /// naming pattern to guess at a command name from a file name.
    /// </summary>
    internal class HelpVideoManager
    {
        public HelpVideoManager()
        {
            Initialize();
        }

        /// <summary>
        /// Returns true if there is a command mapped to the supplied command name.
        /// </summary>
        /// <param name="uiCommandName"></param>
        /// <returns></returns>
        public bool HasVideo(string uiCommandName)
        {
            // Keys are command names, or the bare file name when no command matched. Lookup uses
            // the default comparer, so it is case-sensitive.
            return uiCommandsToFiles.ContainsKey(uiCommandName);
        }

        /// <summary>
        /// Show the help video for the specified command (if any).
        /// </summary>
        /// <param name="command"></param>
        public void ShowVideo(UICommand command)
        {
            // With no command, or no mapped video, nothing is shown.
            if (UICommandHelper.IsNullOrEmpty(command))
            {
                return;
            }

            var videoFile = default(string);
            if (!uiCommandsToFiles.TryGetValue(command.CommandName, out videoFile))
            {
                return;
            }

            VideoForm.ShowForm(videoFile);
        }

        private void Initialize()
        {
            var helpVideoFolder = UserSettings.Default.FileSettings.HelpVideoFolder;
            var helpVideoFiles = default(string[]);
            try
            {
                // Any failure listing the folder leaves the map empty instead of failing
                // construction.
                helpVideoFiles = Directory.GetFiles(helpVideoFolder, "*.gif");
            }
            catch (Exception)
            {
                return;
            }

            foreach (var helpVideoFile in helpVideoFiles)
            {
                var fileName = Path.GetFileNameWithoutExtension(helpVideoFile);

                var resultUICommand = UICommandManager.Instance.GetUICommand(fileName);

                // A matched command is stored under its own CommandName, which may differ from the
                // file name.
                var uiCommmandName = resultUICommand is not null
                    ? resultUICommand.CommandName
                    : fileName;
                // On a duplicate key, such as two files resolving to the same command, the first
                // file found is kept.
                if (!uiCommandsToFiles.ContainsKey(uiCommmandName))
                {
                    uiCommandsToFiles.Add(uiCommmandName, helpVideoFile);
                }
            }
        }

        private IDictionary<string, string> uiCommandsToFiles = new Dictionary<string, string>();
    }
}
