using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Provides methods that are called by OblaLio to open files created by
    /// an add-in. File open handlers are registered using <see
    /// cref="Application.RegisterFileOpenHandler(FileOpenHandler)"/>.
    /// </summary>
    public abstract class FileOpenHandler : KeepAliveObject
    {
        private readonly string filterName;
        private readonly string[] fileExtensions;
        private string optionsPageCommandName;

        /// <summary>
        /// Called when an attempt is made to open a file associated with this handler.
        /// </summary>
        /// <param name="path">The file path.</param>
        /// <param name="targetWindow">The target window.</param>
        public abstract void OpenFile(string path, Window targetWindow);

        /// <summary>
        /// Requires a non-empty filter name and at least one extension; an empty array throws.
        /// </summary>
        protected FileOpenHandler(string filterName, params string[] fileExtensions)
        {
            Argument.StringIsNotEmpty("filterName", filterName);
            Argument.ObjectIsNotNull("fileExtensions", fileExtensions);

            if (fileExtensions.Length == 0)
                throw new ArgumentException("At least one file extension must be supplied.");

            this.filterName = filterName;
            // Normalizes each extension to lower case with a leading dot: "TXT" and ".Txt" both
            // become ".txt".
            this.fileExtensions = fileExtensions.Select(FileHelper.GetDotExtension).ToArray();
        }

        public string FilterName { get { return filterName; } }

        public ICollection<string> FileExtensions { get { return fileExtensions; } }

        public Command OptionsPage
        {
            // Stores only the command name, so the command is looked up again on each read; null
            // means no options page.
            get { return optionsPageCommandName == null ? null : Command.GetCommand(optionsPageCommandName); }
            set { optionsPageCommandName = value == null ? null : value.Name; }
        }
    }

    internal static class FileHelper
    {
        /// <summary>
        /// Lowercasing uses the invariant culture so the result does not depend on the user's
        /// locale.
        /// </summary>
        public static string GetDotExtension(string ext)
        {
            string lc = ext.ToLower(CultureInfo.InvariantCulture);
            return lc.StartsWith(".") ? lc : "." + lc;
        }
    }
}
