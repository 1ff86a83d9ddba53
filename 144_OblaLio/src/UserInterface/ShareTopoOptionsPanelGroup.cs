/*
 * Adds a share-options group to a dynamic tool options panel. The group shows a header text and
 * image from resources and a single length-valued tolerance input, which callers read through
 * ToleranceInput.
 */
using OblaLio.Api.V23;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    class ShareTopoOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly INumericInputOption toleranceInput;

        public ShareTopoOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The input is created once in the constructor as a length-typed child of SubItems, so
            // ToleranceInput always returns this same instance.
            toleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.ShareToleranceLabel, handler, 0);
        }

        protected override string HeaderText
        {
            get { return Resources.FindFixToolShareOptionsGroup; }
        }

        protected override System.Drawing.Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }

        public INumericInputOption ToleranceInput
        {
            get
            {
                return toleranceInput;
            }
        }
    }
}
