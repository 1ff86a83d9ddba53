/*
 * Provides the HUD for the reduce fix tool, backed by a FixReduceHandler. The extended panel
 * builds two option groups: one for the maximum distance text box and minimum point slider, and
 * one for the area slider. Each control's ValueChanged event is wired to a method on its own
 * group. Disabling unhooks those events and disposes both groups, so it relies on an earlier
 * enable call having created them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool for reducing the number of faces/spline edges of bodies.
    /// Conforms to the tool framework
    /// </summary>
    class FixReduceTool : BaseFixTool<FixReduceHandler>, IHasHudViewModelInfo
    {
        #region Constructor

        /// <summary>
        /// Tool constructor
        /// </summary>
        /// <param name="window">The window in which this tool is used</param>
        public FixReduceTool(IInteractionWindow window)
            : base(window)
        { }

        #endregion Constructor


        #region IHasHudViewModelInfo Implementation

        /// <summary>
        /// Fixed name that the HUD uses to identify this tool.
        /// </summary>
        public string CommandName
        {
            get
            {
                return "CaeReduce";
            }
        }

        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion IHasHudViewModelInfo Implementation

        #region IHasHudViewModelInfo Implementation

        public IList<UICommand> GestureHints
        {
            get
            {
                return OblaLio.Collections.EmptyList<UICommand>.Default;
            }
        }

        #endregion IHasHudViewModelInfo Implementation

        /// <summary>
        /// Both fields are set only by the enable call in InitializeExtendedOptions and read again
        /// when it is disabled.
        /// </summary>
        HudFixReduceCommonOptions commonGroup;
        HudFixReduceFixOptions fixGroup;

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {

                commonGroup = new HudFixReduceCommonOptions(extended, Handler);
                commonGroup.AddInputControls(extended);

                // The change logic lives in the group objects; this tool only connects each
                // control's event to its group.
                commonGroup.HudMaxDistanceTextBox.ValueChanged += new EventHandler(commonGroup.MaxDistance_ValueChanged);
                commonGroup.HudMinPointTextSlider.ValueChanged += new EventHandler(commonGroup.MinPoint_ValueChanged);


                fixGroup = new HudFixReduceFixOptions(extended, Handler);
                fixGroup.AddInputControls(extended);

                fixGroup.hudAreaSliderItem.ValueChanged += new EventHandler(fixGroup.hudAreaSliderItem_ValueChanged);
            }
            else
            {
                // Removing handlers with new delegate instances works because delegates compare
                // equal by target and method.
                commonGroup.HudMaxDistanceTextBox.ValueChanged -= new EventHandler(commonGroup.MaxDistance_ValueChanged);
                commonGroup.HudMinPointTextSlider.ValueChanged -= new EventHandler(commonGroup.MinPoint_ValueChanged);

                fixGroup.hudAreaSliderItem.ValueChanged -= new EventHandler(fixGroup.hudAreaSliderItem_ValueChanged);

                commonGroup.Dispose();
                fixGroup.Dispose();
            }
        }

        /// <summary>
        /// This tool adds nothing to the primary panel.
        /// </summary>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

    }
}
