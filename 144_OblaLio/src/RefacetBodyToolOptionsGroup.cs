/*
 * Builds the Refacet options group with four inputs in a fixed order: maximum deviation as a
 * length, maximum angle, aspect ratio, and maximum edge length. The last two have check boxes. The
 * handler seeds and reads the inputs through the read-only properties.
 */
namespace OblaLio
{
    using System.Drawing;
    using OblaLio.Properties;
    using OblaLio.UserInterface;

    public sealed class RefacetBodyToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption maxDeviation;
        private readonly INumericInputOption maxAngle;
        private readonly IInputOptionWithCheck aspectRatio;
        private readonly IInputOptionWithCheck maxEdgeLength;

        public RefacetBodyToolOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // Each input takes the current index and then increments it, placing the four inputs
            // at positions 0, 1, 2 and 3.
            int index = 0;
            maxDeviation = CreateTextInput(SubItems, UserInterface.OptionValueType.Length, () => Resources.AdditiveMfgConvertMaxDeviation, handler, index++);
            maxAngle = CreateTextInput(SubItems, UserInterface.OptionValueType.Angle, () => Resources.AdditiveMfgConvertMaxAngle, handler, index++);
            // The check box tells the handler whether to apply the value; unchecked limits are
            // sent as 0.
            aspectRatio = CreateSelfContainedCheckBoxTextInput(SubItems, UserInterface.OptionValueType.Double, handler, index++, "MeshConvertAspectRatio");
            maxEdgeLength = CreateSelfContainedCheckBoxTextInput(SubItems, UserInterface.OptionValueType.Length, handler, index++, "MeshConvertMaxEdgeLength");
        }

        protected override string HeaderText
        {
            get { return "Refacet"; }
        }

        protected override Image HeaderImage
        {
            get { return ImageResources.FacetedBody32; }
        }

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
    }
}
