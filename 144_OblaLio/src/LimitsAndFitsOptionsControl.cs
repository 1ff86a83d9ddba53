using System;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The limits and fits page of the detailing options: the system of fits, the hole's and the shaft's
    /// fundamental deviation and tolerance grade, and how tolerances are designated. It edits the detail
    /// settings of the general detailing page it is given; once loaded it applies them (with the general
    /// page's changes) when saved, in place of the general page.
    /// </summary>
    internal class LimitsAndFitsOptionsControl : BaseOptionsPanelControl
    {
        private static readonly string[] settingNames =
        {
            "SystemOfFits", "HoleFundamentalDeviation", "HoleInternationalToleranceGrade",
            "ShaftFundamentalDeviation", "ShaftInternationalToleranceGrade", "MethodOfDesignatingTolerances"
        };
        private static readonly string[] settingLabels =
        {
            "System of fits", "Hole deviation", "Hole tolerance grade",
            "Shaft deviation", "Shaft tolerance grade", "Designate tolerances by"
        };

        private readonly DetailingOptionsControl parentControl;
        private readonly TableLayoutPanel table;
        private readonly ComboBox[] comboBoxes = new ComboBox[settingNames.Length];

        public LimitsAndFitsOptionsControl(DetailingOptionsControl parentControl)
        {
            this.parentControl = parentControl;
            table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Top, Padding = new Padding(10, 60, 10, 10) };
            for (int i = 0; i < settingNames.Length; i++)
            {
                PropertyInfo property = typeof(UserDetailSettings).GetProperty(settingNames[i]);
                var comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, Tag = property };
                foreach (object value in Enum.GetValues(property.PropertyType))
                    comboBox.Items.Add(value);
                table.Controls.Add(new Label { Text = settingLabels[i], AutoSize = true, Anchor = AnchorStyles.Left });
                table.Controls.Add(comboBox);
                comboBoxes[i] = comboBox;
            }
            Controls.Add(table);
        }

        /// <summary>Shows the settings of the general page and takes over applying them.</summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            parentControl.IsLimitsAndFitsOptionsControlLoaded = true;
            foreach (ComboBox comboBox in comboBoxes)
                comboBox.SelectedItem = ((PropertyInfo)comboBox.Tag).GetValue(parentControl.CurrentSettings, null);
        }

        public override bool SaveChanges()
        {
            foreach (ComboBox comboBox in comboBoxes)
            {
                if (comboBox.SelectedItem != null)
                    ((PropertyInfo)comboBox.Tag).SetValue(parentControl.CurrentSettings, comboBox.SelectedItem, null);
            }
            UserModifyDetailSettingsCommand.Execute(InteractionWindow.ActiveWindow, parentControl.ChangeSettingsArguments);
            return base.SaveChanges();
        }
    }
}
