using System;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The folder browser the save-related-documents form asks for a target folder with.
    /// </summary>
    internal class FolderBrowserDialogEx : IDisposable
    {
        private readonly FolderBrowserDialog dialog = new FolderBrowserDialog();

        public string SelectedPath
        {
            get { return dialog.SelectedPath; }
            set { dialog.SelectedPath = value; }
        }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            return dialog.ShowDialog(owner);
        }

        public void Dispose()
        {
            dialog.Dispose();
        }
    }
}
