/*
 * Mini toolbar with two combo boxes, one for a thin offset and one for a baseline, stacked
 * vertically in a bordered white item panel that fills the form. The ItemPanel override hands that
 * panel to the MiniToolbar base.
 */
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    internal class ThinFaceMiniToolbar : MiniToolbar
    {
        #region Vars

        private IContainer components = null;
        private ItemPanel itemPanel1;
        private ComboBoxItem thinOffsetComboBoxItem;
        private ItemContainer itemContainer1;
        private ItemContainer itemContainer2;
        private ComboBoxItem baselineComboBoxItem;

        #endregion Vars

        #region Props

        public override ItemPanel ItemPanel => itemPanel1;
        
        #endregion Props

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Builds the panel and wraps each combo box in its own item container before setting the
        /// form size.
        /// </summary>
        private void InitializeComponent()
        {
            itemPanel1 = new ItemPanel();
            itemContainer1 = new ItemContainer();
            thinOffsetComboBoxItem = new ComboBoxItem();
            itemContainer2 = new ItemContainer();
            baselineComboBoxItem = new ComboBoxItem();
            SuspendLayout();
            // 
            // itemPanel1
            // 
            itemPanel1.BackgroundStyle.BackColor = Color.White;
            itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            itemPanel1.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            itemPanel1.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            itemPanel1.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            itemPanel1.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            itemPanel1.BackgroundStyle.PaddingBottom = 1;
            itemPanel1.BackgroundStyle.PaddingLeft = 1;
            itemPanel1.BackgroundStyle.PaddingRight = 1;
            itemPanel1.BackgroundStyle.PaddingTop = 1;
            itemPanel1.Dock = DockStyle.Fill;
            itemPanel1.Items.AddRange(new BaseItem[] { itemContainer1, itemContainer2 });
            itemPanel1.ItemSpacing = 0;
            itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            itemPanel1.Location = new Point(0, 0);
            itemPanel1.Name = "itemPanel1";
            itemPanel1.Size = new Size(109, 51);
            itemPanel1.TabIndex = 0;
            itemPanel1.Text = "itemPanel1";
            // 
            // itemContainer1
            // 
            itemContainer1.ItemSpacing = 0;
            itemContainer1.Name = "itemContainer1";
            itemContainer1.SubItems.AddRange(new BaseItem[] { thinOffsetComboBoxItem });
            // 
            // thinOffsetComboBoxItem
            // 
            thinOffsetComboBoxItem.ComboWidth = 100;
            thinOffsetComboBoxItem.DropDownHeight = 106;
            thinOffsetComboBoxItem.DropDownStyle = ComboBoxStyle.DropDown;
            thinOffsetComboBoxItem.ItemHeight = 14;
            thinOffsetComboBoxItem.Name = "thinOffsetComboBoxItem";
            // 
            // itemContainer2
            // 
            itemContainer2.ItemSpacing = 0;
            itemContainer2.Name = "itemContainer2";
            itemContainer2.SubItems.AddRange(new BaseItem[] { baselineComboBoxItem });
            // 
            // baselineComboBoxItem
            // 
            baselineComboBoxItem.Caption = "comboBoxItem1";
            baselineComboBoxItem.ComboWidth = 100;
            baselineComboBoxItem.DropDownHeight = 106;
            baselineComboBoxItem.ItemHeight = 14;
            baselineComboBoxItem.Name = "baselineComboBoxItem";
            // 
            // ThinFaceMiniToolbar
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(109, 51);
            Controls.Add(itemPanel1);
            Name = "ThinFaceMiniToolbar";
            ResumeLayout(false);

        }
    }
}
