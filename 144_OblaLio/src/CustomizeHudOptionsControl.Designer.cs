namespace OblaLio
{
  partial class CustomizeHudOptionsControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeHudOptionsControl));
      this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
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
      // CustomizeHudOptionsControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelEx1);
      this.MinimumSize = new System.Drawing.Size(400, 0);
      this.Name = "HudOptionsControl";
      this.ResumeLayout(false);
    }

    private DevComponents.DotNetBar.PanelEx panelEx1;
  }
}
