/*
 * Fixed 318 by 36 panel that holds a single options button, which starts disabled.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;



namespace OblaLio
{
	[ToolboxItem(false)]
	internal class CustomFileHandlerOptionsControl : BaseFileDialogPanelControl
	{
		#region Component Designer generated code

		private IContainer components;
		private System.Windows.Forms.Panel panel1;
		private Button optionsButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The button starts disabled and its text is set directly rather than from resources.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.optionsButton = new Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.optionsButton);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Location = new Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(318, 36);
			this.panel1.TabIndex = 0;
			// 
			// optionsButton
			// 
			this.optionsButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.optionsButton.Enabled = false;
			this.optionsButton.ImeMode = ImeMode.NoControl;
			this.optionsButton.Location = new Point(5, 6);
			this.optionsButton.Name = "optionsButton";
			this.optionsButton.Size = new Size(81, 23);
			this.optionsButton.TabIndex = 3;
			this.optionsButton.Tag = "shorttext";
			this.optionsButton.Text = "Options... Don't Localize";
			this.optionsButton.UseVisualStyleBackColor = true;
			// 
			// CustomFileHandlerOptionsControl
			// 
			this.Controls.Add(this.panel1);
			this.MinimumSize = new Size(318, 36);
			this.Name = "CustomFileHandlerOptionsControl";
			this.Size = new Size(318, 36);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
