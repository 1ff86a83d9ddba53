/*
 * Builds the options panel group for the force-share tool: one length-typed text input for the
 * tolerance, exposed through ToleranceInput, with the header text and image taken from resources.
 */
using System.Drawing;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface {
    internal class ForceShareTopoOptionsPanelGroup: DynamicToolOptionsPanelGroupBuilder {
        readonly INumericInputOption toleranceInput;

        public ForceShareTopoOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The label is passed as a delegate, so it is read from resources when the panel needs
            // it.
            toleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.ForceShareToleranceLabel, handler, 0);
        }
        protected override string HeaderText => Properties.Resources.ForceShareOptionsGroup;
        protected override Image HeaderImage => Properties.ImageResources.ToolOptionsHeader16;
        public INumericInputOption ToleranceInput => toleranceInput;
    }
}
