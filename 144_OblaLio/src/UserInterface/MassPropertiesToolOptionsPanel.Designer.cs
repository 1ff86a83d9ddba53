namespace OblaLio.UserInterface
{
    partial class MassPropertiesToolOptionsPanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MassPropertiesToolOptionsPanel));
            this.explorerBar1 = new DevComponents.DotNetBar.ExplorerBar();
            this.massGroupItem = new DevComponents.DotNetBar.ExplorerBarGroupItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.showProjectedAreaCheckBoxItem = new DevComponents.DotNetBar.CheckBoxItem();
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).BeginInit();
            this.SuspendLayout();
            this.explorerBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.explorerBar1.BackColor = System.Drawing.SystemColors.Control;
            // 
            // 
            // 
            this.explorerBar1.BackStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground2;
            this.explorerBar1.BackStyle.BackColorGradientAngle = 90;
            this.explorerBar1.BackStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemPressedBackground;
            this.explorerBar1.BackStyle.Class = Properties.Resources.String1;
            this.explorerBar1.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.explorerBar1, "explorerBar1");
            // 
            // 
            // 
            // 
            // 
            // 
            this.explorerBar1.GroupImages = null;
            this.explorerBar1.Groups.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.massGroupItem});
            // 
            // 
            // 
            this.explorerBar1.Images = null;
            this.explorerBar1.Name = "explorerBar1";
            this.explorerBar1.StockStyle = DevComponents.DotNetBar.eExplorerBarStockStyle.Office2003;
            this.explorerBar1.ThemeAware = true;
            // 
            // massGroupItem
            // 
            // 
            // 
            // 
            this.massGroupItem.BackStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(241)))), ((int)(((byte)(245)))));
            this.massGroupItem.BackStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.massGroupItem.BackStyle.BorderBottomWidth = 1;
            this.massGroupItem.BackStyle.BorderColor = System.Drawing.Color.White;
            this.massGroupItem.BackStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.massGroupItem.BackStyle.BorderLeftWidth = 1;
            this.massGroupItem.BackStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.massGroupItem.BackStyle.BorderRightWidth = 1;
            this.massGroupItem.BackStyle.Class = Properties.Resources.String1;
            this.massGroupItem.Cursor = System.Windows.Forms.Cursors.Default;
            this.massGroupItem.ExpandBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
            this.massGroupItem.ExpandBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
            this.massGroupItem.Expanded = true;
            this.massGroupItem.ExpandForeColor = System.Drawing.Color.White;
            this.massGroupItem.ExpandHotBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(117)))), ((int)(((byte)(151)))));
            this.massGroupItem.ExpandHotBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(203)))), ((int)(((byte)(224)))));
            this.massGroupItem.ExpandHotForeColor = System.Drawing.Color.White;
            this.massGroupItem.Name = "massGroupItem";
            this.massGroupItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1});
            resources.ApplyResources(this.massGroupItem, "massGroupItem");
            // 
            // 
            // 
            this.massGroupItem.TitleHotStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.massGroupItem.TitleHotStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.massGroupItem.TitleHotStyle.Class = Properties.Resources.String1;
            this.massGroupItem.TitleHotStyle.CornerDiameter = 3;
            this.massGroupItem.TitleHotStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.massGroupItem.TitleHotStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.massGroupItem.TitleHotStyle.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            // 
            // 
            // 
            this.massGroupItem.TitleStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(119)))), ((int)(((byte)(146)))));
            this.massGroupItem.TitleStyle.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(182)))), ((int)(((byte)(199)))));
            this.massGroupItem.TitleStyle.Class = Properties.Resources.String1;
            this.massGroupItem.TitleStyle.CornerDiameter = 3;
            this.massGroupItem.TitleStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.massGroupItem.TitleStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.massGroupItem.TitleStyle.TextColor = System.Drawing.Color.White;
            this.massGroupItem.XPSpecialGroup = true;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.Class = Properties.Resources.String1;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.showProjectedAreaCheckBoxItem});
            this.itemContainer1.ThemeAware = true;
            //
            // showProjectedAreaCheckBoxItem
            // 
            this.showProjectedAreaCheckBoxItem.Name = "showProjectedAreaCheckBoxItem";
            resources.ApplyResources(this.showProjectedAreaCheckBoxItem, "showProjectedAreaCheckBoxItem");
            this.showProjectedAreaCheckBoxItem.ThemeAware = true;
            // 
            // MassPropertiesToolOptionsPanel
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.explorerBar1);
            this.Name = "MassPropertiesToolOptionsPanel";
            ((System.ComponentModel.ISupportInitialize)(this.explorerBar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Explorer bar control
        /// </summary>
        private DevComponents.DotNetBar.ExplorerBar explorerBar1;
        /// <summary>
        /// ExplorerBarGroupItem for mass properties settings
        /// </summary>
        private DevComponents.DotNetBar.ExplorerBarGroupItem massGroupItem;
        /// <summary>
        /// ItemContainer for the mass properties options
        /// </summary>
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        /// <summary>
        /// CheckBox to show projected area
        /// </summary>
        private DevComponents.DotNetBar.CheckBoxItem showProjectedAreaCheckBoxItem;
    }
}
