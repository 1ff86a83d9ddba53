using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UserInterface;

namespace OblaLio
{
	[System.ComponentModel.ToolboxItem(false)]
	public class JTImportOptionsControl : BaseFileDialogPanelControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox importPartManufacturingInformationCheckbox;
		private System.Windows.Forms.CheckBox importPolylinesCheckBox;

		public JTImportOptionsControl()
		{
			InitializeComponent();
		}

		#region Events
		private void importPartManufacturingInformationCheckbox_Click(object sender, System.EventArgs e)
		{
			// This handles Click rather than CheckedChanged, so only user clicks write the
			// setting. Setting Checked in code does not.
			UserSettings.Default.FileSettings.JT.ImportPmiData = (importPartManufacturingInformationCheckbox.CheckState == CheckState.Checked);
		}
		#endregion

		#region Methods
		/// <summary>
		/// Polyline import depends on the free-curves setting from another panel. While that is
		/// off, the box is also cleared.
		/// </summary>
		private void UpdateImportPolylineEnable()
		{
			importPolylinesCheckBox.Enabled = UserSettings.Default.FileSettings.ImportProcessing.ImportFreeCurves;
			if (!importPolylinesCheckBox.Enabled)
			{
				importPolylinesCheckBox.Checked = importPolylinesCheckBox.Enabled;
			}
		}

		private void OnSaveUserSettings(object sender, System.EventArgs e)
		{
			// Runs after any settings save, so the box follows changes made elsewhere.
			this.UpdateImportPolylineEnable();
			//refreshing the controls is needed since the behavior of this control depends on the settings of others.
			((BaseFileDialogEx)this.Dialog).RefreshControls(this);
		}

		private void JTImportOptionsControl_Disposed(object sender, System.EventArgs e)
		{
			// The event belongs to MainForm rather than to this panel. Without this, a disposed
			// panel would still receive saves and stay referenced.
			OblaLio.MainForm.OnSaveUserSettings -= this.OnSaveUserSettings;
		}
		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(JTImportOptionsControl));
			this.importPartManufacturingInformationCheckbox = new System.Windows.Forms.CheckBox();
			this.importPolylinesCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// importPartManufacturingInformationCheckbox
			// 
			resources.ApplyResources(this.importPartManufacturingInformationCheckbox, "importPartManufacturingInformationCheckbox");
			this.importPartManufacturingInformationCheckbox.Name = "importPartManufacturingInformationCheckbox";
			this.importPartManufacturingInformationCheckbox.UseVisualStyleBackColor = true;
			// 
			// importPolylinesCheckBox
			// 
			resources.ApplyResources(this.importPolylinesCheckBox, "importPolylinesCheckBox");
			this.importPolylinesCheckBox.Name = "importPolylinesCheckBox";
			this.importPolylinesCheckBox.UseVisualStyleBackColor = true;
			// 
			// JTImportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.importPolylinesCheckBox);
			this.Controls.Add(this.importPartManufacturingInformationCheckbox);
			this.Name = "JTImportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public CheckBox ImportPartManufacturingInformationCheckbox
		{
			get
			{
				return importPartManufacturingInformationCheckbox;
			}
		}
	}
}
