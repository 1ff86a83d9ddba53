/*
 * Defines two tools. FixSmallFacesTool builds HUD inputs for maximum area and maximum width, seeds
 * them from its handler, and copies each later HUD edit into the matching input of the handler's
 * OptionsGroup. The constructor gives the handler a back reference, which lets UpdateMaxArea write
 * an area value back into the HUD. Disabling the extended options detaches the listeners and
 * disposes the panel. CaeSplitBodyTool specializes SplitBodyTool with a CaeSplitBodyHandler, a
 * tool guide of four buttons, a dynamic options panel and a merge toggle in the HUD.
 */
using System;
using System.Collections.Generic;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class FixSmallFacesTool : BaseFixTool<FixSmallFacesHandler>, IHasHudViewModelInfo
    {
        #region IHasHudViewModelInfo Implementation
        public string CommandName
        {
            get { return "FixSmallFaces"; }
        }

        public string ToolState
        {
            get { return string.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            get { return Collections.EmptyList<UICommand>.Default; }
        }
        #endregion
        #region IHasExpandedHudViewModelInfo Implementation

        /// <summary>
        /// Add Widgets to Visible Hud for Fix Small Faces
        /// </summary>
        /// <param name="extended"></param>
        /// <param name="enable"></param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)                                                                                                                      
            {                                                                                                                                                        
                // A new panel is created on each enable and kept in commonGroup, so the change
                // handlers and UpdateMaxArea work on the current one.
                commonGroup = new HudFixSmallFacesOptionsPanel(extended);
                //Add built-in controls to Hud.
                commonGroup.AddInputControls(extended, Handler);

                // The HUD inputs start from the handler's current area and width values, so
                // opening the HUD shows the thresholds already in use.
                commonGroup.HudMaxAreaInput.SetValue(Handler.GetArea());
                commonGroup.HudMaxWidthInput.MinimumValue = 0;
                commonGroup.HudMaxWidthInput.SetValue(Handler.GetWidth());
                commonGroup.HudMaxWidthInput.MinimumValue = 0;
                // The width input is limited to the range 0 to 0.1.
                commonGroup.HudMaxWidthInput.MaximumValue = 0.1;
                // Each HUD check box mirrors whether the matching handler input is enabled.
                commonGroup.HudMaxWidthInput.Checked = Handler.OptionsGroup.WidthInput.Enabled;
                commonGroup.HudMaxAreaInput.Checked = Handler.OptionsGroup.AreaInput.Enabled;

                //General Hud input event handlers
                commonGroup.HudMaxAreaInput.ValueChanged += hudMaxAreaTextBox_ValueChanged;
                commonGroup.HudMaxWidthInput.ValueChanged += hudMaxWidthTextBox_ValueChanged;
            }
            else
            {
                //General Hud input event handlers
                commonGroup.HudMaxAreaInput.ValueChanged -= hudMaxAreaTextBox_ValueChanged;
                commonGroup.HudMaxWidthInput.ValueChanged -= hudMaxWidthTextBox_ValueChanged;
                commonGroup.Dispose();
            }
        }


        private void hudMaxAreaTextBox_ValueChanged(object sender, EventArgs e)
        {
    
            // The guard skips the copy while no handler or options group is available, instead of
            // writing through a null.
            if (Handler is null || Handler.OptionsGroup is null)
            {
                return;
            }
            Handler.OptionsGroup.AreaInput.Value = commonGroup.HudMaxAreaInput.Value;
        }

        private void hudMaxWidthTextBox_ValueChanged(object sender, EventArgs e)
        {

            if (Handler is null || Handler.OptionsGroup is null)
            {
                return;
            }
            // The width edit is written straight into the handler's width input, keeping the HUD
            // and the handler's options group on the same value.
            Handler.OptionsGroup.WidthInput.Value = commonGroup.HudMaxWidthInput.Value;
        }
        #endregion
        #region IHasHudViewModelInfo Implementation

        /// <summary>
        /// Use IDynamicToolOptionsPanel optionsPanel to add Buttons, Checkbox, sliders, etc...
        /// to the HUD control
        /// </summary>
        /// <param name="primaryOptionsPanel"></param>
        /// <param name="enable"></param>
        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }
        #endregion

        public void UpdateMaxArea(double value)
        {
            // Calls made before the HUD has been built, or with no panel present, are ignored.
            if (commonGroup is null) { return; }
            commonGroup.HudMaxAreaInput.Value = value;
        }

        public FixSmallFacesTool(IInteractionWindow window) : base(window)
        {
            // The back reference is set once here, so the handler can reach the tool, for example
            // through UpdateMaxArea.
            Handler.FixSmallFacesTool = this;
        }
        #region Private fields
        private HudFixSmallFacesOptionsPanel commonGroup;
        #endregion
    }

    class CaeSplitBodyTool : SplitBodyTool
    {
        CaeSplitBodyToolOptionsPanel optionsPanel;

        public CaeSplitBodyTool(IInteractionWindow window) :
            base(window, new CaeSplitBodyHandler(window))
        {
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The guide lays out a target button, then a right-aligned group holding the cutter
            // and progressive-cutter buttons, then a region button.
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyByPlaneTarget"));
            List<UICommand> group = new List<UICommand>();
            group.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyByPlaneCutter"));
            group.Add(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyByPlaneProgressiveCutter"));
            dialog.AddButtonGroup(group, ButtonGroupAlignment.Right);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSplitBodyByPlaneRegion"));
        }

        public override string OptionsPanelName
        {
            get { return Resources.SplitByPlaneOptionsTitle; }
        }
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // The panel wrapper exists only while the options are enabled and is dropped on
            // disable.
            if (enable)
                this.optionsPanel = new CaeSplitBodyToolOptionsPanel(optionsPanel);
            else
                this.optionsPanel = null;
        }

        public override void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
        }

        public override void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                // The merge option is added as a checkbox-style button in a new extended group;
                // the disable call does nothing.
                group.SubItems.Add(group.CreateButton("IntersectMergeBodies", OptionButtonStyle.Checkbox));
            }
        }
    }
}
