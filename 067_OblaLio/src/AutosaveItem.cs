namespace OblaLio
{
    /// <summary>
    /// Class representing the autosave item of a document, containing the full path to the autosaved document, the short name, the original document path, and the "Most Recently Used Document" ListViewItem corresponding to this document.
    /// </summary>
    public class AutosaveItem
    {
        /// <summary>
        /// FullName holds the encoded path of the autosave file, and DecodedName holds its short
        /// display name.
        /// </summary>
        private string fullName;
        private string decodedName;
        /// <summary>
        /// This is the path of the document the autosave belongs to, which is distinct from the
        /// autosave file's own path.
        /// </summary>
        private string originalName;
        /// <summary>
        /// The list item is kept as an object, so this class carries no reference to a UI type. It
        /// stays null until something assigns it.
        /// </summary>
        private object mruControl;

        /// <summary>
        /// The class constructor taking the full path to the autosaved document, the short name of the autosaved document, and the full path to the original document, for autosaved documents.
        /// </summary>
        /// <param name="EncodedName">Full name (including path) of the autosave document.</param>
        /// <param name="ShortName">The short name of the autosaved document.</param>
        /// <param name="OriginalName">The original full name (including path) of the document.</param>
        public AutosaveItem(string EncodedName, string ShortName, string OriginalName)
        {
            // The parameters map as follows: EncodedName goes to fullName and ShortName goes to
            // decodedName. No validation is done, so null values are stored as given.
            fullName = EncodedName;
            decodedName = ShortName;
            originalName = OriginalName;
        }

        /// <summary>
        /// Gets or sets the full name (including path) of the autosave document.
        /// </summary>
        public string FullName
        {
            get { return fullName; }
            set { fullName = value; }
        }

        /// <summary>
        /// Gets or sets the short name of the autosaved document.
        /// </summary>
        public string DecodedName
        {
            get { return decodedName; }
            set { decodedName = value; }
        }

        /// <summary>
        /// Gets or sets the original full name (including path) of the document.
        /// </summary>
        public string OriginalName
        {
            get { return originalName; }
            set { originalName = value; }
        }

        /// <summary>
        /// Gets or sets the object representing the Most Recently Used document's list view item.
        /// </summary>
        public object MruControl
        {
            get { return mruControl; }
            set { mruControl = value; }
        }
    }
}
