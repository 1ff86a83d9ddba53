/*
 * Import options panel with one check box for part manufacturing information, laid out from
 * resources and exposed through a public property for code outside the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
	[ToolboxItem(false)]
	public class StepImportOptionsControl : BaseFileDialogPanelControl
	{
		private System.ComponentModel.IContainer components;
		private CheckBox importPartManufacturingInformationCheckbox;

		public StepImportOptionsControl()
		{
			InitializeComponent();
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StepImportOptionsControl));
			this.importPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// importPartManufacturingInformationCheckbox
			// 
			resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
			this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
			this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
			// 
			// StepImportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.importPartManufacturingInformationCheckbox);
			this.Name = "StepImportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		/// <summary>
		/// Gives callers the CheckBox held in this control's Controls, so reading or setting it
		/// acts on the box on screen.
		/// </summary>
		public CheckBox ImportPartManufacturingInformationCheckbox => importPartManufacturingInformationCheckbox;
	}
}
