using System;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// The ACIS page of the file options: on import, whether bodies become components, whether body names
    /// are split (and at which characters) and whether PMI is read; on export, the version written and
    /// whether PMI and material information are written; and whether the file's units are overridden. The
    /// page shows the stored settings and SaveChanges writes them back.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class AcisFileOptionsControl : BaseFileOptionsPanel
    {
        private readonly CheckBox convertBodiesToComponentsCheckBox = new CheckBox { Text = "Convert bodies to components", AutoSize = true };
        private readonly CheckBox splitBodyNameCheckBox = new CheckBox { Text = "Split body names at:", AutoSize = true };
        private readonly TextBox splitBodyNameDelimitersTextBox = new TextBox { Width = 60 };
        private readonly CheckBox importPmiCheckBox = new CheckBox { Text = "Import PMI", AutoSize = true };
        private readonly ComboBox versionComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox exportPmiCheckBox = new CheckBox { Text = "Export PMI", AutoSize = true };
        private readonly CheckBox exportMaterialInformationCheckBox = new CheckBox { Text = "Export material information", AutoSize = true };
        private readonly CheckBox overrideUnitsCheckBox = new CheckBox { Text = "Override units:", AutoSize = true };
        private readonly ComboBox unitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };

        public AcisFileOptionsControl()
            : base(FileTypes.ACIS)
        {
            AcisFileSettings settings = UserSettings.Default.FileSettings.Acis;
            convertBodiesToComponentsCheckBox.Checked = settings.ImportConvertBodiesToComponents;
            splitBodyNameCheckBox.Checked = settings.ImportSplitBodyName;
            splitBodyNameDelimitersTextBox.Text = settings.ImportSplitBodyNameDelimiters;
            importPmiCheckBox.Checked = settings.ImportPmiData;
            versionComboBox.Items.AddRange(Enum.GetValues(typeof(AcisVersionEnum)).Cast<object>().ToArray());
            versionComboBox.SelectedItem = settings.ExportVersion;
            exportPmiCheckBox.Checked = settings.ExportPmiData;
            exportMaterialInformationCheckBox.Checked = settings.ExportMaterialInformation;
            overrideUnitsCheckBox.Checked = settings.OverrideUnits;
            unitsComboBox.Items.AddRange(Enum.GetValues(typeof(LengthType)).Cast<object>().ToArray());
            unitsComboBox.SelectedItem = settings.NewUnits;

            // The delimiters and the units are used only while their box is checked.
            splitBodyNameDelimitersTextBox.Enabled = splitBodyNameCheckBox.Checked;
            splitBodyNameCheckBox.CheckedChanged += (sender, e) => splitBodyNameDelimitersTextBox.Enabled = splitBodyNameCheckBox.Checked;
            unitsComboBox.Enabled = overrideUnitsCheckBox.Checked;
            overrideUnitsCheckBox.CheckedChanged += (sender, e) => unitsComboBox.Enabled = overrideUnitsCheckBox.Checked;

            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Import", AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) }, 0, 0);
            layout.Controls.Add(convertBodiesToComponentsCheckBox, 0, 1);
            layout.SetColumnSpan(convertBodiesToComponentsCheckBox, 2);
            layout.Controls.Add(splitBodyNameCheckBox, 0, 2);
            layout.Controls.Add(splitBodyNameDelimitersTextBox, 1, 2);
            layout.Controls.Add(importPmiCheckBox, 0, 3);
            layout.SetColumnSpan(importPmiCheckBox, 2);
            layout.Controls.Add(new Label { Text = "Export", AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) }, 0, 4);
            layout.Controls.Add(new Label { Text = "Version:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 5);
            layout.Controls.Add(versionComboBox, 1, 5);
            layout.Controls.Add(exportPmiCheckBox, 0, 6);
            layout.SetColumnSpan(exportPmiCheckBox, 2);
            layout.Controls.Add(exportMaterialInformationCheckBox, 0, 7);
            layout.SetColumnSpan(exportMaterialInformationCheckBox, 2);
            layout.Controls.Add(overrideUnitsCheckBox, 0, 8);
            layout.Controls.Add(unitsComboBox, 1, 8);
            Controls.Add(layout);
            Name = "AcisFileOptionsControl";
        }

        public override bool SaveChanges()
        {
            AcisFileSettings settings = UserSettings.Default.FileSettings.Acis;
            settings.ImportConvertBodiesToComponents = convertBodiesToComponentsCheckBox.Checked;
            settings.ImportSplitBodyName = splitBodyNameCheckBox.Checked;
            settings.ImportSplitBodyNameDelimiters = splitBodyNameDelimitersTextBox.Text;
            settings.ImportPmiData = importPmiCheckBox.Checked;
            if (versionComboBox.SelectedItem is AcisVersionEnum version)
            {
                settings.ExportVersion = version;
            }
            settings.ExportPmiData = exportPmiCheckBox.Checked;
            settings.ExportMaterialInformation = exportMaterialInformationCheckBox.Checked;
            settings.OverrideUnits = overrideUnitsCheckBox.Checked;
            if (unitsComboBox.SelectedItem is LengthType units)
            {
                settings.NewUnits = units;
            }
            return base.SaveChanges();
        }
    }
}
