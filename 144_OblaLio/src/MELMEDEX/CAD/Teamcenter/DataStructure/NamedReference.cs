/*
 * Describes a file attached to a dataset, with a type and flags for text content and replacement.
 * The file is held as a FileInfo, and every path getter returns an empty string until one is set.
 */
using System;
using System.IO;

namespace MELMEDEX.CAD.Teamcenter.DataStructure
{
    public partial class NamedReference
    {
        public const string DefaultType = "ANS3OblaLioFile";

        public const string DefaultPreviewType = "ANS3SCPreview";

        public const string DefaultJTPreviewType = "ANS3JTPreview";


        public string Type;

        public bool IsText;
        public bool AllowReplace;

        /// <summary>
        /// Null until FullPath is given a non-empty value.
        /// </summary>
        private FileInfo namedReferece;

        public string FileName
        {
            get
            {
                if (this.namedReferece == null)
                {
                    return String.Empty;
                }
                // FileInfo.FullName is absolute, so a relative path given to the setter is
                // resolved against the current directory at the time it is set.
                return Path.GetFileName(this.namedReferece.FullName);
            }
        }

        public string Extension
        {
            get
            {
                if (this.namedReferece == null)
                {
                    return String.Empty;
                }
                // Includes the leading dot, e.g. .txt.
                return this.namedReferece.Extension;
            }
        }

        public string FullPath
        {
            get
            {
                if (this.namedReferece == null)
                {
                    return String.Empty;
                }
                return this.namedReferece.FullName;
            }
            set
            {
                // Null or empty values are ignored, so any previous file stays.
                if (!String.IsNullOrEmpty(value))
                {
                    this.namedReferece = new FileInfo(value);
                }
            }
        }

        public string Directory
        {
            get
            {
                if (this.namedReferece == null)
                {
                    return String.Empty;
                }
                return this.namedReferece.DirectoryName;
            }
        }

        
        public void Delete()
        {
            // Deletes the file on disk; with no file set, nothing happens.
            if (this.namedReferece != null)
            {
                this.namedReferece.Delete();
            }
        }


        /// <summary>
        /// The reference to the file at <paramref name="FullPath"/> (none when empty), of the given type.
        /// </summary>
        public NamedReference(string FullPath, string Type, bool IsText, bool AllowReplace)
        {
            this.FullPath = FullPath;
            this.Type = Type;
            this.IsText = IsText;
            this.AllowReplace = AllowReplace;
        }

        /// <summary>
        /// No file and an empty type, with both flags false.
        /// </summary>
        public NamedReference()
            : this(String.Empty, String.Empty, false, false)
        {
        }
    }
}
