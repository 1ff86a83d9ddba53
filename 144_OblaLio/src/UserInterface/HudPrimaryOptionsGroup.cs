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
    internal sealed class HudPrimaryOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// Numeric input for entering a cushion value held on the options panel of this handler.  This is a
        /// live control, not a mirror, so you will not need to update its value manually.
        /// </summary>
        public INumericInputOption PrimaryCushionInput;

        /// <summary>
        /// Construct a new instance of the options handler, whose controls will be shown on the
        /// dynamic panel when the enclosure tool is active.
        /// </summary>
        public HudPrimaryOptionsGroup(IDynamicToolOptionsPanel primaryOptionsPanel)
            : base(primaryOptionsPanel)
        {

        }

        /// <summary>
        /// Add the input control for the cushion value
        /// </summary>
        public void AddInputControls(CaeEnclosureHandler handler)
        {
            // The cushion input is created with group index 0 and item index 0 and takes its label
            // from resources through a delegate.
            PrimaryCushionInput = this.CreateTextInput(this.SubItems, OptionValueType.Length, delegate { return OblaLio.Properties.Resources.CaeEnclosureCushionLabel; }, handler, 0, 0);
            // Clamps the cushion to the range 0 to 100; a negative cushion is rejected by the
            // control.
            PrimaryCushionInput.MinimumValue = 0;
            PrimaryCushionInput.MaximumValue = 100;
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
