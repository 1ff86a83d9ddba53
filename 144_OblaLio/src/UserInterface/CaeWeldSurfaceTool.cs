/*
 * Adds a maximum-edge-distance length input to the weld-surface fix tool's primary HUD options, on
 * top of the shared fix-tool base. The input is seeded from the handler's static MaxEdgeDistance,
 * and edits are routed to the handler's options-group change handler. When the options are torn
 * down, the last value is written back to MaxEdgeDistance, so the next panel opens with it.
 */
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for automatically fixing errors
    /// </summary>
    internal class CaeWeldSurfaceTool : BaseFixTool<CaeWeldSurfaceHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public CaeWeldSurfaceTool(IInteractionWindow window) : base(window)
        {
        }

        public string CommandName => "CaeWeldSurfaceTool";

        public string ToolState => string.Empty;
        private INumericInputOption maxDistanceInput;

        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                //create extended options
                var extendedGroup = extended.CreateGroup();

            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel panel, bool enable)
        {
            if (enable)
            {
                var grp = panel.CreateGroup();
                maxDistanceInput = grp.CreateTextInput(grp.SubItems,
                    OptionValueType.Length4, () => Properties.Resources.FindFixMaximumLengthLabel, Handler, 1, 0);

                // Zero is the lowest distance the input accepts.
                maxDistanceInput.MinimumValue = 0.0;
                maxDistanceInput.SetValue(CaeWeldSurfaceHandler.MaxEdgeDistance);

                maxDistanceInput.ValueChanged += Handler.optionsGroup_ValueChanged;

            }
            else
            {
                // The write-back only happens if an earlier enable call created the input.
                if (maxDistanceInput != null)
                    CaeWeldSurfaceHandler.MaxEdgeDistance = maxDistanceInput.Value;
            }
        }
    }
}
