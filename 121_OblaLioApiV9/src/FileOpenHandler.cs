using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Provides the method that is called to open files of a format an add-in handles. File open
    /// handlers are added with <see cref="Application.AddFileHandler(FileOpenHandler)"/>.
    /// </summary>
    public abstract class FileOpenHandler : KeepAliveObject
    {
        private readonly string filterName;
        private readonly string[] fileExtensions;

        /// <summary>
        /// Called when a file associated with this handler is opened.
        /// </summary>
        public abstract void OpenFile(string path, Window targetWindow);

        /// <summary>
        /// Requires a non-empty filter name and at least one extension.
        /// </summary>
        protected FileOpenHandler(string filterName, params string[] fileExtensions)
        {
            Argument.StringIsNotEmpty("filterName", filterName);
            Argument.ObjectIsNotNull("fileExtensions", fileExtensions);

            if (fileExtensions.Length == 0)
                throw new ArgumentException("At least one file extension must be supplied.");

            this.filterName = filterName;
            this.fileExtensions = fileExtensions.Select(FileHelper.GetDotExtension).ToArray();
        }

        public string FilterName { get { return filterName; } }

        public ICollection<string> FileExtensions { get { return fileExtensions; } }
    }

    internal static class FileHelper
    {
        /// <summary>
        /// Lower case (invariant culture) with a leading dot: "TXT" and ".Txt" both give ".txt".
        /// </summary>
        public static string GetDotExtension(string ext)
        {
            string lc = ext.ToLower(CultureInfo.InvariantCulture);
            return lc.StartsWith(".") ? lc : "." + lc;
        }
    }
}
