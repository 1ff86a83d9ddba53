using OblaLio.Api.V23;
using OblaLio.Api.V23.Display;
using OblaLio.Api.V23.Extensibility;
using OblaLio.Api.V23.Modeler;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class which handles all the inputs on the optionspanel
    /// </summary>
    internal sealed class HudImprintPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        public INumericInputOption primaryToleranceInput;
        /// <summary>
        /// Construct a new instance of the options handler, whose controls will be shown on the
        /// dynamic panel when the imprint tool is active.
        /// </summary>
        public HudImprintPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
            : base(primaryOptionsPanel)
        {

        }

        /// <summary>
        /// Add the input control for the tolerance
        /// </summary>
        public void AddInputControls(CaeImprintHandler handler)
        {
            // The tolerance input is measured as a distance rather than a length and has no upper
            // bound.
            primaryToleranceInput = this.CreateTextInput(this.SubItems, OptionValueType.Distance, delegate { return OblaLio.Properties.Resources.FindFixToleranceLabel; }, handler, 0, 0);
            // Only the lower bound is set, so any non-negative tolerance is accepted.
            primaryToleranceInput.MinimumValue = 0;
        }

        /// <summary>
        /// An empty header leaves this group untitled on the panel.
        /// </summary>
        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        

    }
}
