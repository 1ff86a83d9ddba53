using System;
using System.Windows.Forms;
using OblaLio.Properties;

namespace OblaLio.Forms
{
    /// <summary>
    /// Dialog displaying the documents that are modified and asking the user
    /// if they would like to resolve the modifications
    /// </summary>
    internal class SaveModifiedForm : UIBaseForm
    {

        readonly ColumnHeader columnHeader;
        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private Button buttonYes;
        private Button buttonNo;
        private Button buttonCancel;
        private ListView listView;


        /// <summary>
        /// Initializes a new instance of the SaveModifiedForm class.
        /// </summary>
        public SaveModifiedForm()
        {
            // Yes, No and Cancel carry matching DialogResult values, so a click closes a modal
            // dialog with that result. Enter maps to Yes and Escape to Cancel.
            this.InitializeComponent();
        }

        /// <summary>
        /// Lists the modified documents, then the modified scripts (by file path), one a row in a
        /// single column as wide as the form.
        /// </summary>
        public SaveModifiedForm(System.Collections.Generic.ICollection<IDocument> modified,
            System.Collections.Generic.ICollection<ScriptEditorContracts.ViewModels.IDocumentEditorViewModel> scripts)
            : this()
        {
            columnHeader = new ColumnHeader { Width = Width - 40 };
            listView.View = System.Windows.Forms.View.Details;
            listView.HeaderStyle = ColumnHeaderStyle.None;
            listView.Columns.Add(columnHeader);
            foreach (IDocument document in modified)
                listView.Items.Add(document.ToString());
            // Scripts may be null: then only documents are listed.
            if (scripts != null)
            {
                foreach (ScriptEditorContracts.ViewModels.IDocumentEditorViewModel script in scripts)
                    listView.Items.Add(script.Path);
            }
        }

        /// <summary>
        /// Resizes the "Document Changed" column when the form is resized.
        /// </summary>
        /// <param name="e">
        /// A <see cref="T:System.EventArgs"/> that contains the event data.
        /// </param>
        protected override void OnResize(EventArgs e)
        {
            // The column follows the form width minus 40, e.g. 440 for a form 480 wide. This is
            // skipped while either field is null.
            base.OnResize(e);
            if (this.listView != null && this.columnHeader != null)
            {
                columnHeader.Width = Width - 40;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// True if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify the contents of
        /// this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveModifiedForm));
            this.label1 = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listView = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // buttonYes
            // 
            resources.ApplyResources(this.buttonYes, "buttonYes");
            this.buttonYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.UseVisualStyleBackColor = true;
            // 
            // buttonNo
            // 
            resources.ApplyResources(this.buttonNo, "buttonNo");
            this.buttonNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // listView
            // 
            resources.ApplyResources(this.listView, "listView");
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.MultiSelect = false;
            this.listView.Name = "listView";
            this.listView.ShowItemToolTips = true;
            this.listView.TabStop = false;
            this.listView.UseCompatibleStateImageBehavior = false;
            // 
            // SaveModifiedForm
            // 
            this.AcceptButton = this.buttonYes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.listView);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.label1);
            this.Name = "SaveModifiedForm";
            this.ShowIcon = true;
            this.Text = global::OblaLio.Properties.Settings.Default.ApplicationTitle;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
