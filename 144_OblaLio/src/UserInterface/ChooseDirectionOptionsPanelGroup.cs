/*
 * Builds an options panel group with three numeric X, Y and Z inputs typed as plain doubles,
 * placed in that order by an incrementing index. The owning tool writes values in through
 * UpdateValues and calls EnableInputControls so that the inputs are enabled only in Manual mode.
 */
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class ChooseDirectionOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOption XInput { get; private set; }

        public INumericInputOption YInput { get; private set; }

        public INumericInputOption ZInput { get; private set; }

        /// <summary>
        /// One input an axis; the command name journals their changes.
        /// </summary>
        public ChooseDirectionOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler, string commandName)
            : base(panel)
        {
            // The index is post-incremented after each input, so X, Y and Z take positions 0, 1
            // and 2.
            int index = 0;
            XInput = CreateTextInput(SubItems, OptionValueType.Double, () => Resources.ReplayXLabel, handler, index++, 0, false, false, commandName);
            YInput = CreateTextInput(SubItems, OptionValueType.Double, () => Resources.ReplayYLabel, handler, index++, 0, false, false, commandName);
            ZInput = CreateTextInput(SubItems, OptionValueType.Double, () => Resources.ReplayZLabel, handler, index++, 0, false, false, commandName);
        }

        /// <summary>
        /// Writes the three given components into the X, Y and Z inputs in that order.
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
            // Every mode other than Manual disables all three inputs, so they can then only show
            // values set through UpdateValues.
            XInput.Enabled = mode == ReplaySelectionToolMode.Manual;
            YInput.Enabled = mode == ReplaySelectionToolMode.Manual;
            ZInput.Enabled = mode == ReplaySelectionToolMode.Manual;
        }
    }
}
