/*
 * Holds the single tolerance entry of the share-prep options panel, which has no header text or
 * image. The handler passed in is handed to the created length input, and the tool reads the entry
 * back through ToleranceInput.
 */
using System.Drawing;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal sealed class SharePrepOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption toleranceInput;

        public SharePrepOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            toleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.FindFixToleranceLabel, handler, 0);
        }

        protected override string HeaderText
        {
            get { return null; }
        }

        protected override Image HeaderImage
        {
            get { return null; }
        }

        public INumericInputOption ToleranceInput
        {
            get { return toleranceInput; }
        }
    }
}
