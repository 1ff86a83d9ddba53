/*
 * Builds an options panel group with three X, Y and Z inputs typed as Length rather than Double,
 * placed in that order by an incrementing index. ChoosePointTool echoes previewed coordinates into
 * it through UpdateValues, reads the inputs back as a manual point, and calls EnableInputControls
 * so they are editable only in Manual mode.
 */
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class ChoosePointOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOption XInput { get; private set; }

        public INumericInputOption YInput { get; private set; }

        public INumericInputOption ZInput { get; private set; }

        /// <summary>
        /// One input an axis; the command name journals their changes.
        /// </summary>
        public ChoosePointOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler, string commandName)
            : base(panel)
        {
            // The index is post-incremented after each input, so X, Y and Z take positions 0, 1
            // and 2.
            int index = 0;
            XInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.ReplayXLabel, handler, index++, 0, false, false, commandName);
            YInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.ReplayYLabel, handler, index++, 0, false, false, commandName);
            ZInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.ReplayZLabel, handler, index++, 0, false, false, commandName);
        }

        /// <summary>
        /// ChoosePointTool calls this from Initialize and from Render, so the fields hold the
        /// stored manual point or the last previewed point.
        /// </summary>
        public void UpdateValues(double x, double y, double z)
        {
            XInput.SetValue(x);
            YInput.SetValue(y);
            ZInput.SetValue(z);
        }

        protected override string HeaderText
        {
            get { return Resources.MidsurfaceToolSelectOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.OptionsPanelDefault; }
        }

        public void EnableInputControls(ReplaySelectionToolMode mode)
        {
            // Every mode other than Manual disables all three inputs; the tool switches them on
            // and off when its mode changes.
            XInput.Enabled = mode == ReplaySelectionToolMode.Manual;
            YInput.Enabled = mode == ReplaySelectionToolMode.Manual;
            ZInput.Enabled = mode == ReplaySelectionToolMode.Manual;
        }
    }
}
