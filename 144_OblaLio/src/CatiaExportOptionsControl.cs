/*
 * Edits the CATIA export version. Picking an item in the combo passes its text to the name
 * converter, which updates the stored version. SettingsChanged converts the stored version back
 * into text, selects it in the combo if it differs, and refreshes the parent dialog. A flag held
 * during that sync stops re-entry while the combo changes.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Properties;

namespace OblaLio
{
	/// <summary>
	/// Catia Export Options Dialog
	/// </summary>
	[ToolboxItem(false)]
	class CatiaExportOptionsControl : BaseFileDialogPanelControl
	{
        readonly CatiaVersionNameConverter nameConverter;

        SaveFileDialogEx ParentDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox versionComboBox;
		private System.Windows.Forms.Button optionsButton;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Held while SettingsChanged updates the combo, so a nested call returns early.
        /// </summary>
        Flag inSettingsChanged;

        public CatiaExportOptionsControl()
        {
            InitializeComponent();
        }

		#region general

		private void versionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The item's display text is what the converter parses.
            nameConverter.SetCatiaExportVersionFromString(versionComboBox.SelectedItem.ToString());
		}

        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            //Prevent circular calls with this flag.
            if (inSettingsChanged) return;
            using (new SetFlag(inSettingsChanged, true, true))
            {
                string newVersionNameValue = nameConverter.ConvertToString(UserSettings.Default.FileSettings.Catia.ExportVersion);
                // Assigns the selection only when the text differs, which avoids changing the
                // selection when the combo already matches.
                if (newVersionNameValue != (versionComboBox.SelectedItem as string))
                    versionComboBox.SelectedItem = newVersionNameValue;
            }
            // Runs outside the flag scope, so the parent refreshes on every call that is not
            // nested.
            ParentDialog.RefreshControls(this);
        }



		#endregion


		#region Windows Forms Designer generated code
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatiaExportOptionsControl));
            this.label1 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.versionComboBox, "versionComboBox");
            this.versionComboBox.Name = "versionComboBox";
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // CatiaExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.optionsButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.versionComboBox);
            this.MinimumSize = new System.Drawing.Size(295, 33);
            this.Name = "CatiaExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion


	}
}
