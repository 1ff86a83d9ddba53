/*
 * Sets up the fill pattern tool by creating its handler, registering it for picking bodies, faces
 * and sketches, and filling the extended options panel with a combo of grid, offset and skewed
 * commands. The combo's selection follows whichever command is checked. Primary options are built
 * by the handler, and the tool is limited to body section mode.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Extensibility;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.Api.V19;
using OblaLio.Api.V18;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;


namespace OblaLio.UserInterface
{
    internal class FillPatternTool : BasePatternTool, IHasHudViewModelInfo
    {
        private readonly OblaLio.UICommands.UICommand fillPatternGridCommand;
        private readonly OblaLio.UICommands.UICommand fillPatternOffsetCommand;
        private readonly OblaLio.UICommands.UICommand fillPatternSkewedCommand;

        private FillPatternHandler handler;

        public FillPatternTool(IInteractionWindow window)
            : base(window)
        {
            fillPatternGridCommand = UICommandManager.Instance.GetUICommand("FillPatternGrid");
            fillPatternOffsetCommand = UICommandManager.Instance.GetUICommand("FillPatternOffset");
            fillPatternSkewedCommand = UICommandManager.Instance.GetUICommand("FillPatternSkewed");
            // The handler is created after the three commands are looked up, and is stored here
            // and assigned to the base Handler before the pickbox plugin is registered with it.
            handler = new FillPatternHandler(this);
            Handler = handler;
            RegisterPickboxPlugin(handler, PickBoxFilter.Bodies | PickBoxFilter.Faces | PickBoxFilter.Sketches);
        }


        // Tool Guide
        public string CommandName { get { return "PatternTool"; } }

        public String ToolState { get { return String.Empty; } }

        /// <summary>
        /// A shared empty list, so the tool offers no gesture hints.
        /// </summary>
        public IList<OblaLio.UICommands.UICommand> GestureHints { get { return Collections.EmptyList<OblaLio.UICommands.UICommand>.Default; } }

        // Options


        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Only the enable path does work; this method subscribes to no events, so disabling
            // has nothing to undo.
            if (enable)
            {
                IDynamicToolOptionsPanelGroup extendedGroup1 = extended.CreateGroup(true);
                
                var commands = new System.Collections.ObjectModel.Collection<OblaLio.UICommands.UICommand>() { fillPatternGridCommand, fillPatternOffsetCommand, fillPatternSkewedCommand };
                
                IComboExtendedOption<OblaLio.UICommands.UICommand> comboInput = 
                    extendedGroup1.CreateCommandListInput(extendedGroup1.SubItems, () => { return ""; }, commands, this);

                comboInput.UpdateItems(commands);
                comboInput.UpdateIndex(0);  // have to do this first to reset the values if return to the panel
                // The checks run in list order and stop at the first checked command: with offset
                // checked the index becomes 1, with skewed 2, and with none checked it stays at 0.
                if (fillPatternGridCommand.Checked)
                    comboInput.UpdateIndex(commands.IndexOf(fillPatternGridCommand));
                else if (fillPatternOffsetCommand.Checked)
                    comboInput.UpdateIndex(commands.IndexOf(fillPatternOffsetCommand));
                else if (fillPatternSkewedCommand.Checked)
                    comboInput.UpdateIndex(commands.IndexOf(fillPatternSkewedCommand));
            }
        }

        /// <summary>
        /// The primary options panel is built entirely by the handler, for both enable and disable.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            handler.InitializePrimaryOptions(primaryOptionsPanel, enable);
        }

        public override SectionMode SupportedModes
        {
            get
            {
                // This tool does not support surfaces
                return SectionMode.Body;
            }
        }
    }
}
