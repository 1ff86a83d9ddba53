using System.Collections.Generic;
using System.Windows.Forms;

namespace OblaLio
{
	partial class TopoOptConstraintSelectionForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			if (disposing)
			{
				constraintCheckBoxList.ItemCheck -= ConstraintCheckBoxList_ItemCheck;
				constraintCheckBoxList.Click -= constraintCheckBoxList_Click;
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(TopoOptConstraintSelectionForm));
			this.okButton = new SpecialResultsStyledButton();
			this.cancelButton = new SpecialResultsStyledButton();
			this.constraintCheckBoxList = new System.Windows.Forms.CheckedListBox();
			this.SuspendLayout();
			// 
			// okButton
			// 
			resources.ApplyResources(this.okButton, "okButton");
			this.okButton.Name = "okButton";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// constraintCheckBoxList
			// 
			resources.ApplyResources(this.constraintCheckBoxList, "constraintCheckBoxList");
			this.constraintCheckBoxList.CheckOnClick = true;
			this.constraintCheckBoxList.FormattingEnabled = true;
			this.constraintCheckBoxList.Name = "constraintCheckBoxList";
			// 
			// TopoOptConstraintSelectionForm
			// 
			this.AcceptButton = okButton;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = cancelButton;
			this.Controls.Add(this.constraintCheckBoxList);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Name = "TopoOptConstraintSelectionForm";
			this.ResumeLayout(false);

		}
		#endregion

		private ITopologyOptimizationData topoOptSettings;
		private ICollection<GeometryConstraintType> settingsGeometryConstraintTypes;
		private ICollection<SolutionConstraintType> settingstSolutionConstraintTypes;

		private SpecialResultsStyledButton okButton;
		private SpecialResultsStyledButton cancelButton;
		private CheckedListBox constraintCheckBoxList;
	}
}
