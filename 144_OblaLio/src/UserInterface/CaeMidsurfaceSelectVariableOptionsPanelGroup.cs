/*
 * Builds an options panel group whose header text and image come from resources and which holds
 * one numeric length input for a maximum thickness. The input is created once in the constructor
 * and exposed read-only, so callers read the user's value through it.
 */
namespace OblaLio.UserInterface
{
    using System.Drawing;
    using Geometry;
    using Properties;

    internal class CaeMidsurfaceSelectVariableOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption maxThicknessInput;

        public CaeMidsurfaceSelectVariableOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The input is added to this group's sub-items. Its label is read through the lambda
            // rather than copied once, and the handler is passed on to the input.
            maxThicknessInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixMaximumThicknessLabel, handler, 0);
        }

        protected override string HeaderText
        {
            get
            {
                return Resources.MidsurfaceToolSelectOptionsGroup;
            }
        }

        protected override Image HeaderImage
        {
            get
            {
                return ImageResources.OptionsPanelDefault;
            }
        }

        public INumericInputOption MaxThicknessInput
        {
            get
            {
                return maxThicknessInput;
            }
        }
    }
}
