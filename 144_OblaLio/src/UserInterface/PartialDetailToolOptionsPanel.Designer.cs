using OblaLio.UICommands;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio.UserInterface
{
    partial class PartialDetailToolOptionsPanel
    {
        private static UICommand scaleGroupCommand;
        public static UICommand ScaleGroupCommandInstance
        {
            get
            {
                if (scaleGroupCommand == null)
                {
                    scaleGroupCommand = UICommandHelper.AddCommand("DetailViewToolScaleGroup", Properties.Resources.DetailViewToolScaleOptionGroupItem);
                    scaleGroupCommand.Journal = false;
                }
                return scaleGroupCommand;
            }
        }

        private static UICommand scaleComboboxCommand;
        public static UICommand ScaleComboBoxCommandInstance
        {
            get
            {
                if (scaleComboboxCommand == null)
                {
                    scaleComboboxCommand = UICommandHelper.AddCommand("DetailViewToolScaleComboBox");
                    scaleComboboxCommand.Journal = false;
                }
                return scaleComboboxCommand;
            }
        }

        public ComboBoxItem ScaleComboBoxItem
        {
            get { return detailViewScaleItem; }
        }

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.creationOptionsGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.createDetailViewItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.createPartialViewItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.sketchOptionsGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.sketchCircleItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.sketchRectangleItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.sketchSplineItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.scaleOptionsGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.detailViewScaleItem = new DevComponents.DotNetBar.ComboBoxItem();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // explorerBar1
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.creationOptionsGroupItem,
            this.sketchOptionsGroupItem,
            this.scaleOptionsGroupItem});
            this.explorerBar1.Images = null;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Size = new System.Drawing.Size(199, 666);
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Left;
            this.explorerBar1.TabIndex = 1;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemeAware = true;
            // creationOptionsGroupItem
            this.creationOptionsGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.creationOptionsGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderBottomWidth = 1;
            this.creationOptionsGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.creationOptionsGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderLeftWidth = 1;
            this.creationOptionsGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderRightWidth = 1;
            this.creationOptionsGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.creationOptionsGroupItem.Expanded = true;
            this.creationOptionsGroupItem.Name = "creationOptionsGroupItem";
            this.creationOptionsGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Left;
            this.creationOptionsGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.createDetailViewItem,
            this.createPartialViewItem});
            this.creationOptionsGroupItem.Text = "View Type";
            this.creationOptionsGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.creationOptionsGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.creationOptionsGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.creationOptionsGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.creationOptionsGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.creationOptionsGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.creationOptionsGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.creationOptionsGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.creationOptionsGroupItem.TitleStyle.CornerDiameter = 3;
            this.creationOptionsGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.creationOptionsGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.creationOptionsGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.creationOptionsGroupItem.XPSpecialGroup = true;
            // createDetailViewItem
            this.createDetailViewItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.createDetailViewItem.Name = "createDetailViewItem";
            this.createDetailViewItem.Text = "Create detail view";
            this.createDetailViewItem.ThemeAware = true;
            // createPartialViewItem
            this.createPartialViewItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.createPartialViewItem.Name = "createPartialViewItem";
            this.createPartialViewItem.Text = "Create partial view";
            this.createPartialViewItem.ThemeAware = true;
            // sketchOptionsGroupItem
            this.sketchOptionsGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.sketchOptionsGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.sketchOptionsGroupItem.BackStyle.BorderBottomWidth = 1;
            this.sketchOptionsGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.sketchOptionsGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.sketchOptionsGroupItem.BackStyle.BorderLeftWidth = 1;
            this.sketchOptionsGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.sketchOptionsGroupItem.BackStyle.BorderRightWidth = 1;
            this.sketchOptionsGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.sketchOptionsGroupItem.Expanded = true;
            this.sketchOptionsGroupItem.Name = "sketchOptionsGroupItem";
            this.sketchOptionsGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Left;
            this.sketchOptionsGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.sketchCircleItem,
            this.sketchRectangleItem,
            this.sketchSplineItem});
            this.sketchOptionsGroupItem.Text = "Sketch Type";
            this.sketchOptionsGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.sketchOptionsGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.sketchOptionsGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.sketchOptionsGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.sketchOptionsGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.sketchOptionsGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.sketchOptionsGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.sketchOptionsGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.sketchOptionsGroupItem.TitleStyle.CornerDiameter = 3;
            this.sketchOptionsGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.sketchOptionsGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.sketchOptionsGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.sketchOptionsGroupItem.XPSpecialGroup = true;
            // sketchCircleItem
            this.sketchCircleItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sketchCircleItem.Name = "sketchCircleItem";
            this.sketchCircleItem.Text = "Circle";
            this.sketchCircleItem.ThemeAware = true;
            // sketchRectangleItem
            this.sketchRectangleItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sketchRectangleItem.Name = "sketchRectangleItem";
            this.sketchRectangleItem.Text = "Rectangle";
            this.sketchRectangleItem.ThemeAware = true;
            // sketchSplineItem
            this.sketchSplineItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sketchSplineItem.Name = "sketchSplineItem";
            this.sketchSplineItem.Text = "Spline";
            this.sketchSplineItem.ThemeAware = true;
            // scaleOptionsGroupItem
            this.scaleOptionsGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(240, 241, 245);
            this.scaleOptionsGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.scaleOptionsGroupItem.BackStyle.BorderBottomWidth = 1;
            this.scaleOptionsGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.scaleOptionsGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.scaleOptionsGroupItem.BackStyle.BorderLeftWidth = 1;
            this.scaleOptionsGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.scaleOptionsGroupItem.BackStyle.BorderRightWidth = 1;
            this.scaleOptionsGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.scaleOptionsGroupItem.Expanded = true;
            this.scaleOptionsGroupItem.Name = "scaleOptionsGroupItem";
            this.scaleOptionsGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Left;
            this.scaleOptionsGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.scaleOptionsGroupItem.Text = "New Group";
            this.scaleOptionsGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.scaleOptionsGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.scaleOptionsGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.scaleOptionsGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.scaleOptionsGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.scaleOptionsGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(230, 230, 230);
            this.scaleOptionsGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(119, 119, 146);
            this.scaleOptionsGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(180, 182, 199);
            this.scaleOptionsGroupItem.TitleStyle.CornerDiameter = 3;
            this.scaleOptionsGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.scaleOptionsGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Diagonal;
            this.scaleOptionsGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.scaleOptionsGroupItem.XPSpecialGroup = true;
            // itemContainer1
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.detailViewScaleItem});
            this.itemContainer1.ThemeAware = true;
            // detailViewScaleItem
            this.detailViewScaleItem.AlwaysShowCaption = true;
            this.detailViewScaleItem.ComboWidth = 110;
            this.detailViewScaleItem.DropDownHeight = 106;
            this.detailViewScaleItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.detailViewScaleItem.DropDownWidth = 105;
            this.detailViewScaleItem.ItemHeight = 14;
            this.detailViewScaleItem.Name = "detailViewScaleItem";
            this.detailViewScaleItem.Stretch = true;
            this.detailViewScaleItem.ThemeAware = true;
            // PartialDetailToolOptionsPanel
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.explorerBar1);
            this.Name = "PartialDetailToolOptionsPanel";
            this.Size = new System.Drawing.Size(199, 666);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.ExplorerBar explorerBar1;
        private DevComponents.DotNetBar.ExplorerBarGroupItem creationOptionsGroupItem;
        private DevComponents.DotNetBar.CheckBoxItem createPartialViewItem;
        private DevComponents.DotNetBar.CheckBoxItem createDetailViewItem;
        private DevComponents.DotNetBar.ExplorerBarGroupItem sketchOptionsGroupItem;
        private DevComponents.DotNetBar.CheckBoxItem sketchCircleItem;
        private DevComponents.DotNetBar.CheckBoxItem sketchRectangleItem;
        private DevComponents.DotNetBar.ExplorerBarGroupItem scaleOptionsGroupItem;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ComboBoxItem detailViewScaleItem;
        private CheckBoxItem sketchSplineItem;
    }
}
