/*
 * Builds the find-options group for the missing-faces tool: an angle input and a length input,
 * both added to SubItems with labels read from resources through lambdas and the handler passed
 * in. Their bounds and starting values are not set here, so the owning handler must seed them
 * through AngleInput and DistanceInput before use.
 */
using Image = System.Drawing.Image;

namespace OblaLio.UserInterface
{
    internal sealed partial class FindMissingFacesOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Exposed as AngleInput.
        /// </summary>
        private readonly INumericInputOption angleInput;
        /// <summary>
        /// Exposed as DistanceInput.
        /// </summary>
        private readonly INumericInputOption distanceInput;

        public FindMissingFacesOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // The angle input gets the final argument 0 and the distance input gets 1, so the two
            // inputs take different slots.
            angleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Properties.Resources.FindFixMaximumAngleLabel, handler, 0);
            distanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Properties.Resources.FindFixMaximumDistanceLabel, handler, 1);
        }

        protected override string HeaderText
        {
            get { return Properties.Resources.FindFixToolFindOptionsGroup; }
        }

        protected override Image HeaderImage
        {
            get { return Properties.ImageResources.FindOptionsHeader16; }
        }

        /// <summary>
        /// Returns the input object itself, so callers read, seed and bound it directly.
        /// </summary>
        public INumericInputOption AngleInput
        {
            get { return angleInput; }
        }

        public INumericInputOption DistanceInput
        {
            get { return distanceInput; }
        }
    }
}
