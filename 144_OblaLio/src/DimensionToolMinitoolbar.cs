/*
 * Mini toolbar whose ItemPanel property returns a vertical, white, bordered panel filling the
 * form; the panel holds one button whose sub-items read "Change to radial dimension" and "Change
 * to diameter dimension".
 */
using System.ComponentModel;
using DevComponents.DotNetBar;

namespace OblaLio
{
	internal class DimensionToolMinitoolbar : MiniToolbar
	{
		public override ItemPanel ItemPanel
		{
			get
			{
				return itemPanel1;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
			this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
			this.dimensionTypeButtonItem = new DevComponents.DotNetBar.ButtonItem();
			this.changeToRadialDimension = new DevComponents.DotNetBar.ButtonItem();
			this.changeToDiameterDimension = new DevComponents.DotNetBar.ButtonItem();
			base.SuspendLayout();
			this.itemPanel1.AutoScroll = true;
			this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.White;
			this.itemPanel1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
			this.itemPanel1.BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(127, 157, 185);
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
			this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.itemContainer1
			});
			this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel1.LicenseKey = "00000000-0000-0000-0000-000000000000";
			this.itemPanel1.Location = new System.Drawing.Point(0, 0);
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Size = new System.Drawing.Size(159, 35);
			this.itemPanel1.TabIndex = 0;
			this.itemPanel1.Text = "itemPanel1";
			this.itemContainer1.MultiLine = true;
			this.itemContainer1.Name = "itemContainer1";
			this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.dimensionTypeButtonItem
			});
			this.dimensionTypeButtonItem.ImagePaddingHorizontal = 8;
			this.dimensionTypeButtonItem.Name = "dimensionTypeButtonItem";
			this.dimensionTypeButtonItem.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[]
			{
				this.changeToRadialDimension,
				this.changeToDiameterDimension
			});
			this.dimensionTypeButtonItem.Text = "dimensionTypeButtonItem";
			this.changeToRadialDimension.ImagePaddingHorizontal = 8;
			this.changeToRadialDimension.Name = "changeToRadialDimension";
			this.changeToRadialDimension.Text = "Change to radial dimension";
			this.changeToDiameterDimension.ImagePaddingHorizontal = 8;
			this.changeToDiameterDimension.Name = "changeToDiameterDimension";
			this.changeToDiameterDimension.Text = "Change to diameter dimension";
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(159, 35);
			base.Controls.Add(this.itemPanel1);
			base.Name = "DimensionToolMinitoolbar";
			this.Text = "DimensionToolMinitoolbar";
			base.ResumeLayout(false);
		}

		private IContainer components;

		private ItemPanel itemPanel1;

		private ItemContainer itemContainer1;

		private ButtonItem dimensionTypeButtonItem;

		private ButtonItem changeToRadialDimension;

		private ButtonItem changeToDiameterDimension;
	}
}
