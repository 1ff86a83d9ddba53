using System;
using System.IO;

namespace OblaLio
{
    /// <summary>
    /// The common item dialog for saving files.
    /// </summary>
    public class CommonSaveFileDialog : CommonFileDialog
    {
        /// <summary>
        /// The patterns of the chosen file type, e.g. { "*.stl", "*.obj" }.
        /// </summary>
        public string[] FileTypeExtensions { get; set; }

        protected override Guid DialogClassId
        {
            get { return new Guid("C0B4E2F3-BA21-4773-8DBA-335EC946EB8B"); }
        }

        /// <summary>
        /// The file name the dialog opens with.
        /// </summary>
        public string InitialFileName
        {
            set { SetFileName(value); }
        }

        /// <summary>
        /// "*.stl" gives ".stl"; a pattern with no extension gives an empty string.
        /// </summary>
        public string ParseExtension(string pattern)
        {
            return Path.GetExtension(pattern.Replace("*", string.Empty));
        }

        /// <summary>
        /// Whether the name already ends in one of the chosen file type's extensions.
        /// </summary>
        public bool ContainsStandardExtension(string name)
        {
            string extension = Path.GetExtension(name);
            if (string.IsNullOrEmpty(extension) || FileTypeExtensions == null)
                return false;
            foreach (string pattern in FileTypeExtensions)
            {
                if (string.Equals(extension, ParseExtension(pattern), StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gives the name in the dialog's name box the chosen file type's first extension.
        /// </summary>
        public void PrefillFilename()
        {
            string name = GetFileName();
            if (string.IsNullOrEmpty(name) || FileTypeExtensions == null || FileTypeExtensions.Length == 0)
                return;
            string extension = ParseExtension(FileTypeExtensions[0]);
            if (string.IsNullOrEmpty(extension))
                return;
            SetFileName(Path.ChangeExtension(name, extension));
        }
    }
}
