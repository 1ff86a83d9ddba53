/*
 * Supplies a weld-tool options group holding one length-typed text input labelled as a maximum
 * distance, built with the given handler and an initial argument of 0. The input is created once
 * in the constructor and exposed read-only through DistanceInput.
 */
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.Ribbon;
using OblaLio.UserInterface;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    internal class CaeWeldOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Exposed for reading by the weld tool.
        /// </summary>
        private readonly INumericInputOption distanceInput;

        public CaeWeldOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler)
            : base(panel)
        {
            distanceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixMaximumDistanceLabel, handler, 0);
        }

        protected override string HeaderText
        {
            get { return Resources.FindFixToolFindOptionsGroup; }
        }


        public INumericInputOption DistanceInput
        {
            get { return distanceInput; }
        }
    }
}
