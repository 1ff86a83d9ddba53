/*
 * Adds a maximum-distance length input to the near-faces fix tool's primary HUD options and limits
 * the tool to plane and elevation section modes. Each edit to the input sets the handler's
 * MaxDistance, refreshes the handler's options group and then forwards the change event to the
 * handler, in that order.
 */
using System;
using System.Collections.Generic;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for automatically fixing errors
    /// </summary>
    internal class FixNearFacesTool : BaseFixTool<FixNearFacesHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixNearFacesTool(IInteractionWindow window) : base(window)
        {

        }

        /// <summary>
        /// sectioning state requirements
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Plane | SectionMode.Elevation;
            }
        }

        #region hudViewModel
        string IHasHudViewModelInfo.CommandName => "FixNearFacesTool";

        string IHasHudViewModelInfo.ToolState
        {
            get;
        }

        public IList<UICommands.UICommand> GestureHints
        {
            get
            {
                // Each read returns a new, empty list.
                return new List<UICommand>();
            }
            private set
            {
            }
        }
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                var grp = primaryOptionsPanel.CreateGroup();

                maxDistanceInputHud = grp.CreateTextInput(grp.SubItems, OptionValueType.Length4,
                    () => Properties.Resources.FindFixMaximumDistanceLabel, Handler);
                // Clears TrimZeros, so the displayed length keeps its trailing zeros.
                maxDistanceInputHud.LengthFormatOptions &= ~LengthFormatOptions.TrimZeros;
                // The lower limit is the geometry length accuracy, so zero cannot be entered.
                maxDistanceInputHud.MinimumValue = OblaLio.Geometry.Accuracy.LengthAccuracy;
                maxDistanceInputHud.SetValue(Handler.MaxDistance);
                maxDistanceInputHud.ValueChanged += maxDistanceInputHud_ValueChanged;

            }
            else
            {
                // Only detaches the handler and relies on an earlier enable having created the
                // input.
                maxDistanceInputHud.ValueChanged -= maxDistanceInputHud_ValueChanged;

            }
        }
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                // create extended options
                var groupOptionsExtended = extended.CreateGroup();
            }
        }


        /// <summary>
        /// Both UpdateOptionsGroup and the forwarded event run only after MaxDistance already holds
        /// the new value.
        /// </summary>
        public void maxDistanceInputHud_ValueChanged(Object sender, EventArgs e)
        {
            Handler.MaxDistance = maxDistanceInputHud.Value;
            Handler.UpdateOptionsGroup();
            Handler.optionsGroup_ValueChanged(sender, e);
        }
        #endregion

        INumericInputOption maxDistanceInputHud;

    }
}
