using System;
using System.Collections.ObjectModel;

namespace OblaLio
{
    /// <summary>
    /// The common item dialog for opening files.
    /// </summary>
    public class CommonOpenFileDialog : CommonFileDialog
    {
        /// <summary>
        /// Called with the path of a file the user selects in the dialog and the dialog that
        /// shows it.
        /// </summary>
        public delegate void SelectionDelegate(string path, OpenFileDialogEx dialog);

        public SelectionDelegate selectionHandler;

        protected override Guid DialogClassId
        {
            get { return new Guid("DC1C5A9C-E88A-4dde-A5A1-60F82A20AEF7"); }
        }

        /// <summary>
        /// The path of the item selected in the open dialog, or null when there is none.
        /// </summary>
        public string GetCurrentSelection()
        {
            return GetSelectedPath();
        }

        /// <summary>
        /// Ends the open dialog; with OK, the given names become its FileNames.
        /// </summary>
        public void CloseDialog(bool isOK, Collection<string> names)
        {
            Close(isOK, names);
        }
    }
}
