using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace OblaLio
{
	[System.ComponentModel.ToolboxItem(false)]
	public class DocumentImportPanel : BaseFileDialogPanelControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button optionsButton;
		private System.Windows.Forms.Button browserButton;

		#region Events
		private void showBrowseDialog(object sender, EventArgs e)
		{
			// Opens in the dialog's current folder with its filter, modal over this panel. Dialog
			// must be a BaseFileDialogEx, and the form is disposed once it closes.
			using (OblaLio.UserInterface.FileBrowserForm frm = new OblaLio.UserInterface.FileBrowserForm(Dialog.Folder, ((BaseFileDialogEx)Dialog).Filter, Dialog))
			{
				frm.ShowDialog(this);
			}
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentImportPanel));
			this.optionsButton = new System.Windows.Forms.Button();
			this.browserButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// optionsButton
			// 
			resources.ApplyResources(this.optionsButton, "optionsButton");
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Tag = "shorttext";
			this.optionsButton.UseVisualStyleBackColor = true;
			// 
			// browserButton
			// 
			resources.ApplyResources(this.browserButton, "browserButton");
			this.browserButton.Name = "browserButton";
			this.browserButton.Tag = "shorttext";
			this.browserButton.UseVisualStyleBackColor = true;
			// 
			// DocumentImportPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.browserButton);
			this.Controls.Add(this.optionsButton);
			this.Name = "DocumentImportPanel";
			this.ResumeLayout(false);

		}
		#endregion

	}
}
