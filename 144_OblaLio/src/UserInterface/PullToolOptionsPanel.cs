using System;
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The pull tool's options panel: the sheet-metal, chamfer and SubD groups whose inputs the
    /// tool and its pullers read. Update shows each group only where it applies.
    /// </summary>
    internal sealed class PullToolOptionsPanel : IDisposable
    {
        private readonly IDynamicToolOptionsPanel panel;
        private readonly SmtOptionsGroup sheetMetalOptionsGroup;
        private readonly ChamferOptionsGroup chamferOptions;
        private readonly SubDOptionsGroup subDOptions;

        public PullToolOptionsPanel(IDynamicToolOptionsPanel panel, PullTool tool)
        {
            this.panel = panel;
            sheetMetalOptionsGroup = new SmtOptionsGroup(panel, tool);
            chamferOptions = new ChamferOptionsGroup(panel, tool);
            subDOptions = new SubDOptionsGroup(panel, tool);
            Update(tool, true);
        }

        public SmtOptionsGroup SheetMetalOptionsGroup => sheetMetalOptionsGroup;

        public ChamferOptionsGroup ChamferOptions => chamferOptions;

        public SubDOptionsGroup SubDOptions => subDOptions;

        /// <summary>
        /// The sheet-metal group shows while the selection is in a sheet-metal part with sheet
        /// metal on; the chamfer group while the active puller is a fillet puller with chamfer
        /// extend handles. On activation the SubD radius input also takes the stored proportional
        /// mode again.
        /// </summary>
        public void Update(PullTool tool, bool activating)
        {
            sheetMetalOptionsGroup.Visible = tool.SelectionCache.SheetMetalBehavior != null;
            chamferOptions.Visible = tool.ActivePuller is FilletPuller puller && puller.HasChamferExtendHandles;
            if (activating)
                subDOptions.EnableProportionalInputControls();
            panel.Refresh();
        }

        public void Dispose()
        {
            sheetMetalOptionsGroup.Dispose();
            chamferOptions.Dispose();
            subDOptions.Dispose();
        }

        /// <summary>
        /// The sheet-metal options: the bend angle, the bend radius and the vee die width (a
        /// length) of an edge pulled into a flange. The vee die list starts empty.
        /// </summary>
        public sealed class SmtOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption angleInput;
            private readonly BendRadiusCompositeInput bendRadiusInput;
            private readonly IComboOption<double?> veeDieWidthInput;

            public SmtOptionsGroup(IDynamicToolOptionsPanel panel, PullTool tool)
                : base(panel)
            {
                int index = 0;
                angleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.SmtPullAngleLabel, tool, index++);
                bendRadiusInput = BendRadiusCompositeInput.Create(this, SubItems, tool, index++);
                veeDieWidthInput = CreateNumericComboInput(SubItems, NumericComboValueType.Length, () => Resources.SmtVeeDieWidthLabel, new System.Collections.Generic.List<double?>(), tool, index++);
            }

            protected override string HeaderText => NameResources.SheetMetalBends;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

            public INumericInputOption AngleInput => angleInput;

            public BendRadiusCompositeInput BendRadiusInput => bendRadiusInput;

            public IComboOption<double?> VeeDieWidthInput => veeDieWidthInput;

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    bendRadiusInput.Dispose();
                }

                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// The chamfer options: the reversed stop and the apex offset, a length that cannot go
        /// below zero.
        /// </summary>
        public sealed class ChamferOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption apexOffsetInput;

            public ChamferOptionsGroup(IDynamicToolOptionsPanel panel, PullTool tool)
                : base(panel)
            {
                SubItems.Add(CreateCheckBox("ReverseChamferStop", false));
                apexOffsetInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.PullChamferApexOffsetLabel, tool, 1);
                apexOffsetInput.MinimumValue = 0.0;
                apexOffsetInput.Value = 0.0;
            }

            protected override string HeaderText => Resources.PullChamferOptionsGroup;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

            public INumericInputOption ApexOffsetInput => apexOffsetInput;
        }

        /// <summary>
        /// The SubD options: the proportional-mode check box with the radius input indented under
        /// it. The radius starts from the stored setting and every edit is stored again.
        /// </summary>
        public sealed class SubDOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly INumericInputOption proportionalRadiusInput;

            public SubDOptionsGroup(IDynamicToolOptionsPanel panel, PullTool tool)
                : base(panel)
            {
                ICheckBoxOption subDProportionalMode = CreateCheckBox("PullToolSubDProportional", false);
                IOptionGroup subDProportionalGroup = CreateItemContainer(OptionGroupOrientation.Vertical);
                proportionalRadiusInput = CreateTextInput(subDProportionalGroup.SubItems, OptionValueType.Curvature, () => NameResources.Radius, tool, 0);
                proportionalRadiusInput.Value = UserSettings.Default.SubDProportionalRadius;
                proportionalRadiusInput.ValueChanged += ProportionalRadiusInput_ValueChanged;
                SubItems.Add(subDProportionalMode);
                SubItems.Add(CreateIndentedContainer(subDProportionalGroup));
                EnableProportionalInputControls();
            }

            protected override string HeaderText => Resources.SubDOptionsGroup;

            public INumericInputOption ProportionalRadiusInput => proportionalRadiusInput;

            private void ProportionalRadiusInput_ValueChanged(object sender, EventArgs e)
            {
                UserSettings.Default.SubDProportionalRadius = proportionalRadiusInput.Value;
            }

            /// <summary>
            /// The input is enabled only while proportional mode is on in the user settings.
            /// </summary>
            public void EnableProportionalInputControls()
            {
                proportionalRadiusInput.Enabled = UserSettings.Default.SubDProportionalMode;
            }

            public void VisibleProportionalInputControls(bool visible)
            {
                proportionalRadiusInput.Visible = visible;
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    proportionalRadiusInput.ValueChanged -= ProportionalRadiusInput_ValueChanged;
                }

                base.Dispose(disposing);
            }
        }
    }
}
