using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Marked serializable so remoting can copy the arguments by value into a handler's application
    /// domain; every field must stay serializable too.
    /// </summary>
    [Serializable]
    public class SaveDocumentEventArgs : EventArgs
    {
        readonly Document doc;
        readonly string path;
        /// <summary>
        /// The originator is not readonly, but nothing in this class writes it after construction.
        /// </summary>
        SaveDocumentOriginator originator;

        public SaveDocumentEventArgs(Document doc, string path, SaveDocumentOriginator originator)
        {
            this.doc = doc;
            this.path = path;
            this.originator = originator;
        }

        public Document Document
        {
            get { return this.doc; }
        }

        public string Path
        {
            get { return this.path; }
        }

        public SaveDocumentOriginator Originator
        {
            get { return this.originator; }
        }
    }
}
