using System;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The modular grid page of the detailing options: when drawing views get a modular grid, whether its
    /// description and balloons are shown, and the description's label. The page edits a copy of the user
    /// settings' modular grid settings; saving copies it back.
    /// </summary>
    internal class ModularGridOptionsControl : BaseOptionsPanelControl
    {
        private readonly CarGridSettings localSettings = new CarGridSettings();
        private readonly TableLayoutPanel table;
        private readonly ComboBox autoCreateModeComboBox;
        private readonly CheckBox showDescriptionCheckBox;
        private readonly CheckBox drawBalloonCheckBox;
        private readonly TextBox descriptionLabelTextBox;

        public ModularGridOptionsControl()
        {
            localSettings.CopyFrom(UserSettings.Default.CarGridSettings);

            table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(10, 60, 10, 10) };
            autoCreateModeComboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            foreach (object value in Enum.GetValues(typeof(CarGridAutoCreateMode)))
                autoCreateModeComboBox.Items.Add(value);
            AddRow("Create modular grids", autoCreateModeComboBox);
            showDescriptionCheckBox = new CheckBox { Text = "Show the modular grid description", AutoSize = true };
            AddRow(string.Empty, showDescriptionCheckBox);
            descriptionLabelTextBox = new TextBox { Width = 160 };
            AddRow("Description label", descriptionLabelTextBox);
            drawBalloonCheckBox = new CheckBox { Text = "Draw balloons", AutoSize = true };
            AddRow(string.Empty, drawBalloonCheckBox);
            Controls.Add(table);

            autoCreateModeComboBox.SelectedItem = localSettings.AutoCreateMode;
            showDescriptionCheckBox.Checked = localSettings.AutomaticallyShowCarGridDescription;
            descriptionLabelTextBox.Text = localSettings.CarGridDescriptionLabel;
            drawBalloonCheckBox.Checked = localSettings.DrawBaloon;
        }

        private void AddRow(string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        public override bool SaveChanges()
        {
            if (autoCreateModeComboBox.SelectedItem is CarGridAutoCreateMode autoCreateMode)
                localSettings.AutoCreateMode = autoCreateMode;
            localSettings.AutomaticallyShowCarGridDescription = showDescriptionCheckBox.Checked;
            localSettings.CarGridDescriptionLabel = descriptionLabelTextBox.Text;
            localSettings.DrawBaloon = drawBalloonCheckBox.Checked;
            UserSettings.Default.CarGridSettings.CopyFrom(localSettings);
            return base.SaveChanges();
        }
    }
}
