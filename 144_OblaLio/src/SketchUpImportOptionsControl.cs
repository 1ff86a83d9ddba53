using System.ComponentModel;
using OblaLio.UserInterface;

namespace OblaLio
{
	[System.ComponentModel.ToolboxItem(false)]
	public class SketchUpImportOptionsControl : BaseFileDialogPanelControl
	{
		private OpenFileDialogEx parentDialog;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label importAsLabel;
		private System.Windows.Forms.RadioButton importAsMeshRadioButton;
		private System.Windows.Forms.RadioButton importAsSolidRadioButton;
		private System.Windows.Forms.CheckBox importSimplifyToSurfacesCheckBox;

		public SketchUpImportOptionsControl()
		{
			InitializeComponent();
		}

		private void importAsSolidRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
            // Simplifying to surfaces only applies to solid import. Choosing mesh unchecks this
            // radio button, so this also runs then. The check state is kept while the box is
            // disabled.
            if (importAsSolidRadioButton.Checked)
            {
                importSimplifyToSurfacesCheckBox.Enabled = true;
            }
            else
            {
                importSimplifyToSurfacesCheckBox.Enabled = false;
            }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SketchUpImportOptionsControl));
			this.importAsLabel = new System.Windows.Forms.Label();
			this.importAsMeshRadioButton = new System.Windows.Forms.RadioButton();
			this.importAsSolidRadioButton = new System.Windows.Forms.RadioButton();
			this.importSimplifyToSurfacesCheckBox = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// importAsLabel
			// 
			resources.ApplyResources(this.importAsLabel, "importAsLabel");
			this.importAsLabel.Name = "importAsLabel";
			// 
			// importAsMeshRadioButton
			// 
			resources.ApplyResources(this.importAsMeshRadioButton, "importAsMeshRadioButton");
			this.importAsMeshRadioButton.Name = "importAsMeshRadioButton";
			this.importAsMeshRadioButton.TabStop = true;
			this.importAsMeshRadioButton.UseVisualStyleBackColor = true;
			// 
			// importAsSolidRadioButton
			// 
			resources.ApplyResources(this.importAsSolidRadioButton, "importAsSolidRadioButton");
			this.importAsSolidRadioButton.Name = "importAsSolidRadioButton";
			this.importAsSolidRadioButton.TabStop = true;
			this.importAsSolidRadioButton.UseVisualStyleBackColor = true;
			this.importAsSolidRadioButton.CheckedChanged += new System.EventHandler(this.importAsSolidRadioButton_CheckedChanged);
			// 
			// importSimplifyToSurfacesCheckBox
			// 
			resources.ApplyResources(this.importSimplifyToSurfacesCheckBox, "importSimplifyToSurfacesCheckBox");
			this.importSimplifyToSurfacesCheckBox.Name = "importSimplifyToSurfacesCheckBox";
			this.importSimplifyToSurfacesCheckBox.UseVisualStyleBackColor = true;
			// 
			// SketchUpImportOptionsControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.importSimplifyToSurfacesCheckBox);
			this.Controls.Add(this.importAsLabel);
			this.Controls.Add(this.importAsMeshRadioButton);
			this.Controls.Add(this.importAsSolidRadioButton);
			this.Name = "SketchUpImportOptionsControl";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
        
    }
}
