namespace OblaLio
{
  partial class CheckGeometryForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckGeometryForm));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.rightListView = new System.Windows.Forms.ListView();
      this.leftListView = new System.Windows.Forms.ListView();
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.closeButton = new DevComponents.DotNetBar.ButtonX();
      this.zoomToFitCheckBox = new System.Windows.Forms.CheckBox();
      this.hideOthersCheckBox = new System.Windows.Forms.CheckBox();
      this.deleteFaceButton = new DevComponents.DotNetBar.ButtonX();
      this.makeNamedSelectionButton = new DevComponents.DotNetBar.ButtonX();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      this.MinimumSize = new System.Drawing.Size(520, 271);
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.rightListView, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.leftListView, 0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // rightListView
      // 
      resources.ApplyResources(this.rightListView, "rightListView");
      this.rightListView.HideSelection = false;
      this.rightListView.Name = "rightListView";
      this.rightListView.UseCompatibleStateImageBehavior = false;
      this.rightListView.View = System.Windows.Forms.View.Details;
      this.rightListView.SelectedIndexChanged += new System.EventHandler(this.rightListView_SelectedIndexChanged);
      // 
      // leftListView
      // 
      resources.ApplyResources(this.leftListView, "leftListView");
      this.leftListView.FullRowSelect = true;
      this.leftListView.HideSelection = false;
      this.leftListView.MultiSelect = false;
      this.leftListView.Name = "leftListView";
      this.leftListView.UseCompatibleStateImageBehavior = false;
      this.leftListView.View = System.Windows.Forms.View.Details;
      this.leftListView.SelectedIndexChanged += new System.EventHandler(this.leftListView_SelectedIndexChanged);
      this.leftListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.leftListView_ColumnClick);
      // 
      // nodeConnector1
      // 
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // closeButton
      // 
      this.closeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.closeButton, "closeButton");
      this.closeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.closeButton.Name = "closeButton";
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      // 
      // deleteFaceButton
      // 
      this.deleteFaceButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.deleteFaceButton, "deleteFaceButton");
      this.deleteFaceButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.deleteFaceButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.deleteFaceButton.Name = "deleteFaceButton";
      this.deleteFaceButton.Click += new System.EventHandler(this.deleteFaceButton_Click);
      this.deleteFaceButton.Enabled = false;
      // 
      // makeNamedSelectionButton
      // 
      this.makeNamedSelectionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
      resources.ApplyResources(this.makeNamedSelectionButton, "makeNamedSelectionButton");
      this.makeNamedSelectionButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.makeNamedSelectionButton.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.makeNamedSelectionButton.Name = "makeNamedSelectionButton";
      this.makeNamedSelectionButton.Click += new System.EventHandler(this.makeNamedSelectionButton_Click);
      this.makeNamedSelectionButton.Enabled = false;
      // 
      // zoomToFitCheckBox
      // 
      resources.ApplyResources(this.zoomToFitCheckBox, "zoomToFitCheckBox");
      this.zoomToFitCheckBox.Name = "zoomToFitCheckBox";
      this.zoomToFitCheckBox.UseVisualStyleBackColor = true;
      this.zoomToFitCheckBox.CheckedChanged += new System.EventHandler(this.zoomToFitCheckBox_CheckedChanged);
      // 
      // hideOthersCheckBox
      // 
      resources.ApplyResources(this.hideOthersCheckBox, "hideOthersCheckBox");
      this.hideOthersCheckBox.Name = "hideOthersCheckBox";
      this.hideOthersCheckBox.UseVisualStyleBackColor = true;
      this.hideOthersCheckBox.CheckedChanged += new System.EventHandler(this.hideOthersCheckBox_CheckedChanged);
      // 
      // CheckGeometryForm
      // 
      this.AcceptButton = this.closeButton;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ControlBox = false;
      this.Controls.Add(this.zoomToFitCheckBox);
      this.Controls.Add(this.hideOthersCheckBox);
      this.Controls.Add(this.closeButton);
      this.Controls.Add(this.deleteFaceButton);
      this.Controls.Add(this.makeNamedSelectionButton);
      this.Controls.Add(this.tableLayoutPanel1);
      this.DoubleBuffered = true;
      this.Name = "CheckGeometryForm";
      this.SizeChanged += new System.EventHandler(this.CheckGeometryForm_SizeChanged);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CheckGeometryForm_FormClosing);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevComponents.DotNetBar.ButtonX closeButton;
    private DevComponents.DotNetBar.ButtonX deleteFaceButton;
    private DevComponents.DotNetBar.ButtonX makeNamedSelectionButton;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private System.Windows.Forms.CheckBox zoomToFitCheckBox;
    private System.Windows.Forms.CheckBox hideOthersCheckBox;
    private System.Windows.Forms.ListView leftListView;
    private System.Windows.Forms.ListView rightListView;

  }
}
