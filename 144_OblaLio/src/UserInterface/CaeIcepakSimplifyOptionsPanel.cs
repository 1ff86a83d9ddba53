/*
 * Builds a tool options panel for picking a simplification level and setting its values: one combo
 * group chooses among four levels, and four more groups hold the inputs for each level. The outer
 * class forwards the inner groups' inputs as plain properties, so callers never touch the groups
 * themselves. Once InitializeHandlers(true) has hooked the combo group's ValueChanged event, each
 * level change shows only the matching group and refreshes the panel. UpdateValuesUponEnabling
 * applies the same visibility from the current level without waiting for a change event.
 */
using System;
using System.Drawing;

using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class CaeIcepakSimplifyOptionsPanel
    {
        /// <summary>
        /// Holds the level combo; its ValueChanged event drives which of the four level groups is
        /// visible.
        /// </summary>
        private readonly SimplifyTypePanelGroup typeGroup;
        private readonly LevelZeroPanelGroup levelZeroGroup;
        private readonly LevelOnePanelGroup levelOneGroup;
        private readonly LevelTwoPanelGroup levelTwoGroup;
        private readonly LevelThreePanelGroup levelThreeGroup;

        /// <summary>
        /// Shared panel that every group is built on; it is refreshed after each visibility change
        /// so the new layout shows.
        /// </summary>
        private readonly IDynamicToolOptionsPanel Panel;

        /// <summary>
        /// Every group gets the same panel and handler, so all five end up in one panel.
        /// </summary>
        public CaeIcepakSimplifyOptionsPanel(IDynamicToolOptionsPanel panel, BaseToolHandler handler)
        {
            this.Panel = panel;
            this.typeGroup = new SimplifyTypePanelGroup(panel, handler);
            this.levelZeroGroup = new LevelZeroPanelGroup(panel, handler);
            this.levelOneGroup = new LevelOnePanelGroup(panel, handler);
            this.levelTwoGroup = new LevelTwoPanelGroup(panel, handler);
            this.levelThreeGroup = new LevelThreePanelGroup(panel, handler);
        }

        /// <summary>
        /// These forward to the level-two group's inputs, so they read and write values even while
        /// that group is hidden.
        /// </summary>
        public int PointsOnArc { get => this.levelTwoGroup.PointsOnArc; set => this.levelTwoGroup.PointsOnArc = value; }
        public double LengthThreshold { get => this.levelTwoGroup.LengthThreshold; set => this.levelTwoGroup.LengthThreshold = value; }

        /// <summary>
        /// The level is the combo's display string, not an index; it is compared against
        /// LevelNames, and a string matching none of them hides every level group.
        /// </summary>
        public string SimplifyLevel { get => this.typeGroup.LevelInput.Value; set => this.typeGroup.LevelInput.Value = value; }

        /// <summary>
        /// Forwards straight to the level-three slider, with no range check here.
        /// </summary>
        public int FacetQuality { get => this.levelThreeGroup.FacetLevel; set => this.levelThreeGroup.FacetLevel = value; }

        /// <summary>
        /// Resource strings used both to fill the combo and to match the chosen level, so they must
        /// stay distinct; if two were equal, the earlier branch in the visibility checks would
        /// always win.
        /// </summary>
        public struct LevelNames
        {
            public static readonly string Level0 = global::OblaLio.Properties.Resources.IcepakSimplifyLevelZeroOption;
            public static readonly string Level1 = global::OblaLio.Properties.Resources.IcepakSimplifyLevelOneOption;
            public static readonly string Level2 = global::OblaLio.Properties.Resources.IcepakSimplifyLevelTwoOption;
            public static readonly string Level3 = global::OblaLio.Properties.Resources.IcepakSimplifyLevelThreeOption;
        }

        internal sealed class SimplifyTypePanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private readonly IComboOption<string> levelInput;

            public SimplifyTypePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
            {
                // The list order is the order the four levels appear in the combo.
                var levels = new System.Collections.Generic.List<string> { LevelNames.Level0, LevelNames.Level1, LevelNames.Level2, LevelNames.Level3 };
                this.levelInput = this.CreateComboInput(this.SubItems, () => global::OblaLio.Properties.Resources.IcepakSimplifyTypeComboMenuTitle, levels, handler, 0);
            }

            protected override string HeaderText => global::OblaLio.Properties.Resources.IcepakSimplifyOptionsGroupTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

            public IComboOption<string> LevelInput => this.levelInput;
        }

        internal sealed class LevelZeroPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public LevelZeroPanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel, null, null, null, null)
            {
                // The check box starts unchecked and is added straight to SubItems; this group
                // keeps no field for it and exposes no property for its value.
                ICheckBoxOption preserveOriginal = this.CreateCheckBox("CaeIcepakSimplifyPreserveOriginal", false);
                this.SubItems.Add(preserveOriginal);
            }

            protected override string HeaderText => global::OblaLio.Properties.Resources.IcepakSimplifyLevelZeroOptionsGroupTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

        }

        internal sealed class LevelOnePanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// Level one has a header only and no inputs, so showing it adds just the group title.
            /// </summary>
            public LevelOnePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
            {
            }

            protected override string HeaderText => global::OblaLio.Properties.Resources.IcepakSimplifyLevelOneOptionsGroupTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;
        }

        internal sealed class LevelTwoPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private INumericInputOption pointsOnArc;
            private INumericInputOption lengthThreshold;

            public LevelTwoPanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
            {
                // index++ hands 0 to the points-on-arc input and 1 to the length threshold, in the
                // order they are created.
                int index = 0;
                // PositiveInteger restricts the entry to whole numbers above zero, which the int
                // PointsOnArc property relies on.
                this.pointsOnArc = this.CreateTextInput(this.SubItems, OptionValueType.PositiveInteger, () => global::OblaLio.Properties.Resources.IcepakSimplifyPointsOnArc, handler, index++);
                // Entered as a percentage; LengthThreshold passes the stored value through with no
                // scaling in this class.
                this.lengthThreshold = this.CreateTextInput(this.SubItems, OptionValueType.Percentage, () => global::OblaLio.Properties.Resources.IcepakSimplifyLengthThreshold, handler, index++);
            }

            protected override string HeaderText => global::OblaLio.Properties.Resources.IcepakSimplifyLevelTwoOptionsGroupTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

            /// <summary>
            /// The input stores a double; the getter uses Convert.ToInt32, which rounds to nearest
            /// with ties to even (2.5 reads as 2, 3.5 as 4), and the setter widens the int back to
            /// double.
            /// </summary>
            public int PointsOnArc { get => Convert.ToInt32(this.pointsOnArc.Value); set => this.pointsOnArc.SetValue(Convert.ToDouble(value)); }
            public double LengthThreshold { get => this.lengthThreshold.Value; set => this.lengthThreshold.SetValue(value); }
        }

        internal sealed class LevelThreePanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            private ISliderOption<int> facetQualitySlider;
            private ILabelOption facetQualityLabel;

            public LevelThreePanelGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel)
            {
                // The label is created and added before the slider, so it comes first among the
                // group's items.
                this.facetQualityLabel = this.CreateLabel(() => global::OblaLio.Properties.Resources.IcepakSimplifyFacetQualityOption);
                this.facetQualitySlider = this.CreateSlider(handler, 0);
                this.SubItems.Add(this.facetQualityLabel);
                this.SubItems.Add(this.facetQualitySlider);
            }

            protected override string HeaderText => global::OblaLio.Properties.Resources.IcepakSimplifyLevelThreeOptionsGroupTitle;

            protected override Image HeaderImage => ImageResources.ToolOptionsHeader16;

            public int FacetLevel { get => this.facetQualitySlider.Value; set => this.facetQualitySlider.Value = value; }
        }

        /// <summary>
        /// Runs on each combo change: a known level makes exactly its own group visible and hides
        /// the other three, while an unknown string hides all four; the type group itself is never
        /// hidden.
        /// </summary>
        private void LevelInputOnValueChanged(object sender, EventArgs eventArgs)
        {
            if (this.SimplifyLevel == LevelNames.Level0)
            {
                this.levelZeroGroup.Visible = true;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == LevelNames.Level1)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = true;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == LevelNames.Level2)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = true;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == LevelNames.Level3)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = true;
            }
            else
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }

            // Refresh comes after all four flags are set, so the panel redraws once with the final
            // layout.
            this.Panel.Refresh();
        }

        /// <summary>
        /// true subscribes and false unsubscribes; C# events add a handler once per +=, so calling
        /// with true twice makes each change run the handler twice until it is removed as often.
        /// </summary>
        public void InitializeHandlers(bool enabled)
        {
            if (enabled)
            {
                this.typeGroup.ValueChanged += this.LevelInputOnValueChanged;
            }
            else
            {
                this.typeGroup.ValueChanged -= this.LevelInputOnValueChanged;
            }
        }

        /// <summary>
        /// Repeats the branching of LevelInputOnValueChanged so the visible group matches the
        /// current level when the panel is enabled, before any change event fires; the two methods
        /// must be kept in step.
        /// </summary>
        public void UpdateValuesUponEnabling()
        {
            if (this.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level0)
            {
                this.levelZeroGroup.Visible = true;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level1)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = true;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level2)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = true;
                this.levelThreeGroup.Visible = false;
            }
            else if (this.SimplifyLevel == CaeIcepakSimplifyOptionsPanel.LevelNames.Level3)
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = true;
            }
            else
            {
                this.levelZeroGroup.Visible = false;
                this.levelOneGroup.Visible = false;
                this.levelTwoGroup.Visible = false;
                this.levelThreeGroup.Visible = false;
            }

            this.Panel.Refresh();
        }


    }
}
