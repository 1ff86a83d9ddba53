/*
 * Open-dialog panel with no child controls of its own. It passes the owning dialog to the base
 * constructor and adds the CatiaV6 file filters to that dialog.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
	/// <summary>
	/// Custom ControlPanel for an OpenFileDialog.
	/// Do not localize any string settings in this file.
	/// </summary>
	[ToolboxItem(false)]
	public class CatiaV6ImportOptionsControl : BaseFileDialogPanelControl
	{
        public CatiaV6ImportOptionsControl(OpenFileDialogEx dialog) : base(dialog)
		{
			InitializeComponent();
            // Adds the filters only after the base constructor has received the dialog they are
            // added to.
            AddFilters(FileTypes.CatiaV6Files);
        }

		#region Component Designer generated code

		private IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CatiaV6ImportOptionsControl));
			this.SuspendLayout();
			// 
			// CatiaV6ImportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "CatiaV6ImportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
