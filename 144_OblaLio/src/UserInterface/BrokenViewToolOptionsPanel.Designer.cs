using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal partial class BrokenViewToolOptionsPanel : BaseToolOptionsPanel
    {
        #region Constants
        private static UICommand uicommand;

        #endregion

        #region Fields & Properties

        IContainer components;
        ExplorerBar explorerBar1;
        ExplorerBarGroupItem creationOptionsGroupItem;
        CheckBoxItem createHorizontalBrokenCut;
        ExplorerBarGroupItem breakLineOptionsGroupItem;
        CheckBoxItem breakLineStraightItem;
        ExplorerBarGroupItem defaultGapGroupItem;
        ItemContainer itemContainer1;
        ComboBoxItem defaultGapItem;
        CheckBoxItem verticalBrokenViewCut;
        CheckBoxItem sketchSplineItem;
        CheckBoxItem createAlignedBrokenCut;

        /// <summary>
        /// Accessor to tool singleton.
        /// </summary>
        public static BrokenViewToolOptionsPanel Instance => Singleton<BrokenViewToolOptionsPanel>.Instance;

        #endregion

        #region Constructors

        static BrokenViewToolOptionsPanel()
        {
            uicommand = UICommandHelper.AddCommand("BrokenViewToolSetDefaultGap", null);
            uicommand.Journal = false;
        }

        #endregion

        #region Properties

        public static OblaLio.UICommands.UICommand DefaultGapComboBoxCommand => uicommand;
        public ComboBoxItem DefaultGapComboBox => defaultGapItem;

        #endregion

        #region Methods

        /// <summary>
        /// Override for the dispose events for the objects created in the Init
        /// Component routines.
        /// </summary>
        /// <param name="disposing"></param>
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

        private void InitializeComponent()
        {
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.creationOptionsGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.verticalBrokenViewCut = new DevComponents.DotNetBar.CheckBoxItem();
            this.createHorizontalBrokenCut = new DevComponents.DotNetBar.CheckBoxItem();
            this.createAlignedBrokenCut = new DevComponents.DotNetBar.CheckBoxItem();
            this.breakLineOptionsGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.breakLineStraightItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.sketchSplineItem = new DevComponents.DotNetBar.CheckBoxItem();
            this.defaultGapGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.defaultGapItem = new DevComponents.DotNetBar.ComboBoxItem();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // explorerBar1
            // 
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ExplorerBarBackground;
            this.explorerBar1.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            this.explorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.creationOptionsGroupItem,
            this.breakLineOptionsGroupItem,
            this.defaultGapGroupItem});
            this.explorerBar1.Images = null;
            this.explorerBar1.Location = new System.Drawing.Point(0, 0);
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.Size = new System.Drawing.Size(199, 666);
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SilverSpecial;
            this.explorerBar1.TabIndex = 1;
            this.explorerBar1.Text = "explorerBar1";
            this.explorerBar1.ThemeAware = true;
            // 
            // creationOptionsGroupItem
            // 
            // 
            // 
            // 
            this.creationOptionsGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.creationOptionsGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderBottomWidth = 1;
            this.creationOptionsGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.creationOptionsGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderLeftWidth = 1;
            this.creationOptionsGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.creationOptionsGroupItem.BackStyle.BorderRightWidth = 1;
            this.creationOptionsGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.creationOptionsGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.creationOptionsGroupItem.Expanded = true;
            this.creationOptionsGroupItem.Name = "creationOptionsGroupItem";
            this.creationOptionsGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SilverSpecial;
            this.creationOptionsGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.verticalBrokenViewCut,
            this.createHorizontalBrokenCut,
            this.createAlignedBrokenCut});
            this.creationOptionsGroupItem.Text = "Cut Direction";
            // 
            // 
            // 
            this.creationOptionsGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.creationOptionsGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.creationOptionsGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.creationOptionsGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.creationOptionsGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.creationOptionsGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.creationOptionsGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            // 
            // 
            // 
            this.creationOptionsGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.creationOptionsGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.creationOptionsGroupItem.TitleStyle.CornerDiameter = 3;
            this.creationOptionsGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.creationOptionsGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.creationOptionsGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.creationOptionsGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.creationOptionsGroupItem.XPSpecialGroup = true;
            // 
            // verticalBrokenViewCut
            // 
            this.verticalBrokenViewCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.verticalBrokenViewCut.Name = "verticalBrokenViewCut";
            this.verticalBrokenViewCut.Text = "Vertical";
            this.verticalBrokenViewCut.ThemeAware = true;
            // 
            // createHorizontalBrokenCut
            // 
            this.createHorizontalBrokenCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.createHorizontalBrokenCut.Name = "createHorizontalBrokenCut";
            this.createHorizontalBrokenCut.Text = "Horizontal";
            this.createHorizontalBrokenCut.ThemeAware = true;
            // 
            // createAlignedBrokenCut
            // 
            this.createAlignedBrokenCut.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.createAlignedBrokenCut.Name = "createAlignedBrokenCut";
            this.createAlignedBrokenCut.Text = "Aligned To Geometry";
            this.createAlignedBrokenCut.ThemeAware = true;
            // 
            // breakLineOptionsGroupItem
            // 
            // 
            // 
            // 
            this.breakLineOptionsGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.breakLineOptionsGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.breakLineOptionsGroupItem.BackStyle.BorderBottomWidth = 1;
            this.breakLineOptionsGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.breakLineOptionsGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.breakLineOptionsGroupItem.BackStyle.BorderLeftWidth = 1;
            this.breakLineOptionsGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.breakLineOptionsGroupItem.BackStyle.BorderRightWidth = 1;
            this.breakLineOptionsGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.breakLineOptionsGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.breakLineOptionsGroupItem.Expanded = true;
            this.breakLineOptionsGroupItem.Name = "breakLineOptionsGroupItem";
            this.breakLineOptionsGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SilverSpecial;
            this.breakLineOptionsGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.breakLineStraightItem,
            this.sketchSplineItem});
            this.breakLineOptionsGroupItem.Text = "Break Line";
            // 
            // 
            // 
            this.breakLineOptionsGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.breakLineOptionsGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.breakLineOptionsGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.breakLineOptionsGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.breakLineOptionsGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.breakLineOptionsGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.breakLineOptionsGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            // 
            // 
            // 
            this.breakLineOptionsGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.breakLineOptionsGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.breakLineOptionsGroupItem.TitleStyle.CornerDiameter = 3;
            this.breakLineOptionsGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.breakLineOptionsGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.breakLineOptionsGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.breakLineOptionsGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.breakLineOptionsGroupItem.XPSpecialGroup = true;
            // 
            // breakLineStraightItem
            // 
            this.breakLineStraightItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.breakLineStraightItem.Name = "breakLineStraightItem";
            this.breakLineStraightItem.Text = "Straight Cut";
            this.breakLineStraightItem.ThemeAware = true;
            // 
            // sketchSplineItem
            // 
            this.sketchSplineItem.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.sketchSplineItem.Name = "sketchSplineItem";
            this.sketchSplineItem.Text = "Freehand Spline Cut";
            this.sketchSplineItem.ThemeAware = true;
            // 
            // defaultGapGroupItem
            // 
            // 
            // 
            // 
            this.defaultGapGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.defaultGapGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.defaultGapGroupItem.BackStyle.BorderBottomWidth = 1;
            this.defaultGapGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.defaultGapGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.defaultGapGroupItem.BackStyle.BorderLeftWidth = 1;
            this.defaultGapGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.defaultGapGroupItem.BackStyle.BorderRightWidth = 1;
            this.defaultGapGroupItem.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.defaultGapGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.defaultGapGroupItem.Expanded = true;
            this.defaultGapGroupItem.Name = "defaultGapGroupItem";
            this.defaultGapGroupItem.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.SilverSpecial;
            this.defaultGapGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            this.defaultGapGroupItem.Text = "Default Gap";
            // 
            // 
            // 
            this.defaultGapGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.defaultGapGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.defaultGapGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.defaultGapGroupItem.TitleHotStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.defaultGapGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.defaultGapGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.defaultGapGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            // 
            // 
            // 
            this.defaultGapGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.defaultGapGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.defaultGapGroupItem.TitleStyle.CornerDiameter = 3;
            this.defaultGapGroupItem.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.defaultGapGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.defaultGapGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.defaultGapGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.defaultGapGroupItem.XPSpecialGroup = true;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.defaultGapItem});
            this.itemContainer1.ThemeAware = true;
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // defaultGapItem
            // 
            this.defaultGapItem.AlwaysShowCaption = true;
            this.defaultGapItem.ComboWidth = 110;
            this.defaultGapItem.DropDownHeight = 106;
            this.defaultGapItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.defaultGapItem.DropDownWidth = 105;
            this.defaultGapItem.ItemHeight = 14;
            this.defaultGapItem.Name = "defaultGapItem";
            this.defaultGapItem.Stretch = true;
            this.defaultGapItem.ThemeAware = true;
            // 
            // BrokenViewToolOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.explorerBar1);
            this.Name = "BrokenViewToolOptionsPanel";
            this.Size = new System.Drawing.Size(199, 666);
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);

        }



        #endregion
    }
}
