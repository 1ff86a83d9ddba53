/*
 * Builds the find-options group for the reduce tool from a length input and a positive-integer
 * input, each with a hint. MaxKnotDistance and MaxKnots read and write those inputs directly, so a
 * value set through a property shows up in the panel control.
 */
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    internal sealed partial class FindOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption knotDistanceInput;
        private readonly INumericInputOption knotCountInput;

        public FindOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            knotDistanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.FindFixMaximumDistanceLabel, handler, 0);
            knotDistanceInput.Hint = Properties.Resources.RelaxToolMinimumDistanceHint;
            // OptionValueType.PositiveInteger restricts what the field accepts, but the value
            // still comes back as a double.
            knotCountInput = CreateTextInput(SubItems, OptionValueType.PositiveInteger, () => Properties.Resources.RelaxToolMaximumPoints, handler, 1);
            knotCountInput.Hint = Properties.Resources.RelaxToolMaximumKnotsHint;
        }

        public double MaxKnotDistance
        {
            get { return knotDistanceInput.Value; }
            set { knotDistanceInput.Value = value; }
        }

        public int MaxKnots
        {
            // The cast truncates toward zero, so a stored 12.7 reads back as 12.
            get { return (int)knotCountInput.Value; }
            // The int widens to double on assignment, so MaxKnots = 40 stores 40.0.
            set { knotCountInput.Value = value; }
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }
    }
}
