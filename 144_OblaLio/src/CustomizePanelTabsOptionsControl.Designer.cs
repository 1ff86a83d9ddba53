namespace OblaLio
{
  partial class CustomizePanelTabsOptionsControl
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizePanelTabsOptionsControl));
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
      this.panelTabsCheckedListBox = new System.Windows.Forms.CheckedListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.resetToDefault = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // panelEx1
      // 
      resources.ApplyResources(this.panelEx1, "panelEx1");
      this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
      this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
      this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
      this.panelEx1.Name = "panelEx1";
      this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
      this.panelEx1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(227, 239, 255);
      this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
      this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
      this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
      this.panelEx1.Style.GradientAngle = 90;
      // 
      // panelTabsCheckedListBox
      // 
      this.panelTabsCheckedListBox.FormattingEnabled = true;
      resources.ApplyResources(this.panelTabsCheckedListBox, "panelTabsCheckedListBox");
      this.panelTabsCheckedListBox.Name = "panelTabsCheckedListBox";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // resetToDefault
      // 
      resources.ApplyResources(this.resetToDefault, "resetToDefault");
      this.resetToDefault.Name = "resetToDefault";
      this.resetToDefault.UseVisualStyleBackColor = true;
      this.resetToDefault.Click += new System.EventHandler(this.resetToDefault_Click);
      // 
      // CustomizePanelTabsOptionsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.resetToDefault);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.panelTabsCheckedListBox);
      this.Controls.Add(this.panelEx1);
      this.MinimumSize = new System.Drawing.Size(400, 0);
      this.Name = "CustomizePanelTabsOptionsControl";
      this.Controls.SetChildIndex(this.panelEx1, 0);
      this.Controls.SetChildIndex(this.panelTabsCheckedListBox, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.resetToDefault, 0);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevComponents.DotNetBar.PanelEx panelEx1;
    private System.Windows.Forms.CheckedListBox panelTabsCheckedListBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button resetToDefault;
  }
}
