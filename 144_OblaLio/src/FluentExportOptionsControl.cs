/*
 * Export options panel for a file dialog holding one button, which InitializeComponent builds from
 * the control's resources.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
	[ToolboxItem(false)]
	public class FluentExportOptionsControl : BaseFileDialogPanelControl
	{
		SaveFileDialogEx ParentDialog;

		private System.ComponentModel.IContainer components;
		private Button optionsButton;

		public FluentExportOptionsControl()
		{
			// Creates optionsButton and applies its resource-based layout; the button is null
			// until this runs.
			InitializeComponent();
		}


		protected override void Dispose(bool disposing)
		{
			// Only the managed-disposal path releases components.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FluentExportOptionsControl));
			this.optionsButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// optionsButton
			// 
			resources.ApplyResources(this.optionsButton, "optionsButton");
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Tag = "shorttext";
			this.optionsButton.UseVisualStyleBackColor = true;
			// 
			// FluentExportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.optionsButton);
			this.Name = "FluentExportOptionsControl";
			this.ResumeLayout(false);

		}

		#endregion
	}   // FluentExportOptionsControl
}   // namespace OblaLio
