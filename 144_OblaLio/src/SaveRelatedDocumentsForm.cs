/*
 * Shows a dialog that lists documents to be saved together. Each row pairs a document with a
 * target folder and a base name, and the user can retarget rows before the results are read back.
 * The constructor fills the list from a document-to-path map. DocumentFilePaths and FilePaths
 * rebuild full paths from the row text on every read, so edits made through Browse show up in
 * them. Browse retargets one selected row through a save-file prompt, or other selections through
 * a folder prompt. It uses GetNonconflictingName to append a counter when a target is already
 * taken, and it shades renamed rows yellow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using OblaLio.Api.V19;
using OblaLio.Properties;
using OblaLio.UserInterface;
using Session = OblaLio.UserInterface.Session;


namespace OblaLio
{
    /// <summary>
    /// Each row holds one document, in its Tag. The file name without extension is the item text,
    /// and the folder is sub-item 1. The full path is rebuilt with the OblaLio extension.
    /// </summary>
    internal class SaveRelatedDocumentsForm : UIBaseForm
    {
        private System.Windows.Forms.CheckBox checkBoxSavAsCopy;
        private System.Windows.Forms.Button buttonDeselectAll;
        private System.Windows.Forms.Button buttonSelectAll;
        private System.Windows.Forms.Button buttonBrowse;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewFiles;

        /// <summary>
        /// The extension is stripped here and later replaced by the OblaLio extension. A path such
        /// as "x.tmp" therefore comes back as x plus that extension.
        /// </summary>
        public SaveRelatedDocumentsForm(IDictionary<IDocument, string> docPaths, bool saveAsCopy) {
            InitializeComponent();
            InitializeViewFiles(docPaths);
            // This overrides the designer default, which leaves the box checked.
            checkBoxSavAsCopy.Checked = saveAsCopy;
        }

        void InitializeViewFiles(IDictionary<IDocument, string> docPaths) {

            // The extension is dropped when a path is split, so rows store only a folder and a
            // bare name.
            foreach (KeyValuePair<IDocument, string> kvp in docPaths) {
                ListViewItem item = new ListViewItem();
                item.Tag = kvp.Key;
                SetFileNameAndPath(item, Path.GetDirectoryName(kvp.Value),
                                   Path.GetFileNameWithoutExtension(kvp.Value));
                listViewFiles.Items.Add(item);
            }
        }

        /// <summary>
        /// This is rebuilt from the rows on each read. Each row's Tag supplies the key, and its
        /// current folder, name and OblaLio extension supply the value.
        /// </summary>
        public IDictionary<IDocument, string> DocumentFilePaths {
            get {
                Dictionary<IDocument, string> documentFilePaths = new Dictionary<IDocument, string>(listViewFiles.Items.Count);
                foreach (ListViewItem item in listViewFiles.Items) {
                    documentFilePaths.Add((IDocument)item.Tag, GetFilePath(item));
                }
                return documentFilePaths;
            }
        }

        /// <summary>
        /// This maps each current path to itself and is used as a set of taken paths.
        /// Dictionary.Add throws ArgumentException if two rows resolve to the same path.
        /// </summary>
        public IDictionary<string, string> FilePaths {
            get {
                Dictionary<string, string> filePaths = new Dictionary<string, string>(listViewFiles.Items.Count);
                foreach (ListViewItem item in listViewFiles.Items) {
                    filePaths.Add(GetFilePath(item), GetFilePath(item));
                }
                return filePaths;
            }
        }

        /// <summary>
        /// The folder is added after the text is set, so it sits at sub-item index 1, which is
        /// where GetFilePath reads it.
        /// </summary>
        static void SetFileNameAndPath(ListViewItem item, string path, string name) {
            item.SubItems.Clear();
            item.Text = name;
            item.SubItems.Add(path);
        }

        static string GetFilePath(ListViewItem item) {
            // For example, folder "C:\docs" with item text "part" gives "C:\docs\part" followed by
            // the OblaLio extension.
            return CombineFileNameAndPath(item.SubItems[1].Text, item.Text);
        }

        static string CombineFileNameAndPath(string path, string name) {
            return Path.Combine(path, name + FileName.OblaLioFileExtension);
        }

        void buttonSelectAll_Click(object sender, System.EventArgs e) {
            // BeginUpdate and EndUpdate hold off repainting until every row is selected, instead
            // of redrawing once per row.
            listViewFiles.BeginUpdate();
            foreach (ListViewItem item in listViewFiles.Items)
                item.Selected = true;
            listViewFiles.EndUpdate();
        }

        void buttonDeselectAll_Click(object sender, System.EventArgs e) {
            listViewFiles.SelectedItems.Clear();
        }

        void buttonBrowse_Click(object sender, System.EventArgs e) {
            IList<ListViewItem> itemsRenamed = new List<ListViewItem>();
            bool aReferenceFileNameWasChanged = false;

            // Exactly one row takes the save-file prompt. Zero rows or several rows take the
            // folder prompt, and with zero rows that loop does nothing.
            if (listViewFiles.SelectedItems.Count == 1) {
                ListViewItem itemToBeReplaced = null;
                // With one selected item, this loop only fetches that item.
                foreach (ListViewItem item in listViewFiles.SelectedItems)
                    itemToBeReplaced = item;
                if (itemToBeReplaced == null)
                    return;

                string saveAsFilePath;
                if (!FileHelper.TryGetSaveFileNameFromUser(GetFilePath(itemToBeReplaced), out saveAsFilePath))
                    return;
                string baseName = Path.GetFileNameWithoutExtension(saveAsFilePath);
                // Conflicts are only checked when other rows exist. Passing true skips the disk
                // check, so only the paths of rows count as taken. The row's own current path is
                // in FilePaths, but the oldPath comparison keeps the row from clashing with
                // itself.
                if (listViewFiles.Items.Count > 1) {
                    if (GetNonconflictingName(GetFilePath(itemToBeReplaced), Path.GetDirectoryName(saveAsFilePath),
                        Path.GetFileNameWithoutExtension(saveAsFilePath), FilePaths, true, out baseName)) {
                        aReferenceFileNameWasChanged = true;
                        itemsRenamed.Add(itemToBeReplaced);
                    }
                }
                SetFileNameAndPath(itemToBeReplaced, Path.GetDirectoryName(saveAsFilePath), baseName);
            } else {
                FolderBrowserDialogEx folderBrowserDialog = new FolderBrowserDialogEx();
                // The set is taken before any row moves and is updated as each row moves, so later
                // rows in the loop see the new paths of earlier rows. Old paths also stay in the
                // set.
                IDictionary<string, string> uniqueNames = FilePaths;
                
                if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK) {
                    string newPath = folderBrowserDialog.SelectedPath;
                    if (string.IsNullOrEmpty(newPath))
                        return;

                    foreach (ListViewItem item in listViewFiles.SelectedItems) {
                        string oldName = item.Text;
                        string newName = oldName;
                        // The out parameter always overwrites newName, either with oldName
                        // unchanged or with a numbered variant.
                        if (GetNonconflictingName(GetFilePath(item), newPath, oldName, uniqueNames, false, out newName)) {
                            aReferenceFileNameWasChanged = true;
                            itemsRenamed.Add(item);
                        }
                        string newFilePath = CombineFileNameAndPath(newPath, newName);
                        // This path is either absent or the row's own current path, so the indexer
                        // is used instead of Add.
                        uniqueNames[newFilePath] = newFilePath;
                        item.Name = newName;
                        SetFileNameAndPath(item, newPath, newName);
                    }
                }
            }

            // Only rows that received a numbered name are shaded. One status message covers all of
            // them.
            if (aReferenceFileNameWasChanged) {
                Session.Current.StatusQueue.ReportStatus(Resources.ReferenceFilesRenamed, StatusMessageType.Information);
                foreach (ListViewItem item in itemsRenamed) {
                    item.BackColor = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// This returns true with a numbered name when the target differs from oldPath and is
        /// either taken in usedNames or, unless conflicts are allowed, present on disk. The counter
        /// starts at 1 and rises until both checks pass. For example, if "D:\out\part" plus the
        /// extension is taken and "part1" is free, goodName is "part1". Otherwise it returns false
        /// and newName unchanged.
        /// </summary>
        bool GetNonconflictingName(string oldPath, string newPath, string newName, IDictionary<string, string> usedNames, bool allowExistingFileConflicts, out string goodName) {
            if (CombineFileNameAndPath(newPath, newName) != oldPath &&
                    (usedNames.ContainsKey(CombineFileNameAndPath(newPath, newName)) ||
                    FileExists(newPath, newName, allowExistingFileConflicts))) {
                // attempt to create a new unique name by appending numbers
                int i = 1;
                while (usedNames.ContainsKey(CombineFileNameAndPath(newPath, newName + i))
                                || FileExists(newPath, newName + i, allowExistingFileConflicts)) {
          
                    ++i;
                }
                newName += i;
                goodName = newName;
                return true;
            }
            goodName = newName;
            return false;
        }

        /// <summary>
        /// When allowFileNameConflicts is true, the disk is never checked and the result is false.
        /// </summary>
        bool FileExists(string newPath, string newName, bool allowFileNameConflicts) {
            if (allowFileNameConflicts)
                return false;
            if (File.Exists(CombineFileNameAndPath(newPath, newName)))
                return true;
            return false;
        }

        private void listViewFiles_DoubleClick(object sender, System.EventArgs e) {
            // Routing only single selections here means a double-click always reaches the
            // save-file branch of Browse.
            if (listViewFiles.SelectedItems.Count == 1) {
                this.buttonBrowse_Click(sender, e);
            }
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        void InitializeComponent() {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveRelatedDocumentsForm));
            this.checkBoxSavAsCopy = new System.Windows.Forms.CheckBox();
            this.buttonDeselectAll = new System.Windows.Forms.Button();
            this.buttonSelectAll = new System.Windows.Forms.Button();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.listViewFiles = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // checkBoxSavAsCopy
            // 
            this.checkBoxSavAsCopy.AccessibleDescription = null;
            this.checkBoxSavAsCopy.AccessibleName = null;
            resources.ApplyResources(this.checkBoxSavAsCopy, "checkBoxSavAsCopy");
            this.checkBoxSavAsCopy.BackgroundImage = null;
            this.checkBoxSavAsCopy.Checked = true;
            this.checkBoxSavAsCopy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSavAsCopy.Font = null;
            this.checkBoxSavAsCopy.Name = "checkBoxSavAsCopy";
            this.checkBoxSavAsCopy.UseVisualStyleBackColor = true;
            // 
            // buttonDeselectAll
            // 
            this.buttonDeselectAll.AccessibleDescription = null;
            this.buttonDeselectAll.AccessibleName = null;
            resources.ApplyResources(this.buttonDeselectAll, "buttonDeselectAll");
            this.buttonDeselectAll.BackgroundImage = null;
            this.buttonDeselectAll.Font = null;
            this.buttonDeselectAll.Name = "buttonDeselectAll";
            this.buttonDeselectAll.UseVisualStyleBackColor = true;
            this.buttonDeselectAll.Click += new System.EventHandler(this.buttonDeselectAll_Click);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.AccessibleDescription = null;
            this.buttonSelectAll.AccessibleName = null;
            resources.ApplyResources(this.buttonSelectAll, "buttonSelectAll");
            this.buttonSelectAll.BackgroundImage = null;
            this.buttonSelectAll.Font = null;
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.UseVisualStyleBackColor = true;
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonSelectAll_Click);
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AccessibleDescription = null;
            this.buttonBrowse.AccessibleName = null;
            resources.ApplyResources(this.buttonBrowse, "buttonBrowse");
            this.buttonBrowse.BackgroundImage = null;
            this.buttonBrowse.Font = null;
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // buttonCancel
            // 
            this.buttonCancel.AccessibleDescription = null;
            this.buttonCancel.AccessibleName = null;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.BackgroundImage = null;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Font = null;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Font = null;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // listViewFiles
            // 
            this.listViewFiles.AccessibleDescription = null;
            this.listViewFiles.AccessibleName = null;
            resources.ApplyResources(this.listViewFiles, "listViewFiles");
            this.listViewFiles.BackgroundImage = null;
            this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3});
            this.listViewFiles.Font = null;
            this.listViewFiles.FullRowSelect = true;
            this.listViewFiles.HideSelection = false;
            this.listViewFiles.Name = "listViewFiles";
            this.listViewFiles.UseCompatibleStateImageBehavior = false;
            this.listViewFiles.View = System.Windows.Forms.View.Details;
            this.listViewFiles.DoubleClick += new System.EventHandler(this.listViewFiles_DoubleClick);
            // 
            // SaveRelatedDocumentsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.checkBoxSavAsCopy);
            this.Controls.Add(this.buttonDeselectAll);
            this.Controls.Add(this.buttonSelectAll);
            this.Controls.Add(this.buttonBrowse);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.listViewFiles);
            this.Font = null;
            this.Icon = null;
            this.Name = "SaveRelatedDocumentsForm";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// This enables Browse only while at least one row is selected.
        /// </summary>
        private void UpdateBrowseButton(object sender, EventArgs e) {
            if (listViewFiles.SelectedItems.Count < 1)
                buttonBrowse.Enabled = false;
            else
                buttonBrowse.Enabled = true;
        }


        #endregion
    }
}
