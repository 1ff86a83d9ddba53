/*
 * Edits the ACIS export settings held in UserSettings.Default.FileSettings.Acis: the export
 * version, whether units are overridden, and the replacement units. Each event handler writes its
 * control's value straight into those settings, and the properties read them back. Setting
 * OverrideUnits enables or disables the units combo and rebuilds it before the flag is stored. The
 * units offered depend on the active document's length scale. NewUnits translates between the
 * stored LengthType and the localized resource strings shown in the combo.
 */
using System;

using System.ComponentModel;
using System.Windows.Forms;

using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
	[ToolboxItem(false)]
	class AcisExportControl : BaseFileDialogPanelControl
	{
        /// <summary>
        /// Asked to refresh its controls each time PopulateUnitsCombo changes the units combo's
        /// enabled state.
        /// </summary>
        SaveFileDialogEx ParentDialog;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox unitsCheckBox;
		private System.Windows.Forms.ComboBox unitsComboBox;
		private System.Windows.Forms.Button optionsButton;
		/// <summary>
		/// Items are matched to AcisVersionEnum by position, so their order must follow the order
		/// Enum.GetValues returns the enum's values in.
		/// </summary>
		private System.Windows.Forms.ComboBox versionComboBox = null;
		private System.ComponentModel.IContainer components = null;

		public AcisExportControl()
		{
			InitializeComponent();
		}

		
		#region event handling
		
		private void unitsCheckBox_Click(object sender, System.EventArgs e)
		{
		    // Goes through the property rather than the setting so the units combo is enabled or
		    // disabled and rebuilt first.
		    OverrideUnits = unitsCheckBox.Checked;
		}

		private void acisExportVersionComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Combo index i picks the i-th value from Enum.GetValues; for example, index 2 stores
            // the third enum value. The index must lie within the enum's value count, or
            // Array.GetValue throws.
            UserSettings.Default.FileSettings.Acis.ExportVersion =
                (AcisVersionEnum)Enum.GetValues(typeof(AcisVersionEnum)).GetValue(versionComboBox.SelectedIndex);
		}

		private void unitsComboBox_SelectedValueCanged(object sender, System.EventArgs e)
        {
			// Only string items are stored. A null selection, such as one left by clearing the
			// items, fails the type test and leaves the stored units unchanged.
			if (unitsComboBox.SelectedItem is string)
                NewUnits = unitsComboBox.SelectedItem as string;
        }
		
		#endregion
				
		/// <summary>
		/// Reverses the positional mapping used when a version is picked by walking Enum.GetValues
		/// and counting. A value in third place returns 2, and a value not defined in the enum
		/// returns -1.
		/// </summary>
		private static int GetAcisVersionIndex(AcisVersionEnum acisVersion)
		{
			int versionIndex = 0;
			foreach (AcisVersionEnum v in Enum.GetValues(typeof(AcisVersionEnum)))
			{
				if (v == acisVersion)
					return versionIndex;
				versionIndex++;
			}
			return -1;
		}
		
		private bool OverrideUnits
		{
			get { return UserSettings.Default.FileSettings.Acis.OverrideUnits; }
			set
			{
				PopulateUnitsCombo(value);
				UserSettings.Default.FileSettings.Acis.OverrideUnits = value;
			}
		}

		private string NewUnits
		{
			get 
            {
                // Any LengthType not listed below, for example kilometers, is shown as meters.
                switch (UserSettings.Default.FileSettings.Acis.NewUnits)
                {
                    case LengthType.Nanometers:
                        return Resources.UnitsNanometers;
                    case LengthType.Micrometers:
                        return Resources.UnitsMicrometers;
                    case LengthType.Millimeters:
                        return Resources.UnitsMillimeters;
                    case LengthType.Centimeters:
                        return Resources.UnitsCentimeters;
                    case LengthType.Meters:
                        return Resources.UnitsMeters;
                    case LengthType.Feet:
                        return Resources.UnitsFeet;
                    case LengthType.Inches:
                        return Resources.UnitsInches;
                    case LengthType.Mils:
                        return Resources.UnitsMils;
                    default:
                        return Resources.UnitsMeters;
                }
                    
			}
			set
			{
                // Compares the text with each resource string by value. Text that matches none of
                // them leaves the stored units unchanged.
                if (value == Resources.UnitsNanometers)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Nanometers;
                else if (value == Resources.UnitsMicrometers)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Micrometers;
                else if (value == Resources.UnitsMillimeters)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Millimeters;
                else if (value == Resources.UnitsCentimeters)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Centimeters;
                else if (value == Resources.UnitsMeters)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Meters;
                else if (value == Resources.UnitsFeet)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Feet;
                else if (value == Resources.UnitsInches)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Inches;
                else if (value == Resources.UnitsMils)
                    UserSettings.Default.FileSettings.Acis.NewUnits = LengthType.Mils;
            }
		}

		/// <summary>
		/// Populate the units combo depending on the currently used length scale.
		/// </summary>
		/// <param name="enable">true to enable</param>
		private void PopulateUnitsCombo(bool enable)
		{
			// The combo is enabled only while units are overridden, but its list is rebuilt either
			// way.
			if (enable)
			{
				unitsComboBox.Enabled = true;
			}
			else
			{
				unitsComboBox.Enabled = false;
			}

            // The parent dialog refreshes after the enabled state changes and before the list is
            // rebuilt.
            ParentDialog.RefreshControls(this);

			unitsComboBox.Items.Clear();
			// The length scale comes from the document of the active interaction window, which
			// must be an IHostWindow or the cast throws.
			LengthScale ls = DocumentUnitHelper.GetDocumentLengthScale(
                (DocManager.Instance).GetContext(
                    ((IHostWindow)InteractionWindow.ActiveWindow).Document));

            if (ls == LengthScale.Micro)
            {
                unitsComboBox.Items.Add(Resources.UnitsMils);
                unitsComboBox.Items.Add(Resources.UnitsNanometers);
                unitsComboBox.Items.Add(Resources.UnitsMicrometers);

                // Keeps the stored unit if this list offers it and otherwise selects micrometers.
                // For example, stored millimeters in a micro-scale document select micrometers.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Resources.UnitsMicrometers;
            }
            else if (ls == LengthScale.Standard)
            {
                unitsComboBox.Items.Add(Resources.UnitsMillimeters);
                unitsComboBox.Items.Add(Resources.UnitsCentimeters);
                unitsComboBox.Items.Add(Resources.UnitsMeters);
                unitsComboBox.Items.Add(Resources.UnitsInches);
                unitsComboBox.Items.Add(Resources.UnitsFeet);

                // Stored mils in a standard-scale document are not in this list, so meters is
                // selected.
                unitsComboBox.SelectedItem = unitsComboBox.Items.Contains(NewUnits) ? NewUnits : Resources.UnitsMeters;
            }
		}
		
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AcisExportControl));
            this.label2 = new System.Windows.Forms.Label();
            this.versionComboBox = new System.Windows.Forms.ComboBox();
            this.unitsCheckBox = new System.Windows.Forms.CheckBox();
            this.unitsComboBox = new System.Windows.Forms.ComboBox();
            this.optionsButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // versionComboBox
            // 
            this.versionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.versionComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.versionComboBox, "versionComboBox");
            this.versionComboBox.Name = "versionComboBox";
            // 
            // unitsCheckBox
            // 
            resources.ApplyResources(this.unitsCheckBox, "unitsCheckBox");
            this.unitsCheckBox.Name = "unitsCheckBox";
            this.unitsCheckBox.UseVisualStyleBackColor = true;
            // 
            // unitsComboBox
            // 
            this.unitsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.unitsComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.unitsComboBox, "unitsComboBox");
            this.unitsComboBox.Name = "unitsComboBox";
            // 
            // optionsButton
            // 
            resources.ApplyResources(this.optionsButton, "optionsButton");
            this.optionsButton.Name = "optionsButton";
            this.optionsButton.Tag = "shorttext";
            this.optionsButton.UseVisualStyleBackColor = true;
            // 
            // AcisExportControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.unitsComboBox);
            this.Controls.Add(this.unitsCheckBox);
            this.Controls.Add(this.versionComboBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.optionsButton);
            this.MinimumSize = new System.Drawing.Size(320, 41);
            this.Name = "AcisExportControl";
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion
	}
}
