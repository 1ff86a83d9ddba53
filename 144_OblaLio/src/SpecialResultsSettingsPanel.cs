/*
 * Declares the settings panel's eight check boxes and places them in one column at fixed points.
 * The other part of the class binds them to commands in its constructor. It also resizes the panel
 * to fit the visible boxes when it loads and whenever an incubator option changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modules.SpecialResults;
using OblaLio.Sketch;
using OblaLio.Structure;
using OblaLio.UICommands;
using OblaLio.UIFoundation;
using OblaLio.UserInterface;

namespace OblaLio
{
	public partial class SpecialResultsSettingsPanel
	{
		private IContainer components;

		private System.Windows.Forms.CheckBox showDimAsVectorCheckBox;

		private System.Windows.Forms.CheckBox drawBcCheckBox;

		private System.Windows.Forms.CheckBox overrideTransparencyCheckBox;

		private System.Windows.Forms.CheckBox allowEnclosureSelectionCheckBox;

		private System.Windows.Forms.CheckBox allowAllSurfaceBodiesCheckBox;

		private System.Windows.Forms.CheckBox hideResultsWhileDraggingCheckBox;

		private System.Windows.Forms.CheckBox showMinFeatureSizeCheckBox;

		private System.Windows.Forms.CheckBox useOrigFacetRenderingCheckBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The ClientSize set here is only a starting size, because AdjustControls on load replaces
		/// it with the extent of the visible boxes plus a 5-pixel right margin.
		/// </summary>
		private void InitializeComponent()
		{
			this.showDimAsVectorCheckBox = new System.Windows.Forms.CheckBox();
			this.drawBcCheckBox = new System.Windows.Forms.CheckBox();
			this.overrideTransparencyCheckBox = new System.Windows.Forms.CheckBox();
			this.allowEnclosureSelectionCheckBox = new System.Windows.Forms.CheckBox();
			this.allowAllSurfaceBodiesCheckBox = new System.Windows.Forms.CheckBox();
			this.hideResultsWhileDraggingCheckBox = new System.Windows.Forms.CheckBox();
			this.showMinFeatureSizeCheckBox = new System.Windows.Forms.CheckBox();
			this.useOrigFacetRenderingCheckBox = new System.Windows.Forms.CheckBox();
			base.SuspendLayout();
			this.showDimAsVectorCheckBox.AutoSize = true;
			this.showDimAsVectorCheckBox.Location = new System.Drawing.Point(3, 66);
			this.showDimAsVectorCheckBox.Name = "showDimAsVectorCheckBox";
			this.showDimAsVectorCheckBox.Size = new System.Drawing.Size(161, 17);
			this.showDimAsVectorCheckBox.TabIndex = 0;
			this.showDimAsVectorCheckBox.Text = "showDimAsVectorCheckBox";
			this.showDimAsVectorCheckBox.UseVisualStyleBackColor = true;
			this.drawBcCheckBox.AutoSize = true;
			this.drawBcCheckBox.Location = new System.Drawing.Point(3, 3);
			this.drawBcCheckBox.Name = "drawBcCheckBox";
			this.drawBcCheckBox.Size = new System.Drawing.Size(111, 17);
			this.drawBcCheckBox.TabIndex = 0;
			this.drawBcCheckBox.Text = "drawBcCheckBox";
			this.drawBcCheckBox.UseVisualStyleBackColor = true;
			this.overrideTransparencyCheckBox.AutoSize = true;
			this.overrideTransparencyCheckBox.Location = new System.Drawing.Point(3, 24);
			this.overrideTransparencyCheckBox.Name = "overrideTransparencyCheckBox";
			this.overrideTransparencyCheckBox.Size = new System.Drawing.Size(178, 17);
			this.overrideTransparencyCheckBox.TabIndex = 1;
			this.overrideTransparencyCheckBox.Text = "overrideTransparencyCheckBox";
			this.overrideTransparencyCheckBox.UseVisualStyleBackColor = true;
			this.allowEnclosureSelectionCheckBox.AutoSize = true;
			this.allowEnclosureSelectionCheckBox.Location = new System.Drawing.Point(3, 67);
			this.allowEnclosureSelectionCheckBox.Name = "allowEnclosureSelectionCheckBox";
			this.allowEnclosureSelectionCheckBox.Size = new System.Drawing.Size(190, 17);
			this.allowEnclosureSelectionCheckBox.TabIndex = 3;
			this.allowEnclosureSelectionCheckBox.Text = "allowEnclosureSelectionCheckBox";
			this.allowEnclosureSelectionCheckBox.UseVisualStyleBackColor = true;
			this.allowAllSurfaceBodiesCheckBox.AutoSize = true;
			this.allowAllSurfaceBodiesCheckBox.Location = new System.Drawing.Point(3, 133);
			this.allowAllSurfaceBodiesCheckBox.Name = "allowAllSurfaceBodiesCheckBox";
			this.allowAllSurfaceBodiesCheckBox.Size = new System.Drawing.Size(179, 17);
			this.allowAllSurfaceBodiesCheckBox.TabIndex = 6;
			this.allowAllSurfaceBodiesCheckBox.Text = "allowAllSurfaceBodiesCheckBox";
			this.allowAllSurfaceBodiesCheckBox.UseVisualStyleBackColor = true;
			this.hideResultsWhileDraggingCheckBox.AutoSize = true;
			this.hideResultsWhileDraggingCheckBox.Location = new System.Drawing.Point(3, 45);
			this.hideResultsWhileDraggingCheckBox.Name = "hideResultsWhileDraggingCheckBox";
			this.hideResultsWhileDraggingCheckBox.Size = new System.Drawing.Size(200, 17);
			this.hideResultsWhileDraggingCheckBox.TabIndex = 2;
			this.hideResultsWhileDraggingCheckBox.Text = "hideResultsWhileDraggingCheckBox";
			this.hideResultsWhileDraggingCheckBox.UseVisualStyleBackColor = true;
			this.showMinFeatureSizeCheckBox.AutoSize = true;
			this.showMinFeatureSizeCheckBox.Location = new System.Drawing.Point(3, 88);
			this.showMinFeatureSizeCheckBox.Name = "showMinFeatureSizeCheckBox";
			this.showMinFeatureSizeCheckBox.Size = new System.Drawing.Size(173, 17);
			this.showMinFeatureSizeCheckBox.TabIndex = 4;
			this.showMinFeatureSizeCheckBox.Text = "showMinFeatureSizeCheckBox";
			this.showMinFeatureSizeCheckBox.UseVisualStyleBackColor = true;
			this.useOrigFacetRenderingCheckBox.AutoSize = true;
			this.useOrigFacetRenderingCheckBox.Location = new System.Drawing.Point(3, 110);
			this.useOrigFacetRenderingCheckBox.Name = "useOrigFacetRenderingCheckBox";
			this.useOrigFacetRenderingCheckBox.Size = new System.Drawing.Size(187, 17);
			this.useOrigFacetRenderingCheckBox.TabIndex = 5;
			this.useOrigFacetRenderingCheckBox.Text = "useOrigFacetRenderingCheckBox";
			this.useOrigFacetRenderingCheckBox.UseVisualStyleBackColor = true;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			base.ClientSize = new System.Drawing.Size(182, 151);
			base.Controls.Add(this.drawBcCheckBox);
			base.Controls.Add(this.hideResultsWhileDraggingCheckBox);
			base.Controls.Add(this.overrideTransparencyCheckBox);
			base.Controls.Add(this.useOrigFacetRenderingCheckBox);
			base.Controls.Add(this.showMinFeatureSizeCheckBox);
			base.Controls.Add(this.allowAllSurfaceBodiesCheckBox);
			base.Controls.Add(this.allowEnclosureSelectionCheckBox);
			base.Controls.Add(this.showDimAsVectorCheckBox);
			base.Name = "SpecialResultsSettingsPanel";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
