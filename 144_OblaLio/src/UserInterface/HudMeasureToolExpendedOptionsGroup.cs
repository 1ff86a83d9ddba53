/*
 * Builds the extended HUD measure options. AddInputControls adds an angular precision spin input
 * and a units combo; its combo list starts out empty. AddMeasurements takes a measurement list
 * from the tool and shows it under a spacer. Both methods create a fresh group on the panel they
 * are given and add to that group. ClearPanel and GetPanel clear or expose the panel this builder
 * was constructed with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevComponents.DotNetBar;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    sealed class HudMeasureToolExpendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public ISpinInputOption hudAngularPrecisionOverride;
        public IComboOption<string> hudUnitsOverride;

        public HudMeasureToolExpendedOptionsGroup(IDynamicToolOptionsPanel expendedOptionsPanel) :
            base(expendedOptionsPanel)
        {
        }

        public void AddInputControls(IDynamicToolOptionsPanel expendedPanel, WindowTool tool)
        {
            IDynamicToolOptionsPanelGroup builder = expendedPanel.CreateGroup(true);
            IOptionGroup group = builder.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Both inputs go into one vertical container, and that container is added to the group
            // created from expendedPanel rather than to this builder.
            hudAngularPrecisionOverride = builder.CreateIntegerSpinInput(group.SubItems,
                delegate { return Resources.AngularPrecision; },
                tool, 0, 0, 8, 0);
            IList<string> unitOptions = new List<string>();
            hudUnitsOverride = builder.CreateComboInput(group.SubItems,
                delegate { return Resources.Units; },
                unitOptions, tool, 1, 0);
            builder.SubItems.Add(group);
        }

        /// <summary>
        /// A MeasureTool with measurements wins. A MeasureTool with an empty list falls through to
        /// the MassPropertiesTool check, and a tool of any other type leaves the list empty.
        /// </summary>
        public void AddMeasurements(IDynamicToolOptionsPanel expendedPanel, WindowTool tool)
        {
            IDynamicToolOptionsPanelGroup builder = expendedPanel.CreateGroup(true);
            List<Tuple<string, string, IDerivedValue, bool>> measurements = new List<Tuple<string, string, IDerivedValue, bool>>();
            var measurementTool = tool as MeasureTool;
            if (measurementTool != null && measurementTool.MeasurementsValues.Any())
                measurements = measurementTool.MeasurementsValues;
            else {
                var massPropertiesTool = tool as MassPropertiesTool;
                if (massPropertiesTool != null && massPropertiesTool.MeasurementsValues.Any())
                    measurements = massPropertiesTool.MeasurementsValues;
            }
            // This returns before any container is built, so an empty list adds no spacer and no
            // results to the new group.
            if (!measurements.Any())
                return;
            var container = builder.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // The container holding the 10-unit spacer is added before the results, so the spacer
            // sits above them.
            container.SubItems.Add(builder.CreateVerticalSpacer(10));
            builder.SubItems.Add(container);
            IMeasureOption results = builder.CreateMeasureOption(measurements);
            builder.SubItems.Add(results);
        }

        public void ClearPanel()
        {
            this.Panel.Clear();
        }

        public IDynamicToolOptionsPanel GetPanel()
        {
            return this.Panel;
        }
        protected override string HeaderText
        {
            get { return string.Empty; }
        }
    }
}
