using System;
using System.Windows.Forms;
using OblaLio.Numeric;

namespace OblaLio
{
    /// <summary>
    /// The units page of the options: the units system new documents get (metric or imperial), its length
    /// type and decimal places, and the angular units. The page edits copies (LocalUnits and the secondary
    /// units beside them), which the options form shows its values in until the changes are saved; saving
    /// stores them in the user settings and makes them the program's default units.
    /// </summary>
    internal class UnitsOptionsControl : BaseOptionsPanelControl
    {
        private readonly TableLayoutPanel table;
        private readonly ComboBox unitsTypeComboBox;
        private readonly ComboBox lengthTypeComboBox;
        private readonly NumericUpDown decimalPlacesUpDown;
        private readonly ComboBox angularUnitsComboBox;
        private bool updatingControls;

        public UnitsOptionsControl()
        {
            LocalUnits = new Units(Units.Default);
            LocalUnitsSecondary = new Units(Units.DefaultSecondary);

            table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(10, 60, 10, 10) };
            unitsTypeComboBox = AddComboRow("Units system", Enum.GetValues(typeof(UnitsType)));
            lengthTypeComboBox = AddComboRow("Length", Enum.GetValues(typeof(LengthType)));
            decimalPlacesUpDown = new NumericUpDown { Minimum = 0, Maximum = 10 };
            AddRow("Decimal places", decimalPlacesUpDown);
            angularUnitsComboBox = AddComboRow("Angles", Enum.GetValues(typeof(AngularUnits)));
            Controls.Add(table);

            UpdateControlsFromUnits();
            unitsTypeComboBox.SelectedIndexChanged += unitsTypeComboBox_SelectedIndexChanged;
            lengthTypeComboBox.SelectedIndexChanged += (sender, e) => UpdateUnitsFromControls();
            decimalPlacesUpDown.ValueChanged += (sender, e) => UpdateUnitsFromControls();
            angularUnitsComboBox.SelectedIndexChanged += (sender, e) => UpdateUnitsFromControls();
        }

        /// <summary>The units as the page shows them.</summary>
        public Units LocalUnits { get; private set; }

        /// <summary>The secondary units of the system the page shows.</summary>
        public Units LocalUnitsSecondary { get; private set; }

        private ComboBox AddComboRow(string label, Array values)
        {
            var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
            foreach (object value in values)
                comboBox.Items.Add(value);
            AddRow(label, comboBox);
            return comboBox;
        }

        private void AddRow(string label, Control control)
        {
            table.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            table.Controls.Add(control);
        }

        /// <summary>
        /// Another units system starts from the units the program keeps for it, with its secondary units.
        /// </summary>
        private void unitsTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (updatingControls || !(unitsTypeComboBox.SelectedItem is UnitsType unitsType) || unitsType == LocalUnits.UnitsType)
                return;

            bool metric = unitsType == UnitsType.Metric;
            LocalUnits = (metric ? Units.Metric : Units.Imperial).CreateLocalCopy();
            LocalUnitsSecondary = (metric ? Units.SecondaryToMetric : Units.SecondaryToImperial).CreateLocalCopy();
            UpdateControlsFromUnits();
            RefreshUnits();
        }

        private void UpdateControlsFromUnits()
        {
            updatingControls = true;
            unitsTypeComboBox.SelectedItem = LocalUnits.UnitsType;
            lengthTypeComboBox.SelectedItem = LocalUnits.LengthProperties.Type;
            decimalPlacesUpDown.Value = Math.Max(decimalPlacesUpDown.Minimum, Math.Min(decimalPlacesUpDown.Maximum, LocalUnits.LengthProperties.DecimalPlaces));
            angularUnitsComboBox.SelectedItem = LocalUnits.AngularUnits;
            updatingControls = false;
        }

        private void UpdateUnitsFromControls()
        {
            if (updatingControls)
                return;

            if (lengthTypeComboBox.SelectedItem is LengthType lengthType)
                LocalUnits.LengthProperties.Type = lengthType;
            LocalUnits.LengthProperties.DecimalPlaces = (int)decimalPlacesUpDown.Value;
            if (angularUnitsComboBox.SelectedItem is AngularUnits angularUnits)
                LocalUnits.AngularUnits = angularUnits;
            RefreshUnits();
        }

        /// <summary>
        /// Stores the units in the user settings and makes the units of their system, as the settings now
        /// give them, the default units (with that system's secondary units), as the program does at start.
        /// </summary>
        public override bool SaveChanges()
        {
            UserSettings.Default.SetFromUnits(LocalUnits);

            Units system = (LocalUnits.IsMetric ? Units.Metric : Units.Imperial).CreateLocalCopy();
            UserSettings.Default.CopyToUnitsOfType(system);
            if (LocalUnits.IsMetric)
            {
                Units.Metric = system;
                Units.Default = Units.Metric;
                Units.DefaultSecondary = Units.SecondaryToMetric;
            }
            else
            {
                Units.Imperial = system;
                Units.Default = Units.Imperial;
                Units.DefaultSecondary = Units.SecondaryToImperial;
            }
            return base.SaveChanges();
        }
    }
}
