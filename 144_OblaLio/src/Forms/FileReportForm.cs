/*
 * Dialog that writes a where-used report for one file or for every matching file in a folder,
 * listing the packages that depend on each. The file and folder properties keep the radio buttons
 * and the enabled text boxes in step, and Show checks the input before starting a worker thread.
 * The worker reads control state back on the UI thread, writes each target and its dependents to a
 * temporary text file, opens it in Notepad and deletes it once Notepad exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Forms;
using OblaLio.Properties;
using OblaLio.UserInterface;
using OblaLio;

namespace OblaLio.Forms
{
    public class FileReportForm : UIBaseForm
    {
        /// <summary>
        /// Wildcard for files with the application's extension, used both for the folder listing
        /// and for the dependency search scope.
        /// </summary>
        static readonly string OblaLioFilePattern = "*" + FileName.OblaLioFileExtension;

        private System.ComponentModel.IContainer components;
        private FolderBrowserDialog folderBrowserDialog;
        private TextBox textBoxFolderPath;
        private TextBox textBoxFilePath;
        private Button buttonBrowseFolder;
        private Button buttonBrowseFile;
        private CheckBox checkBoxIncludeSubFolders;
        private ListBox listBoxReportType;
        private RadioButton radioButtonOneFile;
        private RadioButton radioButtonAllFiles;
        private GroupBox groupBoxTargets;
        private OpenFileDialog openFileDialog;
        private Button buttonCancel;
        private Button buttonShow;
        private ListBox listBoxDepType;
        private GroupBox groupBoxOptions;
        private Label label2;
        private Label label1;

        public FileReportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting FilePath clicks the single-file radio button, so the form opens in single-file
        /// mode; setting Text on each list box selects its only item.
        /// </summary>
        private void FileReportForm_Load(object sender, EventArgs e)
        {
            FilePath = String.Empty;
            listBoxDepType.Text = "All";
            listBoxReportType.Text = "Where Used";
        }

        /// <summary>
        /// The setter clicks the single-file radio button before storing the text, so assigning a
        /// path also switches the mode and enables the file box.
        /// </summary>
        private string FilePath
        {
            get { return textBoxFilePath.Text; }
            set
            {
                radioButtonOneFile.PerformClick();
                textBoxFilePath.Text = value;
            }
        }

        /// <summary>
        /// Like FilePath, assigning switches to all-files mode through the radio button's Click
        /// handler.
        /// </summary>
        private string FolderPath
        {
            get { return textBoxFolderPath.Text; }
            set
            {
                radioButtonAllFiles.PerformClick();
                textBoxFolderPath.Text = value;
            }
        }

        private void buttonBrowseFolder_Click(object sender, EventArgs e)
        {
            folderBrowserDialog.SelectedPath = FolderPath;
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The file box is cleared through its Text directly, because going through
                // FilePath would click the single-file button and undo the folder mode set next.
                textBoxFilePath.Text = String.Empty;
                FolderPath = folderBrowserDialog.SelectedPath;
            }
        }

        private void buttonBrowseFile_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                FilePath = openFileDialog.FileName;
                // Written to the text box directly so the mode stays single-file; this folder then
                // becomes the search scope for the report.
                textBoxFolderPath.Text = Path.GetDirectoryName(FilePath);
            }
        }

        /// <summary>
        /// Enables the file box in single-file mode, otherwise the folder box and the subfolder
        /// check box.
        /// </summary>
        void SetSingleFile(bool on)
        {
            textBoxFilePath.Enabled = on;
            textBoxFolderPath.Enabled = checkBoxIncludeSubFolders.Enabled = !on;
        }

        private void radioButtonOneFile_Click(object sender, EventArgs e)
        {
            SetSingleFile(true);
        }

        private void radioButtonAllFiles_Click(object sender, EventArgs e)
        {
            SetSingleFile(false);
        }

        private void buttonShow_Click(object sender, EventArgs e)
        {
            var depType = listBoxDepType.Text;
            var reportType = listBoxReportType.Text;

            // Only the All dependency type with the Where Used report is handled; any other pair
            // throws.
            if (depType != "All" || reportType != "Where Used")
            {
                throw new NotSupportedException();
            }

            ShowWhereUsedReport();
        }

        private void ShowWhereUsedReport()
        {
            // Checks only the path for the selected mode; an empty one shows a message and no
            // thread is started.
            if (radioButtonOneFile.Checked ? String.IsNullOrEmpty(FilePath) : String.IsNullOrEmpty(FolderPath))
            {
                UIMessageBox.Show(this, Properties.Resources.FileReportFormPleaseSpecifyFile);
                return;
            }

            // The report runs off the UI thread so the dialog stays responsive while searching and
            // while Notepad is open.
            new System.Threading.Thread(ExecuteWhereUsed).Start();
        }

        private void ExecuteWhereUsed()
        {
            // Every exception is caught and dropped, so a failure anywhere ends the report with no
            // message.
            try
            {
                SearchScope scope = default(SearchScope);
                ICollection<FileInfo> targets = null;
                // Invoke runs this on the UI thread and blocks until it finishes, so scope and
                // targets are set before they are used below.
                Invoke((MethodInvoker)delegate
                {
                    var searchOption = checkBoxIncludeSubFolders.Checked ?
                        SearchOption.AllDirectories :
                        SearchOption.TopDirectoryOnly;
                    // An empty folder box falls back to the file's directory, e.g.
                    // D:\work\part.ext gives the root D:\work; any text in the folder box wins,
                    // even in single-file mode.
                    scope = new SearchScope(String.IsNullOrEmpty(FolderPath) ? Path.GetDirectoryName(Path.GetFullPath(FilePath)) : FolderPath, OblaLioFilePattern, searchOption);
                    targets = ReportTargets;
                });

                string tempPath = Path.GetTempFileName();
                try
                {
                    using (var fileReport = new StreamWriter(tempPath))
                    {
                        foreach (FileInfo info in targets)
                        {
                            WhereUsed(scope, info.FullName, fileReport);
                        }
                    }

                    // WaitForExit holds this worker thread until Notepad closes, so the temporary
                    // file is not deleted while open; a null process means it is deleted at once.
                    Process process = Process.Start("notepad", tempPath);
                    if (process != null) process.WaitForExit();
                }
                finally
                {
                    File.Delete(tempPath);
                }
            }
            catch { }
        }

        /// <summary>
        /// In all-files mode lists only the folder's top level, whatever the subfolder box says;
        /// that box only widens the scope searched for dependents.
        /// </summary>
        private ICollection<FileInfo> ReportTargets
        {
            get
            {
                if (radioButtonAllFiles.Checked)
                {
                    DirectoryInfo di = new DirectoryInfo(FolderPath);
                    return di.GetFiles(OblaLioFilePattern, SearchOption.TopDirectoryOnly);
                }

                return CollectionHelper.Create(new FileInfo(FilePath));
            }
        }

        private static FilePackageDatabase PackageDatabase
        {
            get { return FilePackageDatabase.Instance; }
        }
 
        /// <summary>
        /// Writes the target path on one line, then each dependent's path on its own line indented
        /// by a tab.
        /// </summary>
        private static void WhereUsed(SearchScope scope, string targetPath, StreamWriter writer)
        {
            writer.WriteLine(targetPath);

            var dependencies = PackageDatabase.FindDependents(scope, targetPath);
            foreach (IDocPackage dependent in dependencies)
            {
                writer.Write('\t');
                writer.WriteLine(dependent.Path);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.textBoxFolderPath = new System.Windows.Forms.TextBox();
            this.textBoxFilePath = new System.Windows.Forms.TextBox();
            this.buttonBrowseFolder = new System.Windows.Forms.Button();
            this.buttonBrowseFile = new System.Windows.Forms.Button();
            this.checkBoxIncludeSubFolders = new System.Windows.Forms.CheckBox();
            this.listBoxReportType = new System.Windows.Forms.ListBox();
            this.radioButtonOneFile = new System.Windows.Forms.RadioButton();
            this.radioButtonAllFiles = new System.Windows.Forms.RadioButton();
            this.groupBoxTargets = new System.Windows.Forms.GroupBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonShow = new System.Windows.Forms.Button();
            this.listBoxDepType = new System.Windows.Forms.ListBox();
            this.groupBoxOptions = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxTargets.SuspendLayout();
            this.groupBoxOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxFolderPath
            // 
            this.textBoxFolderPath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxFolderPath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.textBoxFolderPath.Location = new System.Drawing.Point(85, 57);
            this.textBoxFolderPath.Name = "textBoxFolderPath";
            this.textBoxFolderPath.Size = new System.Drawing.Size(325, 20);
            this.textBoxFolderPath.TabIndex = 2;
            // 
            // textBoxFilePath
            // 
            this.textBoxFilePath.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBoxFilePath.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.textBoxFilePath.Location = new System.Drawing.Point(85, 31);
            this.textBoxFilePath.Name = "textBoxFilePath";
            this.textBoxFilePath.Size = new System.Drawing.Size(325, 20);
            this.textBoxFilePath.TabIndex = 1;
            // 
            // buttonBrowseFolder
            // 
            this.buttonBrowseFolder.AutoSize = true;
            this.buttonBrowseFolder.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowseFolder.Location = new System.Drawing.Point(406, 43);
            this.buttonBrowseFolder.Name = "buttonBrowseFolder";
            this.buttonBrowseFolder.Size = new System.Drawing.Size(26, 23);
            this.buttonBrowseFolder.TabIndex = 3;
            this.buttonBrowseFolder.Text = "...";
            this.buttonBrowseFolder.UseVisualStyleBackColor = true;
            this.buttonBrowseFolder.Click += new System.EventHandler(this.buttonBrowseFolder_Click);
            // 
            // buttonBrowseFile
            // 
            this.buttonBrowseFile.AutoSize = true;
            this.buttonBrowseFile.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonBrowseFile.Location = new System.Drawing.Point(406, 16);
            this.buttonBrowseFile.Name = "buttonBrowseFile";
            this.buttonBrowseFile.Size = new System.Drawing.Size(26, 23);
            this.buttonBrowseFile.TabIndex = 1;
            this.buttonBrowseFile.Text = "...";
            this.buttonBrowseFile.UseVisualStyleBackColor = true;
            this.buttonBrowseFile.Click += new System.EventHandler(this.buttonBrowseFile_Click);
            // 
            // checkBoxIncludeSubFolders
            // 
            this.checkBoxIncludeSubFolders.AutoSize = true;
            this.checkBoxIncludeSubFolders.Location = new System.Drawing.Point(320, 72);
            this.checkBoxIncludeSubFolders.Name = "checkBoxIncludeSubFolders";
            this.checkBoxIncludeSubFolders.Size = new System.Drawing.Size(112, 17);
            this.checkBoxIncludeSubFolders.TabIndex = 4;
            this.checkBoxIncludeSubFolders.Text = "&Include subfolders";
            this.checkBoxIncludeSubFolders.UseVisualStyleBackColor = true;
            // 
            // listBoxReportType
            // 
            this.listBoxReportType.FormattingEnabled = true;
            this.listBoxReportType.Items.AddRange(new object[] {
            "Where Used"});
            this.listBoxReportType.Location = new System.Drawing.Point(90, 28);
            this.listBoxReportType.Name = "listBoxReportType";
            this.listBoxReportType.Size = new System.Drawing.Size(88, 17);
            this.listBoxReportType.TabIndex = 1;
            // 
            // radioButtonOneFile
            // 
            this.radioButtonOneFile.AutoSize = true;
            this.radioButtonOneFile.Checked = true;
            this.radioButtonOneFile.Location = new System.Drawing.Point(9, 22);
            this.radioButtonOneFile.Name = "radioButtonOneFile";
            this.radioButtonOneFile.Size = new System.Drawing.Size(41, 17);
            this.radioButtonOneFile.TabIndex = 0;
            this.radioButtonOneFile.TabStop = true;
            this.radioButtonOneFile.Text = "&File";
            this.radioButtonOneFile.UseVisualStyleBackColor = true;
            this.radioButtonOneFile.Click += new System.EventHandler(this.radioButtonOneFile_Click);
            // 
            // radioButtonAllFiles
            // 
            this.radioButtonAllFiles.AutoSize = true;
            this.radioButtonAllFiles.Location = new System.Drawing.Point(9, 46);
            this.radioButtonAllFiles.Name = "radioButtonAllFiles";
            this.radioButtonAllFiles.Size = new System.Drawing.Size(60, 17);
            this.radioButtonAllFiles.TabIndex = 2;
            this.radioButtonAllFiles.Text = "&All Files";
            this.radioButtonAllFiles.UseVisualStyleBackColor = true;
            this.radioButtonAllFiles.Click += new System.EventHandler(this.radioButtonAllFiles_Click);
            // 
            // groupBoxTargets
            // 
            this.groupBoxTargets.Controls.Add(this.radioButtonOneFile);
            this.groupBoxTargets.Controls.Add(this.radioButtonAllFiles);
            this.groupBoxTargets.Controls.Add(this.checkBoxIncludeSubFolders);
            this.groupBoxTargets.Controls.Add(this.buttonBrowseFolder);
            this.groupBoxTargets.Controls.Add(this.buttonBrowseFile);
            this.groupBoxTargets.Location = new System.Drawing.Point(10, 12);
            this.groupBoxTargets.Name = "groupBoxTargets";
            this.groupBoxTargets.Size = new System.Drawing.Size(441, 96);
            this.groupBoxTargets.TabIndex = 0;
            this.groupBoxTargets.TabStop = false;
            this.groupBoxTargets.Text = "Target";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(376, 187);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Close";
            // 
            // buttonShow
            // 
            this.buttonShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonShow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonShow.Location = new System.Drawing.Point(10, 187);
            this.buttonShow.Name = "buttonShow";
            this.buttonShow.Size = new System.Drawing.Size(75, 23);
            this.buttonShow.TabIndex = 4;
            this.buttonShow.Text = "&Show";
            this.buttonShow.Click += new System.EventHandler(this.buttonShow_Click);
            // 
            // listBoxDepType
            // 
            this.listBoxDepType.FormattingEnabled = true;
            this.listBoxDepType.Items.AddRange(new object[] {
            "All"});
            this.listBoxDepType.Location = new System.Drawing.Point(295, 30);
            this.listBoxDepType.Name = "listBoxDepType";
            this.listBoxDepType.Size = new System.Drawing.Size(88, 17);
            this.listBoxDepType.TabIndex = 3;
            // 
            // groupBoxOptions
            // 
            this.groupBoxOptions.Controls.Add(this.label2);
            this.groupBoxOptions.Controls.Add(this.label1);
            this.groupBoxOptions.Controls.Add(this.listBoxDepType);
            this.groupBoxOptions.Controls.Add(this.listBoxReportType);
            this.groupBoxOptions.Location = new System.Drawing.Point(10, 114);
            this.groupBoxOptions.Name = "groupBoxOptions";
            this.groupBoxOptions.Size = new System.Drawing.Size(441, 62);
            this.groupBoxOptions.TabIndex = 3;
            this.groupBoxOptions.TabStop = false;
            this.groupBoxOptions.Text = "Options";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(94, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Dependency type:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Report type:";
            // 
            // FileReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(462, 222);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonShow);
            this.Controls.Add(this.textBoxFilePath);
            this.Controls.Add(this.textBoxFolderPath);
            this.Controls.Add(this.groupBoxTargets);
            this.Controls.Add(this.groupBoxOptions);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FileReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "File Report";
            this.Load += new System.EventHandler(this.FileReportForm_Load);
            this.groupBoxTargets.ResumeLayout(false);
            this.groupBoxTargets.PerformLayout();
            this.groupBoxOptions.ResumeLayout(false);
            this.groupBoxOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
