/*
 * Builds the expanded options row for mesh conversion. The row holds numeric inputs for maximum
 * deviation and angle and checkbox inputs for aspect ratio and maximum edge length, all seeded
 * from the user's saved mesh settings. Each input is created against the handler and placed by a
 * running index. ExpandedOptionsGroup_ValueChanged copies all four current values into the
 * handler's own options group, so AddInputControls must have run first.
 */
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;

namespace OblaLio.UserInterface
{
    internal sealed class HudMeshConvertToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Passed to every input as it is created. When it is null, value changes are not copied
        /// anywhere.
        /// </summary>
        MeshConvertHandler handler;

        INumericInputOption maxDeviation;
        INumericInputOption maxAngle;
        IInputOptionWithCheck aspectRatio;
        IInputOptionWithCheck maxEdgeLength;

        public INumericInputOption MaxDeviation
        {
            get { return maxDeviation; }
        }

        public INumericInputOption MaxAngle
        {
            get { return maxAngle; }
        }

        public IInputOptionWithCheck AspectRatio
        {
            get { return aspectRatio; }
        }

        public IInputOptionWithCheck MaxEdgeLength
        {
            get { return maxEdgeLength; }
        }

        public HudMeshConvertToolExpandedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshConvertHandler handler) : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);

            IOptionGroup optionsRow = group.CreateItemContainer(OptionGroupOrientation.Row, false);

            MeshSettings currentMeshSettings = UserSettings.Default.MeshSettings;

            // Incremented after each use, so the positions are deviation 0, angle 1, aspect ratio
            // 2 and edge length 3.
            int index = 0;
            maxDeviation = group.CreateTextInput(optionsRow.SubItems, OptionValueType.Distance,
                delegate() { return Resources.AdditiveMfgConvertMaxDeviation; }, handler, index++, 0, false, false, null, (UICommand)null);
            maxDeviation.SetValue(currentMeshSettings.Deviation);
            maxDeviation.OverlayHelpId = "MeshConvertMaxDeviation";

            maxAngle = group.CreateTextInput(optionsRow.SubItems, OptionValueType.Angle,
                delegate() { return Resources.AdditiveMfgConvertMaxAngle; }, handler, index++, 0, false, false, null, (UICommand)null);
            // The stored angle is converted to radians for the input, and the bounds are 1 to 90
            // degrees in radians. For example, a stored 90 becomes about 1.5708.
            maxAngle.SetValue(OblaLio.Numeric.Angle.ToRadians(currentMeshSettings.Angle));
            maxAngle.MinimumValue = OblaLio.Numeric.Angle.ToRadians(1);
            maxAngle.MaximumValue = OblaLio.Numeric.Angle.ToRadians(90);
            maxAngle.OverlayHelpId = "MeshConvertMaxAngle";

            aspectRatio = group.CreateSelfContainedCheckBoxTextInput(optionsRow.SubItems, OptionValueType.Double, handler, index++, "MeshConvertAspectRatio");
            // The absolute value is taken, so a negative stored setting still seeds a positive
            // value within the 1 to 10 range.
            aspectRatio.SetValue(Math.Abs(currentMeshSettings.AspectRatio));
            aspectRatio.MinimumValue = 1;
            aspectRatio.MaximumValue = 10;
            aspectRatio.OverlayHelpId = "MeshConvertAspectRatio";

            maxEdgeLength = group.CreateSelfContainedCheckBoxTextInput(optionsRow.SubItems, OptionValueType.Distance, handler, index++, "MeshConvertMaxEdgeLength");
            maxEdgeLength.SetValue(Math.Abs(currentMeshSettings.MaxEdgeLength));
            maxEdgeLength.OverlayHelpId = "MeshConvertMaxEdgeLength";

            // Both optional limits start unchecked, whatever the stored settings hold.
            aspectRatio.Checked = false;
            maxEdgeLength.Checked = false;

            // The row joins the group only after all four inputs are in it.
            group.SubItems.Add(optionsRow);
        }

        /// <summary>
        /// Returns without copying while the handler or its options group is missing.
        /// </summary>
        public void ExpandedOptionsGroup_ValueChanged(object sender, EventArgs e)
        {
            if (handler == null)
            {
                return;
            }
            else if (handler.OptionsGroup == null)
            {
                return;
            }

            handler.OptionsGroup.AspectRatio.Value = aspectRatio.Value;
            handler.OptionsGroup.MaxAngle.Value = maxAngle.Value;
            handler.OptionsGroup.MaxDeviation.Value = maxDeviation.Value;
            handler.OptionsGroup.MaxEdgeLength.Value = maxEdgeLength.Value;
        }

        /// <summary>
        /// Each time this event fires, the input's Checked flag is inverted.
        /// </summary>
        public void AspectRatio_CheckedChanged(object sender, EventArgs e)
        {
            aspectRatio.Checked = !aspectRatio.Checked;
        }

        public void MaxEdgeLength_CheckedChanged(object sender, EventArgs e)
        {
            maxEdgeLength.Checked = !maxEdgeLength.Checked;
        }
    }
}
