using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// Provides methods that are called by OblaLio to open files created by an add-in (as V19's);
    /// registered with Application.AddFileHandler.
    /// </summary>
    public abstract class FileOpenHandler : KeepAliveObject
    {
        private readonly string filterName;
        private readonly string[] fileExtensions;
        private string optionsPageCommandName;

        /// <summary>
        /// Called when an attempt is made to open a file associated with this handler.
        /// </summary>
        public abstract void OpenFile(string path, Window targetWindow);

        /// <summary>
        /// Requires a non-empty filter name and at least one extension; an empty array throws.
        /// </summary>
        protected FileOpenHandler(string filterName, params string[] fileExtensions)
        {
            if (string.IsNullOrEmpty(filterName))
                throw new ArgumentException("The string is empty.", "filterName");
            if (fileExtensions == null)
                throw new ArgumentNullException("fileExtensions");
            if (fileExtensions.Length == 0)
                throw new ArgumentException("At least one file extension must be supplied.");

            this.filterName = filterName;
            // Each extension in lower case with a leading dot: "TXT" and ".Txt" both become ".txt".
            this.fileExtensions = fileExtensions.Select(ext =>
            {
                string lc = ext.ToLower(CultureInfo.InvariantCulture);
                return lc.StartsWith(".") ? lc : "." + lc;
            }).ToArray();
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
}
