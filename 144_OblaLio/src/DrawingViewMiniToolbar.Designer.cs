using System.Collections.Generic;
using DevComponents.DotNetBar;

namespace OblaLio
{
  internal partial class DrawingViewMiniToolbar : MiniToolbar
  {
    private DrawingViewMiniToolbarDriver driver;
    public override ItemPanel ItemPanel
    {
      get
      {
        return this.itemPanel1;
      }
    }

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawingViewMiniToolbar));
      this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
      this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
      this.graphicsModeButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.solidButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.wireframeButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.hiddenLineButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.hiddenLineRemovedButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.dontCareButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewTrimetricButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewIsometricButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewTopButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewBottomButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewBrontButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewBackButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewRightButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.viewLeftButtonItem = new DevComponents.DotNetBar.ButtonItem();
      this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
      this.comboBoxScaleType = new DevComponents.DotNetBar.ComboBoxItem();
      this.SuspendLayout();
      // 
      // itemPanel1
      // 
      this.itemPanel1.AutoScroll = true;
      // 
      // 
      // 
      this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
      this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
      this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
      this.itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
      this.itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.itemPanel1.BackgroundStyle.BorderRightWidth = 1;
      this.itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.itemPanel1.BackgroundStyle.BorderTopWidth = 1;
      this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
      this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
      this.itemPanel1.BackgroundStyle.PaddingRight = 1;
      this.itemPanel1.BackgroundStyle.PaddingTop = 1;
      this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.itemContainer2});
      this.itemPanel1.ItemSpacing = 0;
      this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel1.Location = new System.Drawing.Point(0, 0);
      this.itemPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.itemPanel1.Name = "itemPanel1";
      this.itemPanel1.Size = new System.Drawing.Size(121, 51);
      this.itemPanel1.TabIndex = 1;
      // 
      // itemContainer1
      // 
      this.itemContainer1.ItemSpacing = 0;
      this.itemContainer1.MultiLine = true;
      this.itemContainer1.Name = "itemContainer1";
      this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.graphicsModeButtonItem,
            this.viewButtonItem});
      // 
      // graphicsModeButtonItem
      // 
      this.graphicsModeButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("graphicsModeButtonItem.Image")));
      this.graphicsModeButtonItem.ImagePaddingHorizontal = 8;
      this.graphicsModeButtonItem.Name = "graphicsModeButtonItem";
      this.graphicsModeButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.solidButtonItem,
            this.wireframeButtonItem,
            this.hiddenLineButtonItem,
            this.hiddenLineRemovedButtonItem,
            this.dontCareButtonItem});
      this.graphicsModeButtonItem.Text = "Graphics Mode";
      // 
      // solidButtonItem
      // 
      this.solidButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("solidButtonItem.Image")));
      this.solidButtonItem.ImagePaddingHorizontal = 8;
      this.solidButtonItem.Name = "solidButtonItem";
      this.solidButtonItem.Text = "solidButtonItem";
      // 
      // wireframeButtonItem
      // 
      this.wireframeButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("wireframeButtonItem.Image")));
      this.wireframeButtonItem.ImagePaddingHorizontal = 8;
      this.wireframeButtonItem.Name = "wireframeButtonItem";
      this.wireframeButtonItem.Text = "wireframeButtonItem";
      // 
      // hiddenLineButtonItem
      // 
      this.hiddenLineButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenLineButtonItem.Image")));
      this.hiddenLineButtonItem.ImagePaddingHorizontal = 8;
      this.hiddenLineButtonItem.Name = "hiddenLineButtonItem";
      this.hiddenLineButtonItem.Text = "hiddenLineButtonItem";
      // 
      // hiddenLineRemovedButtonItem
      // 
      this.hiddenLineRemovedButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("hiddenLineRemovedButtonItem.Image")));
      this.hiddenLineRemovedButtonItem.ImagePaddingHorizontal = 8;
      this.hiddenLineRemovedButtonItem.Name = "hiddenLineRemovedButtonItem";
      this.hiddenLineRemovedButtonItem.Text = "hiddenLineRemovedButtonItem";
      // 
      // dontCareButtonItem
      // 
      this.dontCareButtonItem.ImagePaddingHorizontal = 8;
      this.dontCareButtonItem.Name = "dontCareButtonItem";
      this.dontCareButtonItem.Text = "dontCareButtonItem";
      // 
      // viewButtonItem
      // 
      this.viewButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewButtonItem.Image")));
      this.viewButtonItem.ImagePaddingHorizontal = 8;
      this.viewButtonItem.Name = "viewButtonItem";
      this.viewButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.viewTrimetricButtonItem,
            this.viewIsometricButtonItem,
            this.viewTopButtonItem,
            this.viewBottomButtonItem,
            this.viewBrontButtonItem,
            this.viewBackButtonItem,
            this.viewRightButtonItem,
            this.viewLeftButtonItem});
      this.viewButtonItem.Text = "View Trimetric";
      // 
      // viewTrimetricButtonItem
      // 
      this.viewTrimetricButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewTrimetricButtonItem.Image")));
      this.viewTrimetricButtonItem.ImagePaddingHorizontal = 8;
      this.viewTrimetricButtonItem.Name = "viewTrimetricButtonItem";
      this.viewTrimetricButtonItem.Text = "viewTrimetricButtonItem";
      // 
      // viewIsometricButtonItem
      // 
      this.viewIsometricButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewIsometricButtonItem.Image")));
      this.viewIsometricButtonItem.ImagePaddingHorizontal = 8;
      this.viewIsometricButtonItem.Name = "viewIsometricButtonItem";
      this.viewIsometricButtonItem.Text = "viewIsometricButtonItem";
      // 
      // viewTopButtonItem
      // 
      this.viewTopButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewTopButtonItem.Image")));
      this.viewTopButtonItem.ImagePaddingHorizontal = 8;
      this.viewTopButtonItem.Name = "viewTopButtonItem";
      this.viewTopButtonItem.Text = "viewTopButtonItem";
      // 
      // viewBottomButtonItem
      // 
      this.viewBottomButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewBottomButtonItem.Image")));
      this.viewBottomButtonItem.ImagePaddingHorizontal = 8;
      this.viewBottomButtonItem.Name = "viewBottomButtonItem";
      this.viewBottomButtonItem.Text = "viewBottomButtonItem";
      // 
      // viewBrontButtonItem
      // 
      this.viewBrontButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewBrontButtonItem.Image")));
      this.viewBrontButtonItem.ImagePaddingHorizontal = 8;
      this.viewBrontButtonItem.Name = "viewBrontButtonItem";
      this.viewBrontButtonItem.Text = "viewBrontButtonItem";
      // 
      // viewBackButtonItem
      // 
      this.viewBackButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewBackButtonItem.Image")));
      this.viewBackButtonItem.ImagePaddingHorizontal = 8;
      this.viewBackButtonItem.Name = "viewBackButtonItem";
      this.viewBackButtonItem.Text = "viewBackButtonItem";
      // 
      // viewRightButtonItem
      // 
      this.viewRightButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewRightButtonItem.Image")));
      this.viewRightButtonItem.ImagePaddingHorizontal = 8;
      this.viewRightButtonItem.Name = "viewRightButtonItem";
      this.viewRightButtonItem.Text = "viewRightButtonItem";
      // 
      // viewLeftButtonItem
      // 
      this.viewLeftButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("viewLeftButtonItem.Image")));
      this.viewLeftButtonItem.ImagePaddingHorizontal = 8;
      this.viewLeftButtonItem.Name = "viewLeftButtonItem";
      this.viewLeftButtonItem.Text = "viewLeftButtonItem";
      // 
      // itemContainer2
      // 
      this.itemContainer2.ItemSpacing = 0;
      this.itemContainer2.Name = "itemContainer2";
      this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.comboBoxScaleType});
      // 
      // comboBoxScaleType
      // 
      this.comboBoxScaleType.AlwaysShowCaption = true;
      this.comboBoxScaleType.ComboWidth = 110;
      this.comboBoxScaleType.DropDownHeight = 106;
      this.comboBoxScaleType.DropDownWidth = 105;
      this.comboBoxScaleType.ItemHeight = 14;
      this.comboBoxScaleType.Name = "comboBoxScaleType";
      this.comboBoxScaleType.Stretch = true;
      // 
      // DrawingViewMiniToolbar
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.ClientSize = new System.Drawing.Size(121, 51);
      this.Controls.Add(this.itemPanel1);
      this.Name = "DrawingViewMiniToolbar";
      this.ResumeLayout(false);

    }

    #endregion

    private DevComponents.DotNetBar.ItemPanel itemPanel1;
    private ButtonItem graphicsModeButtonItem;
    private ButtonItem solidButtonItem;
    private ButtonItem wireframeButtonItem;
    private ButtonItem hiddenLineButtonItem;
    private ButtonItem hiddenLineRemovedButtonItem;
    private ButtonItem dontCareButtonItem;
    private ButtonItem viewButtonItem;
    private ButtonItem viewIsometricButtonItem;
    private ButtonItem viewTopButtonItem;
    private ButtonItem viewBottomButtonItem;
    private ButtonItem viewBrontButtonItem;
    private ButtonItem viewBackButtonItem;
    private ButtonItem viewRightButtonItem;
    private ButtonItem viewLeftButtonItem;
    private ItemContainer itemContainer1;
    private ComboBoxItem comboBoxScaleType;
    private ItemContainer itemContainer2;
    private ButtonItem viewTrimetricButtonItem;
  }
}
