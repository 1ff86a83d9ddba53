/*
 * Provides a save dialog that switches between two back ends. When IncubatorOptions.VistaDialogs
 * is on and ApplicationHelper.IsVista holds, properties and Show/ShowDialog go to a
 * CommonSaveFileDialog; otherwise they go to the base implementation. Extra panels from allPanels
 * are shown according to the selected file type: on each file type change the panel list is
 * rebuilt from the type's display name, and each displayed panel's controls are refreshed.
 * ShowDialog also picks the starting folder from user settings or the command line.
 */
namespace OblaLio
{
    using System;
    using System.IO;
    using System.Windows.Forms;
    using OblaLio.Win32;

    public class SaveFileDialogEx : BaseFileDialogEx
    {
        /// <summary>
        /// Created in the constructor and set to null on disposal; the Try methods check for that
        /// null.
        /// </summary>
        private CommonSaveFileDialog saveDialog;

        public SaveFileDialogEx()
        {
            saveDialog = new CommonSaveFileDialog();
            saveDialog.FileTypeChanged += saveDialog_FileTypeChanged;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The IsDisposed guard means the inner dialog is released only once; the base call
                // in finally still runs if that release throws.
                if (!IsDisposed)
                {
                    if (saveDialog != null)
                        saveDialog.Dispose();
                    saveDialog = null;
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The order matters. Panels are matched against the new display name, and
        /// PrefillFilename runs last so it sees the new FileTypeExtensions.
        /// </summary>
        private void saveDialog_FileTypeChanged(object sender, EventArgs e)
        {
            uint filterIndex;
            saveDialog.GetFileTypeIndex(out filterIndex);

            string displayName;
            string extensionList;
            saveDialog.GetFileType(filterIndex, out displayName, out extensionList);
            // An extension list such as "*.png;*.jpg" becomes two entries; the first entry is what
            // FileNames appends to names that lack a standard extension.
            saveDialog.FileTypeExtensions = extensionList.Split(';');

            //update panel list
            displayedPanels.Clear();
            // All controls are hidden and displayedPanels is empty before UpdatePanels adds back
            // only the panels for this file type.
            saveDialog.HideAllControls();
            LastFilter = displayName;
            OnFilterChanged(extensionList, false);
            UpdatePanels(displayName);

            saveDialog.PrefillFilename();
        }

        private void UpdatePanels(string filter)
        {
            // IFilePanel panels with AlwaysShow or AlwaysShowOnExport are added without a filter
            // check. Other IFilePanels are added when FilterMatches accepts the display name and
            // they are not already listed. Controls that are not IFilePanel are never shown.
            foreach (Control panelControl in allPanels)
            {
                IFilePanel panel = panelControl as IFilePanel;
                if (panel != null && (panel.AlwaysShow || panel.AlwaysShowOnExport))
                {
                    displayedPanels.Add(panelControl);
                    continue;
                }
                if (panel != null && panel.FilterMatches(filter) && !displayedPanels.Contains(panelControl))
                    displayedPanels.Add(panelControl);
            }

            // The refresh runs after the list is complete, because RefreshControls ignores panels
            // that are not in displayedPanels.
            foreach (Control c in displayedPanels)
                RefreshControls(c);
        }

        public override void RefreshControls(Control panel)
        {
            if (displayedPanels.Contains(panel))
                RefreshControlsBase(saveDialog, panel);
        }

        public override string[] FileNames
        {
            get
            {
                // On the Vista path, each returned name without a standard extension gets
                // ParseExtension of FileTypeExtensions[0] appended; names that already carry one
                // are returned unchanged.
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    int numFiles = saveDialog.FileNames.Count;
                    int index = 0;
                    string[] fileNames = new string[numFiles];
                    foreach (string s in saveDialog.FileNames)
                    {
                        string ext = s;
                        if (!saveDialog.ContainsStandardExtension(s))
                            ext += saveDialog.ParseExtension(saveDialog.FileTypeExtensions[0]);
                        fileNames[index++] = ext;
                    }
                    return fileNames;
                }
                else
                    return base.FileNames;
            }
        }

        public override IntPtr ParentWindow
        {
            get
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    return saveDialog.ParentWindow;
                }
                else
                    return base.ParentWindow;
            }
            set
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    saveDialog.ParentWindow = value;
                }
                else
                    base.ParentWindow = value;
            }
        }

        /// <summary>
        /// Only the setter is overridden; on the Vista path the value becomes the dialog's initial
        /// file name.
        /// </summary>
        public override string FileName
        {
            set
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    saveDialog.InitialFileName = value;
                }
                else
                    base.FileName = value;
            }
        }


        public override string Filter
        {
            get
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    return saveDialog.Filter;
                }
                else
                    return base.Filter;
            }
            set
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    saveDialog.Filter = value;
                }
                else
                    base.Filter = value;
            }
        }

        public override int FilterIndex
        {
            get
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    uint index;
                    saveDialog.GetFileTypeIndex(out index);
                    return (int)index;
                }
                else
                    return base.FilterIndex;
            }
            set
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    // The int is cast to uint unchecked, so for example -1 becomes 4294967295.
                    saveDialog.SetFileTypeIndex((uint)value);
                }
                else
                    base.FilterIndex = value;
            }
        }

        public override bool Show()
        {
            if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
            {
                // Unlike ShowDialog, this path sets no folder, controls or bindings before or
                // after showing the dialog.
                return !saveDialog.ShowDialog().Canceled;
            }
            else
            {
                // The legacy path updates panels with an empty filter, passes OFNStruct to the
                // Win32 GetSaveFileName call and returns its success.
                UnsafeNativeMethods.OpenFileName ofn = OFNStruct;
                UpdatePanels(string.Empty);
                return UnsafeNativeMethods.GetSaveFileName(ref ofn);
            }
        }

        /// <summary>
        /// The saved default location wins only when UseDefaultSave is on and the folder is
        /// non-empty and exists. Otherwise a non-empty command-line directory is used; otherwise
        /// InitialDirectory is left as it is.
        /// </summary>
        public override DialogResult ShowDialog()
        {
            //select the default save location if it's turned on, and exists
            if (UserSettings.Default.UseDefaultSave && !string.IsNullOrEmpty(UserSettings.Default.DefaultSaveLocation) 
                && System.IO.Directory.Exists(UserSettings.Default.DefaultSaveLocation))
            {
                InitialDirectory = UserSettings.Default.DefaultSaveLocation;
            }
            else if (!string.IsNullOrEmpty(CommandLine.Instance.DefaultSaveDirectory))
            {
                InitialDirectory = CommandLine.Instance.DefaultSaveDirectory;
            }

            if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
            {
                // Events and controls are set up and then all hidden, so
                // UpdatePanels(string.Empty) below decides which panels start visible: those
                // marked always-show plus any whose FilterMatches accepts an empty name.
                saveDialog.InitializeEvents();
                saveDialog.SetControls(allPanels);
                saveDialog.HideAllControls();

                if (!String.IsNullOrEmpty(InitialDirectory))
                {
                    saveDialog.SetFolder(InitialDirectory);
                }

                UpdatePanels(string.Empty);
                // The call blocks until the dialog closes. Bindings are then updated whatever the
                // result, and only Canceled maps to DialogResult.Cancel.
                CommonFileDialogResult result = saveDialog.ShowDialog();
                //do bindings after load is complete.
                UpdateBindings(true, null, null);
                if (result.Canceled)
                    return DialogResult.Cancel;
                return DialogResult.OK;
            }
            else
            {
                return base.ShowDialog();
            }
        }

        /// <summary>
        /// Title is declared without override, so a call through a base-class reference reaches
        /// base.Title and never the Vista dialog.
        /// </summary>
        public string Title
        {
            get
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    return saveDialog.Title;
                }
                else
                    return base.Title;
            }
            set
            {
                if (IncubatorOptions.VistaDialogs && ApplicationHelper.IsVista)
                {
                    saveDialog.Title = value;
                }
                else
                    base.Title = value;
            }
        }

        /// <summary>
        /// These three helpers do nothing once disposal has cleared saveDialog.
        /// </summary>
        public void TryUpdateComboBox(Control c)
        {
            if (saveDialog != null)
                saveDialog.UpdateComboBox(c);
        }

        public void TryUpdateControlText(Control c, string text)
        {
            if (saveDialog != null)
                saveDialog.UpdateControlText(c, text);
        }

        public void TryEnableControl(Control c, bool enable)
        {
            if (saveDialog != null)
                saveDialog.EnableControl(c, enable);
        }
    }
}
