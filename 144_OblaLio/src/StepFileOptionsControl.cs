using System;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// The STEP page of the file options: on import, how faces are joined and whether PMI is read; on export,
    /// the application protocol written and whether face and edge object ids are written; and whether the
    /// file's units are overridden. The page shows the stored settings and SaveChanges writes them back.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class StepFileOptionsControl : BaseFileOptionsPanel
    {
        private readonly RadioButton useFacewiseConnectionsRadioButton = new RadioButton { Text = "Use facewise connections", AutoSize = true };
        private readonly RadioButton importFacesIndependentlyRadioButton = new RadioButton { Text = "Import faces independently", AutoSize = true };
        private readonly CheckBox importPmiCheckBox = new CheckBox { Text = "Import PMI", AutoSize = true };
        private readonly ComboBox versionComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };
        private readonly CheckBox exportObjectIdsCheckBox = new CheckBox { Text = "Export face and edge object IDs", AutoSize = true };
        private readonly CheckBox overrideUnitsCheckBox = new CheckBox { Text = "Override units:", AutoSize = true };
        private readonly ComboBox unitsComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 120 };

        public StepFileOptionsControl()
            : base(FileTypes.STEP)
        {
            StepFileSettings settings = UserSettings.Default.FileSettings.Step;
            useFacewiseConnectionsRadioButton.Checked = settings.ImportStepMethod == ImportMethod.UseFacewiseConnections;
            importFacesIndependentlyRadioButton.Checked = settings.ImportStepMethod == ImportMethod.ImportFacesIndependently;
            importPmiCheckBox.Checked = settings.ImportPmiData;
            versionComboBox.Items.AddRange(Enum.GetValues(typeof(StepVersion)).Cast<StepVersion>().Select(v => (object) StepFileSettings.VersionToString(v)).ToArray());
            versionComboBox.SelectedItem = StepFileSettings.VersionToString(settings.ExportVersion);
            exportObjectIdsCheckBox.Checked = settings.ExportFaceAndEdgeObjectIds;
            overrideUnitsCheckBox.Checked = settings.OverrideUnits;
            unitsComboBox.Items.AddRange(Enum.GetValues(typeof(LengthType)).Cast<object>().ToArray());
            unitsComboBox.SelectedItem = settings.NewUnits;

            // The units are used only while their box is checked.
            unitsComboBox.Enabled = overrideUnitsCheckBox.Checked;
            overrideUnitsCheckBox.CheckedChanged += (sender, e) => unitsComboBox.Enabled = overrideUnitsCheckBox.Checked;

            var importMethodPanel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            importMethodPanel.Controls.Add(useFacewiseConnectionsRadioButton);
            importMethodPanel.Controls.Add(importFacesIndependentlyRadioButton);

            var layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(8) };
            layout.Controls.Add(new Label { Text = "Import", AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) }, 0, 0);
            layout.Controls.Add(importMethodPanel, 0, 1);
            layout.SetColumnSpan(importMethodPanel, 2);
            layout.Controls.Add(importPmiCheckBox, 0, 2);
            layout.SetColumnSpan(importPmiCheckBox, 2);
            layout.Controls.Add(new Label { Text = "Export", AutoSize = true, Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold) }, 0, 3);
            layout.Controls.Add(new Label { Text = "Application protocol:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 4);
            layout.Controls.Add(versionComboBox, 1, 4);
            layout.Controls.Add(exportObjectIdsCheckBox, 0, 5);
            layout.SetColumnSpan(exportObjectIdsCheckBox, 2);
            layout.Controls.Add(overrideUnitsCheckBox, 0, 6);
            layout.Controls.Add(unitsComboBox, 1, 6);
            Controls.Add(layout);
            Name = "StepFileOptionsControl";
        }

        public override bool SaveChanges()
        {
            StepFileSettings settings = UserSettings.Default.FileSettings.Step;
            // With neither import button checked the stored method keeps its value.
            if (useFacewiseConnectionsRadioButton.Checked)
            {
                settings.ImportStepMethod = ImportMethod.UseFacewiseConnections;
            }
            else if (importFacesIndependentlyRadioButton.Checked)
            {
                settings.ImportStepMethod = ImportMethod.ImportFacesIndependently;
            }
            settings.ImportPmiData = importPmiCheckBox.Checked;
            if (versionComboBox.SelectedItem != null)
            {
                settings.SetExportVersionFromString(versionComboBox.SelectedItem.ToString());
            }
            settings.ExportFaceAndEdgeObjectIds = exportObjectIdsCheckBox.Checked;
            settings.OverrideUnits = overrideUnitsCheckBox.Checked;
            if (unitsComboBox.SelectedItem is LengthType units)
            {
                settings.NewUnits = units;
            }
            return base.SaveChanges();
        }
    }
}
