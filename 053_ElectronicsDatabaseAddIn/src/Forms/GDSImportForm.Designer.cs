namespace ElectronicsDatabaseAddIn.Forms
{
  partial class GDSImportForm
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GDSImportForm));
      this.Cancel_button = new System.Windows.Forms.Button();
      this.OK_button = new System.Windows.Forms.Button();
      this.ImportStackupButton = new System.Windows.Forms.Button();
      this.LayersGroupBox = new System.Windows.Forms.GroupBox();
      this.LayersDataGridView = new System.Windows.Forms.DataGridView();
      this.GDSImportStatusStrip = new System.Windows.Forms.StatusStrip();
      this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripStatusLabel();
      this.GDSImportToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
      this.GDSImportErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
      this.LayersGroupBox.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.LayersDataGridView)).BeginInit();
      this.GDSImportStatusStrip.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.GDSImportErrorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // Cancel_button
      // 
      this.Cancel_button.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Cancel_button.Location = new System.Drawing.Point(556, 437);
      this.Cancel_button.Name = "Cancel_button";
      this.Cancel_button.Size = new System.Drawing.Size(75, 23);
      this.Cancel_button.TabIndex = 5;
      this.Cancel_button.Text = "Cancel";
      this.Cancel_button.UseVisualStyleBackColor = true;
      // 
      // OK_button
      // 
      this.OK_button.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.OK_button.Location = new System.Drawing.Point(475, 437);
      this.OK_button.Name = "OK_button";
      this.OK_button.Size = new System.Drawing.Size(75, 23);
      this.OK_button.TabIndex = 4;
      this.OK_button.Text = "OK";
      this.OK_button.UseVisualStyleBackColor = true;
      // 
      // ImportStackupButton
      // 
      this.ImportStackupButton.Location = new System.Drawing.Point(13, 13);
      this.ImportStackupButton.Name = "ImportStackupButton";
      this.ImportStackupButton.Size = new System.Drawing.Size(99, 23);
      this.ImportStackupButton.TabIndex = 6;
      this.ImportStackupButton.Text = "Import Stackup...";
      this.ImportStackupButton.UseVisualStyleBackColor = true;
      this.ImportStackupButton.Click += new System.EventHandler(this.ImportStackupButton_Click);
      // 
      // LayersGroupBox
      // 
      this.LayersGroupBox.Controls.Add(this.LayersDataGridView);
      this.LayersGroupBox.Location = new System.Drawing.Point(13, 42);
      this.LayersGroupBox.Name = "LayersGroupBox";
      this.LayersGroupBox.Size = new System.Drawing.Size(618, 382);
      this.LayersGroupBox.TabIndex = 7;
      this.LayersGroupBox.TabStop = false;
      this.LayersGroupBox.Text = "Layers";
      // 
      // LayersDataGridView
      // 
      this.LayersDataGridView.AllowUserToAddRows = false;
      this.LayersDataGridView.AllowUserToDeleteRows = false;
      this.LayersDataGridView.AllowUserToResizeRows = false;
      this.LayersDataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
      this.LayersDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.LayersDataGridView.Location = new System.Drawing.Point(7, 20);
      this.LayersDataGridView.Name = "LayersDataGridView";
      this.LayersDataGridView.RowHeadersVisible = false;
      this.LayersDataGridView.Size = new System.Drawing.Size(586, 356);
      this.LayersDataGridView.TabIndex = 0;
      this.LayersDataGridView.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayersDataGridView_CellValidated);
      this.LayersDataGridView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.LayersDataGridView_CellValidating);
      this.LayersDataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.LayersDataGridView_CellValueChanged);
      // 
      // GDSImportStatusStrip
      // 
      this.GDSImportStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.GDSImportToolStripStatusLabel});
      this.GDSImportStatusStrip.Location = new System.Drawing.Point(0, 463);
      this.GDSImportStatusStrip.Name = "GDSImportStatusStrip";
      this.GDSImportStatusStrip.Size = new System.Drawing.Size(644, 22);
      this.GDSImportStatusStrip.SizingGrip = false;
      this.GDSImportStatusStrip.TabIndex = 9;
      this.GDSImportStatusStrip.Text = "statusStrip1";
      // 
      // toolStripProgressBar1
      // 
      this.toolStripProgressBar1.Name = "toolStripProgressBar1";
      this.toolStripProgressBar1.Size = new System.Drawing.Size(0, 17);
      // 
      // GDSImportToolStripStatusLabel
      // 
      this.GDSImportToolStripStatusLabel.Name = "GDSImportToolStripStatusLabel";
      this.GDSImportToolStripStatusLabel.Size = new System.Drawing.Size(173, 17);
      this.GDSImportToolStripStatusLabel.Text = "GDSImportToolStripStatusLabel";
      // 
      // GDSImportErrorProvider
      // 
      this.GDSImportErrorProvider.ContainerControl = this;
      // 
      // GDSImportForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(644, 485);
      this.Controls.Add(this.GDSImportStatusStrip);
      this.Controls.Add(this.LayersGroupBox);
      this.Controls.Add(this.ImportStackupButton);
      this.Controls.Add(this.Cancel_button);
      this.Controls.Add(this.OK_button);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "GDSImportForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Import GDS";
      this.LayersGroupBox.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.LayersDataGridView)).EndInit();
      this.GDSImportStatusStrip.ResumeLayout(false);
      this.GDSImportStatusStrip.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.GDSImportErrorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Button Cancel_button;
    private System.Windows.Forms.Button OK_button;
    private System.Windows.Forms.Button ImportStackupButton;
    private System.Windows.Forms.GroupBox LayersGroupBox;
    private System.Windows.Forms.DataGridView LayersDataGridView;
    private System.Windows.Forms.StatusStrip GDSImportStatusStrip;
    private System.Windows.Forms.ErrorProvider GDSImportErrorProvider;
    private System.Windows.Forms.ToolStripStatusLabel toolStripProgressBar1;
    private System.Windows.Forms.ToolStripStatusLabel GDSImportToolStripStatusLabel;
  }
}
