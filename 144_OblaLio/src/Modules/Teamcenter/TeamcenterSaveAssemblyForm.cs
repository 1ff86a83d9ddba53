/*
 * Shows one editable grid row per file to be checked in, filled from a path-to-Item dictionary,
 * and builds a fresh path-to-Item dictionary from the grid cells each time Items is read. Column
 * positions are the shared contract: the constructor writes cells 0 to 5 in the same order that
 * Items, CheckForErrors and the cell-change handler read back by index. Editing an item-name cell
 * runs CheckItem, which queries Connection.Instance and sets or clears that cell's ErrorText.
 * CheckForErrors then enables Check-in only while no item-name cell carries an error. The buttons
 * close the form with OK, Cancel or Abort as their DialogResult, and SaveJT reports the checkbox.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using MELMEDEX.CAD.Teamcenter;
using MELMEDEX.CAD.Teamcenter.DataStructure;

namespace OblaLio.Modules.Teamcenter
{
    /// <summary>
    /// Summary description for TeamcenterSaveAssemblyForm.
    /// </summary>
    public class TeamcenterSaveAssemblyForm : UIBaseForm
    {
        #region Privates

        private IContainer components;
        private Button btnCheckin;
        private Button btnCancel;
        private DataGridView dgvAssemblyInfo;
        private Button btnLogout;
        private CheckBox chkJTExport;
        private DataGridViewTextBoxColumn clmFilePath;
        private DataGridViewTextBoxColumn clmFileName;
        private DataGridViewTextBoxColumn clmItemName;
        private DataGridViewTextBoxColumn clmItemRevision;
        private DataGridViewTextBoxColumn clmDatasetName;
        private DataGridViewTextBoxColumn clmDatasetDescription;

        #endregion

        /// <summary>
        /// One row a document: its path, file name, item name, revision, and its first dataset's
        /// name and description (the columns Items reads back).
        /// </summary>
        public TeamcenterSaveAssemblyForm(Dictionary<string, Item> items)
        {
            InitializeComponent();

            foreach (var pair in items)
            {
                var revision = pair.Value.Revision;
                // Only the revision's first dataset is shown; a missing revision or a null or
                // empty dataset list leaves both dataset cells as empty strings rather than null.
                var dataset = revision != null && revision.Datasets != null && revision.Datasets.Count > 0 ? revision.Datasets[0] : null;
                dgvAssemblyInfo.Rows.Add(
                    pair.Key,
                    System.IO.Path.GetFileName(pair.Key),
                    pair.Value.Name,
                    revision != null ? revision.Name : string.Empty,
                    dataset != null ? dataset.Name : string.Empty,
                    dataset != null ? dataset.Description ?? string.Empty : string.Empty);
            }

            // Runs once after filling; no cell has ErrorText yet, so Check-in starts enabled, and
            // an empty dictionary also leaves it enabled.
            CheckForErrors();
        }

        /// <summary>
        /// Returns User's Input
        /// </summary>
        public Dictionary<string, Item> Items
        {
            get
            {
                var items = new Dictionary<string, Item>();
                foreach (DataGridViewRow row in dgvAssemblyInfo.Rows)
                {
                    // Value.ToString() needs a value in every cell; the constructor writes
                    // string.Empty instead of null for a missing revision or dataset, so those
                    // cells always get a value.
                    var filePath = row.Cells[0].Value.ToString();
                    var itemName = row.Cells[2].Value.ToString();
                    var itemReversion = row.Cells[3].Value.ToString();
                    var datasetName = row.Cells[4].Value.ToString();
                    var datasetDescription = row.Cells[5].Value.ToString();

                    var systemFilesReference = new NamedReference(filePath, "ANS3OblaLioFile", false, false);

                    var dataset = new Dataset(datasetName, datasetDescription, systemFilesReference);
                    var itemRevision = new ItemRevision(itemReversion, string.Empty, null, dataset);
                    var item = new Item(itemName, string.Empty, itemRevision);
                    // Parent can only be set after both objects exist, because the Item
                    // constructor takes the revision first.
                    itemRevision.Parent = item;

                    // File paths come from the original dictionary's keys, and column 0 is
                    // read-only, so Add does not meet a duplicate key here.
                    items.Add(filePath, item);
                }

                return items;
            }
        }
        

        /// <summary>
        /// Checkbox selected?
        /// </summary>
        public bool SaveJT
        {
            get
            {
                return chkJTExport.Checked;
            }
        }

        #region Event Handlers
        private void btnCheckin_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnLogout_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        private void CheckForErrors()
        {
            foreach (DataGridViewRow row in dgvAssemblyInfo.Rows)
            {
                // Only the item-name column (index 2) is checked; ErrorText on any other cell does
                // not affect the button.
                if (!String.IsNullOrEmpty(row.Cells[2].ErrorText))
                {
                    btnCheckin.Enabled = false;
                    return;
                }
            }
            btnCheckin.Enabled = true;
        }

        private void CheckItem(DataGridViewCell cellItem)
        {
            var itemName = cellItem.Value.ToString();

            // When FindItem returns 0, the cell gets the duplicate-name error and Check-in is
            // disabled at once, without scanning the other rows.
            if (Connection.Instance.FindItem(itemName) == 0)
            {
                cellItem.ErrorText = OblaLio.Properties.Resources.TeamcenterErrorDuplicateName;
                btnCheckin.Enabled = false;
                return;
            }

            cellItem.ErrorText = String.Empty;
            // Clearing this cell does not mean the grid is clean: CheckForErrors rescans every row
            // and keeps Check-in disabled if another name still has an error.
            CheckForErrors();
        }

        private void dgvAssemblyInfo_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1 and are skipped.
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
                return;

            if (e.ColumnIndex != 2)
                return;

            var selectRow = dgvAssemblyInfo.Rows[e.RowIndex];
            CheckItem(selectRow.Cells[2]);
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// The order of columns added here fixes the indices 0 to 5 used throughout; texts, sizes
        /// and positions come from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(TeamcenterSaveAssemblyForm));
            this.btnCheckin = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.dgvAssemblyInfo = new System.Windows.Forms.DataGridView();
            this.clmFilePath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmItemRevision = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDatasetName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.clmDatasetDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnLogout = new System.Windows.Forms.Button();
            this.chkJTExport = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblyInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCheckin
            // 
            resources.ApplyResources(this.btnCheckin, "btnCheckin");
            this.btnCheckin.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCheckin.Name = "btnCheckin";
            this.btnCheckin.UseVisualStyleBackColor = true;
            this.btnCheckin.Click += new System.EventHandler(this.btnCheckin_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // dgvAssemblyInfo
            // 
            this.dgvAssemblyInfo.AllowUserToAddRows = false;
            this.dgvAssemblyInfo.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvAssemblyInfo, "dgvAssemblyInfo");
            this.dgvAssemblyInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAssemblyInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.clmFilePath,
            this.clmFileName,
            this.clmItemName,
            this.clmItemRevision,
            this.clmDatasetName,
            this.clmDatasetDescription});
            this.dgvAssemblyInfo.Name = "dgvAssemblyInfo";
            this.dgvAssemblyInfo.RowTemplate.Height = 24;
            // 
            // clmFilePath
            // 
            resources.ApplyResources(this.clmFilePath, "clmFilePath");
            this.clmFilePath.Name = "clmFilePath";
            this.clmFilePath.ReadOnly = true;
            // 
            // clmFileName
            // 
            this.clmFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.clmFileName, "clmFileName");
            this.clmFileName.Name = "clmFileName";
            this.clmFileName.ReadOnly = true;
            // 
            // clmItemName
            // 
            this.clmItemName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.clmItemName, "clmItemName");
            this.clmItemName.Name = "clmItemName";
            // 
            // clmItemRevision
            // 
            this.clmItemRevision.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.clmItemRevision, "clmItemRevision");
            this.clmItemRevision.Name = "clmItemRevision";
            // 
            // clmDatasetName
            // 
            this.clmDatasetName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.clmDatasetName, "clmDatasetName");
            this.clmDatasetName.Name = "clmDatasetName";
            // 
            // clmDatasetDescription
            // 
            this.clmDatasetDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.ColumnHeader;
            resources.ApplyResources(this.clmDatasetDescription, "clmDatasetDescription");
            this.clmDatasetDescription.Name = "clmDatasetDescription";
            // 
            // btnLogout
            // 
            resources.ApplyResources(this.btnLogout, "btnLogout");
            this.btnLogout.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnLogout.Name = "btnLogout";
            this.btnLogout.UseVisualStyleBackColor = true;
            this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
            // 
            // chkJTExport
            // 
            resources.ApplyResources(this.chkJTExport, "chkJTExport");
            this.chkJTExport.Name = "chkJTExport";
            this.chkJTExport.UseVisualStyleBackColor = true;
            // 
            // TeamcenterSaveAssemblyForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkJTExport);
            this.Controls.Add(this.btnLogout);
            this.Controls.Add(this.dgvAssemblyInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCheckin);
            this.DoubleBuffered = true;
            this.Name = "TeamcenterSaveAssemblyForm";
            ((System.ComponentModel.ISupportInitialize)(this.dgvAssemblyInfo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
