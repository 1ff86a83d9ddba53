using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The add mesh tool's expanded quick options: the sizes and tolerances of the mesh settings panel, with the
    /// same labels. The tool mirrors each edit into the panel's own control and decides which of them show for
    /// the blocking decomposition and size function in force.
    /// </summary>
    internal sealed class HudAmiAddMeshToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOptionWithDefault ElementSize;
        public INumericInputOptionWithDefault Thickness;
        public INumericInputOptionWithDefault DefeatureSizeTextBox;
        public INumericInputOptionWithDefault CartesianSizeTextBox;
        public INumericInputOptionWithDefault ConnectTolerance;
        public INumericInputOptionWithDefault KeyPointTolerance;
        public INumericInputOptionWithDefault GrowthRate;
        public INumericInputOptionWithDefault CurvatureMinimumSize;
        public INumericInputOptionWithDefault CurvatureNormalAngle;
        public INumericInputOptionWithDefault ProximityMinimumSize;
        public IComboOption<string> GridSpacingCombo;
        public IComboOption<string> BlockMaterialOptionCombo;

        /// <summary>
        /// Holds the Cartesian size.
        /// </summary>
        public IOptionGroup CartesianContainer;

        /// <summary>
        /// Holds the defeature size.
        /// </summary>
        public IOptionGroup DefeatureContainer;

        /// <summary>
        /// Holds the proximity minimum size.
        /// </summary>
        public IOptionGroup ProximityOptionsContainer;

        /// <summary>
        /// Like the primary group, it passes no group id, texts or image to the base.
        /// </summary>
        public HudAmiAddMeshToolExpandedOptionsGroup(IDynamicToolOptionsPanel expandedOptionsPanel)
          : base(expandedOptionsPanel, new int?(), (string)null, (string)null, (Image)null)
        {
        }

        protected override string HeaderText => string.Empty;

        /// <summary>
        /// The controls are numbered in the order they are made; the combos start at their first entry (Fixed
        /// grid spacing, material inherited from the body), as the settings panel's combos do.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel, IHasIsActive handler)
        {
            IDynamicToolOptionsPanelGroup panelGroup = expandedOptionsPanel.CreateGroup(true);
            IOptionGroup optionsRow = panelGroup.CreateItemContainer(OptionGroupOrientation.Row, false);
            int index = 0;

            ElementSize = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.Distance, () => Resources.AmiAddMeshElementSizeOptionLabel, handler, index++);
            ElementSize.ShowDefaultWatermark = true;
            ElementSize.Hint = Resources.MaxSizeHint;

            Thickness = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.Positive, () => $"{Resources.ThinSweepThickness}:", handler, index++);

            DefeatureContainer = panelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            DefeatureSizeTextBox = panelGroup.CreateTextInputWithDefault(DefeatureContainer.SubItems, OptionValueType.Distance, () => Resources.AmiAddMeshDefeatureSizeOptionLabel, handler, index++);
            optionsRow.SubItems.Add(DefeatureContainer);

            ConnectTolerance = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.Double, () => Resources.ConnectToleranceLabel, handler, index++);
            ConnectTolerance.ShowDefaultWatermark = true;
            ConnectTolerance.Hint = Resources.ConnectToleranceHint;
            ConnectTolerance.DecimalPlaces = 6;
            ConnectTolerance.MinimumValue = 0.0;
            ConnectTolerance.MaximumValue = 1.0;

            CartesianContainer = panelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            CartesianSizeTextBox = panelGroup.CreateTextInputWithDefault(CartesianContainer.SubItems, OptionValueType.Positive, () => Resources.CartesianSize, handler, index++);
            optionsRow.SubItems.Add(CartesianContainer);

            GridSpacingCombo = panelGroup.CreateComboInput(optionsRow.SubItems, () => Resources.BlockingCartesianGridSpacingLabel, Enum.GetNames(typeof(BlockingGridSpacingType)), handler, index++, 0);
            GridSpacingCombo.Hint = Resources.BlockingTypeHint;

            KeyPointTolerance = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.DecimalTolerance, () => Resources.KeyPointTolerance, handler, index++);
            KeyPointTolerance.ShowDefaultWatermark = true;
            KeyPointTolerance.Hint = Resources.KeyPointToleranceHint;
            KeyPointTolerance.DecimalPlaces = 6;
            KeyPointTolerance.MinimumValue = 0.0;

            GrowthRate = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.DecimalTolerance, () => Resources.AmiCommonSettingsGrowthRateOptionLabel, handler, index++);
            GrowthRate.Hint = Resources.ElementGrowthRateHint;

            CurvatureMinimumSize = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.Length, () => Resources.AmiCommonSettingsMinSizeOptionLabel, handler, index++);
            CurvatureMinimumSize.ShowDefaultWatermark = true;
            CurvatureMinimumSize.Hint = Resources.MinSizeHint;

            CurvatureNormalAngle = panelGroup.CreateTextInputWithDefault(optionsRow.SubItems, OptionValueType.Angle, () => Resources.AmiCommonSettingsNormalAngleOptionLabel, handler, index++);
            CurvatureNormalAngle.ShowDefaultWatermark = true;
            CurvatureNormalAngle.Hint = Resources.NormalAngleHint;
            CurvatureNormalAngle.MinimumValue = 0;
            CurvatureNormalAngle.MaximumValue = 180;

            ProximityOptionsContainer = panelGroup.CreateItemContainer(OptionGroupOrientation.Horizontal, false);
            ProximityMinimumSize = panelGroup.CreateTextInputWithDefault(ProximityOptionsContainer.SubItems, OptionValueType.Length, () => Resources.AmiCommonSettingsMinSizeOptionLabel, handler, index++);
            ProximityMinimumSize.ShowDefaultWatermark = true;
            ProximityMinimumSize.Hint = Resources.MinSizeHint;
            optionsRow.SubItems.Add(ProximityOptionsContainer);

            IList<string> blockMaterialOptions = new[]
            {
                Resources.AmiAddToolInheritFromBody,
                Resources.AmiAddToolInheritFromComponent
            };
            BlockMaterialOptionCombo = panelGroup.CreateComboInput(optionsRow.SubItems, () => Resources.AmiAddToolBlockMaterialLabel, blockMaterialOptions, handler, index++, 0);
            BlockMaterialOptionCombo.Hint = Resources.AmiAddToolBlockMaterialHint;

            panelGroup.SubItems.Add(optionsRow);
        }
    }
}
