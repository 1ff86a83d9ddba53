/*
 * Mini toolbar for the transform plane tool: four image buttons, for moving the plane, a ruler
 * dimension, 'Up To' and an XYZ dimension, sit in a row inside a bordered white item panel that
 * fills the form. The ItemPanel override exposes that panel to the MiniToolbar base.
 */
using DevComponents.DotNetBar;
using OblaLio.UserInterface;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Mini toolbar on transform plane tool
    /// </summary>
    internal class TransformToolMiniToolbar : MiniToolbar
    {
        public TransformToolMiniToolbar()
        {
            InitializeComponent();
        }

        #region Vars

        private IContainer components = null;
        private ItemPanel itemPanel1;
        private ButtonItem createRulerDimensionButtonItem;
        private ButtonItem movePlaneButtonItem;
        private ButtonItem upToButtonItem;
        private ButtonItem showXYZDimensionButtonItem;

        #endregion Vars

        #region Props

        public override ItemPanel ItemPanel => itemPanel1;

        #endregion Props

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransformToolMiniToolbar));
            this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
            this.movePlaneButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.createRulerDimensionButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.upToButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.showXYZDimensionButtonItem = new DevComponents.DotNetBar.ButtonItem();
            this.SuspendLayout();
            // 
            // itemPanel1
            // 
            this.itemPanel1.ContainerControlProcessDialogKey = true;
            this.itemPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemPanel1.BackgroundStyle.PaddingBottom = 1;
            this.itemPanel1.BackgroundStyle.PaddingLeft = 1;
            this.itemPanel1.BackgroundStyle.PaddingRight = 1;
            this.itemPanel1.BackgroundStyle.PaddingTop = 1;
            this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.movePlaneButtonItem,
            this.createRulerDimensionButtonItem,
            this.upToButtonItem,
            this.showXYZDimensionButtonItem});
            this.itemPanel1.ItemSpacing = 0;
            this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.itemPanel1.Location = new System.Drawing.Point(0, 0);
            this.itemPanel1.Name = "itemPanel1";
            this.itemPanel1.Size = new System.Drawing.Size(103, 29);
            this.itemPanel1.TabIndex = 2;
            // 
            // movePlaneButtonItem
            // 
            this.movePlaneButtonItem.AllowMultiTouchDrag = false;
            this.movePlaneButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("movePlaneButtonItem.Image")));
            this.movePlaneButtonItem.Name = "movePlaneButtonItem";
            // 
            // createRulerDimensionButtonItem
            // 
            this.createRulerDimensionButtonItem.AllowMultiTouchDrag = false;
            this.createRulerDimensionButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("createRulerDimensionButtonItem.Image")));
            this.createRulerDimensionButtonItem.Name = "createRulerDimensionButtonItem";
            // 
            // upToButtonItem
            // 
            this.upToButtonItem.AllowMultiTouchDrag = false;
            this.upToButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("upToButtonItem.Image")));
            this.upToButtonItem.Name = "upToButtonItem";
            this.upToButtonItem.Text = "Up To";
            // 
            // showXYZDimensionButtonItem
            // 
            this.showXYZDimensionButtonItem.AllowMultiTouchDrag = false;
            this.showXYZDimensionButtonItem.Image = ((System.Drawing.Image)(resources.GetObject("showXYZDimensionButtonItem.Image")));
            this.showXYZDimensionButtonItem.Name = "showXYZDimensionButtonItem";
            // 
            // TransformToolMiniToolbar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(103, 29);
            this.Controls.Add(this.itemPanel1);
            this.Name = "TransformToolMiniToolbar";
            this.ResumeLayout(false);

        }
    }
}
