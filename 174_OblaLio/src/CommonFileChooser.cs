using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using OblaLio.Win32;

namespace OblaLio
{
    #region CommonFileDialogFolderChangeEventArgs and Handler

    /// <summary>
    /// Raised when the dialog's folder changes. Handlers can set the inherited Cancel and can
    /// replace Folder.
    /// </summary>
    public class CommonFileDialogFolderChangeEventArgs : System.ComponentModel.CancelEventArgs
    {
        private string folder;
        /// <summary>
        /// Constructor
        /// </summary>
        public CommonFileDialogFolderChangeEventArgs(string folder)
        {
            this.folder = folder;
        }
        /// <summary>
        /// Returns or sets the folder path
        /// </summary>
        public string Folder
        {
            get { return folder; }
            set { folder = value; }
        }
    }
    #endregion

    #region CommonFileDialogControl Class

    public abstract class CommonFileDialogControl : OblaLio.DialogControl
    {
        protected CommonFileDialogControl()
        {
        }

        protected CommonFileDialogControl(String name)
            : base(name)
        {
        }
    }

    #endregion

    #region CommonFileDialogFilter Class

    /// <summary>
    /// Represents a filter in a file dialog.
    /// </summary>
    public class CommonFileDialogFilter
    {
        private String displayName;
        private Collection<string> extensions;
        private bool showExtensions = true;

        /// <summary>
        /// Constructor
        /// </summary>
        public CommonFileDialogFilter() { extensions = new Collection<string>(); }

        /// <summary>
        /// Gets or sets the display name.
        /// </summary>
        public String DisplayName
        {
            get { return displayName; }
            set
            {
                // Both null and empty names are rejected.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("DisplayName must be non-null");
                }

                displayName = value;
            }
        }

        /// <summary>
        /// Gets a collection of extensions that apply to this filter.
        /// </summary>
        public Collection<string> Extensions
        {
            get { return extensions; }
        }

        /// <summary>
        /// Determines if the extension list should be displayed.
        /// </summary>
        public bool ShowExtensions
        {
            get { return showExtensions; }
            set { showExtensions = value; }
        }

        /// <summary>
        /// Removes every '*' and '.', so "*.stl" becomes "stl". A null input throws.
        /// </summary>
        string NormalizedExtension(string rawExtension)
        {
            string normalizedExtension = rawExtension.Replace("*", null);
            normalizedExtension = normalizedExtension.Replace(".", null);
            return normalizedExtension;
        }
    }
    #endregion

    #region CommonFileDialogResult Class

    /// <summary>
    /// Provides information about what the user selected in the dialog when closing it.
    /// </summary>
    public class CommonFileDialogResult
    {
        private readonly bool canceled;

        public CommonFileDialogResult(bool canceled)
        {
            this.canceled = canceled;
        }
        ///<summary>
        ///Indicates whether the dialog has been canceled by the user.
        ///</summary>
        public bool Canceled
        { get { return canceled; } }
    }
    #endregion

    /// <summary>
    /// Wraps a WinForms file dialog and owns it; disposing this wrapper disposes the wrapped
    /// dialog.
    /// </summary>
    public class FileDialog : Disposable, IFileDialog
    {
        private System.Windows.Forms.FileDialog dialog;
        private IntPtr parentWindow;

        public FileDialog(System.Windows.Forms.FileDialog dialog)
        {
            Argument.IsNotNull("dialog", dialog);
            this.dialog = dialog;
        }

        /// <summary>
        /// A null dialog converts to null instead of reaching the constructor's null check.
        /// </summary>
        public static implicit operator FileDialog(System.Windows.Forms.FileDialog dialog)
        {
            if (dialog != null)
                return new FileDialog(dialog);
            else
                return null;
        }

        public string DefaultExt
        {
            get { return dialog.DefaultExt; }
            set { dialog.DefaultExt = value; }
        }

        public string InitialDirectory
        {
            get { return dialog.InitialDirectory; }
            set { dialog.InitialDirectory = value; }
        }

        public string FileName
        {
            get { return dialog.FileName; }
            set { dialog.FileName = value; }
        }

        public string[] FileNames
        {
            get { return dialog.FileNames; }
        }

        public IntPtr ParentWindow
        {
            get { return parentWindow; }
            set { parentWindow = value; }
        }

        public string Filter
        {
            get { return dialog.Filter; }
            set { dialog.Filter = value; }
        }

        public int FilterIndex
        {
            get { return dialog.FilterIndex; }
            set { dialog.FilterIndex = value; }
        }

        public string Title
        {
            get { return dialog.Title; }
            set { dialog.Title = value; }
        }

        public DialogResult ShowDialog()
        {
            // A zero handle means no owner was set; otherwise the owner is looked up from the
            // handle, or the raw handle is wrapped when it is not a WinForms control.
            if (parentWindow == IntPtr.Zero)
                return dialog.ShowDialog();
            else
                return dialog.ShowDialog(Control.FromHandle(parentWindow) ?? (IWin32Window)new OblaLio.Core.Win32Window(parentWindow));
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The IsDisposed check keeps a second Dispose from disposing the dialog again. The
                // base call sits in finally so it runs even if disposing the dialog throws.
                if (!IsDisposed && dialog != null)
                {
                    dialog.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
    }

    /// <summary>
    /// Creates and owns its own WinForms save dialog.
    /// </summary>
    public class SaveFileDialog : FileDialog, ISaveFileDialog
    {
        public SaveFileDialog()
            : base(new System.Windows.Forms.SaveFileDialog())
        { }
    }
}
