/*
 * Tool options group for general spot weld settings: four numeric length inputs and two
 * radio-button text inputs, all bound to the same handler and exposed read-only. The constructor
 * creates them in a fixed sequence and passes each one a running index that follows creation
 * order.
 */
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal sealed class SpotWeldOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        readonly INumericInputOption startOffset;
        readonly INumericInputOption endOffset;
        readonly INumericInputOption edgeOffset;
        readonly INumericInputOption searchRange;
        readonly IInputOptionWithCheck increment;
        readonly IInputOptionWithCheck numberOfPoints;

        public SpotWeldOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            // index++ passes the current value and then increments it, so the options receive 0
            // through 5 in the order written here. Reordering these lines changes which option
            // gets which index.
            int index = 0;
            // The label is passed as a lambda, so the resource string is read whenever the builder
            // calls it, not here.
            startOffset = CreateTextInput(SubItems, OptionValueType.Length, () => SpotWeldPropertiesProxy.StartOffsetResourceString, handler, index++);
            endOffset = CreateTextInput(SubItems, OptionValueType.Length, () => SpotWeldPropertiesProxy.EndOffsetResourceString, handler, index++);
            edgeOffset = CreateTextInput(SubItems, OptionValueType.Length, () => SpotWeldPropertiesProxy.EdgeOffsetResourceString, handler, index++);
            // Increment takes a length and number of points takes a positive integer. Each is
            // identified by its own string key rather than a label lambda.
            increment = CreateSelfContainedRadioButtonTextInput(SubItems, OptionValueType.Length, handler, index++, "CaeSpotWeldIncrementOption");
            numberOfPoints = CreateSelfContainedRadioButtonTextInput(SubItems, OptionValueType.PositiveInteger, handler, index++, "CaeSpotWeldNumberOfPointsOption");
            // Search range is created last even though its field is declared before the
            // radio-button inputs, so its index is 5.
            searchRange = CreateTextInput(SubItems, OptionValueType.Length, () => SpotWeldPropertiesProxy.SearchRangeResourceString, handler, index++);
        }

        protected override string HeaderText
        {
            get { return Resources.GeneralOptionsGroup; }
        }

        public INumericInputOption StartOffset
        {
            get { return startOffset; }
        }

        public INumericInputOption EndOffset
        {
            get { return endOffset; }
        }

        public INumericInputOption EdgeOffset
        {
            get { return edgeOffset; }
        }

        public INumericInputOption SearchRange
        {
            get { return searchRange; }
        }

        public IInputOptionWithCheck Increment
        {
            get { return increment; }
        }

        public IInputOptionWithCheck NumberOfPoints
        {
            get { return numberOfPoints; }
        }
    }
}
