/*
 * Builds the midsurface tool's select options group with three length inputs for minimum
 * thickness, maximum thickness and thickness tolerance, and keeps them in step with the tool in
 * both directions. Edits flow through OnValueChanged into the matching tool property and then
 * refresh the window's selection scene. Changes from the tool arrive through its
 * UpdateOptionPanels event, whose handler UpdatePanel copies all three values back and refreshes
 * the scene. The subscription made in the constructor is removed in Dispose from the same tool
 * field, so that field must keep referring to the same tool for the group's lifetime.
 */
using System;
using System.Drawing;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class CaeMidsurfaceSelectOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption minThicknessInput;
        private readonly INumericInputOption maxThicknessInput;
        private readonly INumericInputOption thicknessToleranceInput;
        private CaeMidsurfaceTool tool;
        private IInteractionWindow window;
        
        /// <summary>
        /// Unhooks from the tool so a disposed panel is no longer called from UpdateOptionPanels;
        /// this assumes tool was assigned before disposal.
        /// </summary>
        /// <summary>
        /// The inputs follow the tool: the tool's UpdateOptionPanels refreshes them until the
        /// group is disposed.
        /// </summary>
        public CaeMidsurfaceSelectOptionsPanelGroup(IDynamicToolOptionsPanel panel, IHasIsActive handler, IInteractionWindow window, CaeMidsurfaceTool tool)
            : base(panel)
        {
            this.tool = tool;
            this.window = window;
            // The post-increment passes 0, 1 and 2 to the three CreateTextInput calls in turn.
            int index = 0;
            minThicknessInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixMinimumThicknessLabel, handler, index++);
            maxThicknessInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.FindFixMaximumThicknessLabel, handler, index++);
            thicknessToleranceInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.MidsurfaceThicknessToleranceLabel, handler, index++);
            tool.UpdateOptionPanels += UpdatePanel;
        }

        /// <summary>
        /// Base disposal runs first; the event is unhooked only when disposing is true, not on a
        /// finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                tool.UpdateOptionPanels -= UpdatePanel;
            }
        }

        protected override string HeaderText => Resources.MidsurfaceToolSelectOptionsGroup;

        protected override Image HeaderImage => ImageResources.OptionsPanelDefault;

        public override void OnValueChanged(IOption source)
        {
            base.OnValueChanged(source);

            // source is compared by reference with each input; a source that is none of the three
            // gets only the base handling.
            if (source == minThicknessInput)
            {
                tool.MinimumThickness = minThicknessInput.Value;
                window.UpdateScenes(UpdateSceneType.Selection);
            }
            else if(source == maxThicknessInput)
            {
                tool.MaximumThickness = maxThicknessInput.Value;
                window.UpdateScenes(UpdateSceneType.Selection);
            }
            else if(source == thicknessToleranceInput)
            {
                tool.ThicknessTolerance = thicknessToleranceInput.Value;
                window.UpdateScenes(UpdateSceneType.Selection);
            }
        }

        public INumericInputOption MinThicknessInput => minThicknessInput;

        public INumericInputOption MaxThicknessInput => maxThicknessInput;

        public INumericInputOption ThicknessToleranceInput => thicknessToleranceInput;

        public void EnableInputControls(bool enable)
        {
            minThicknessInput.Enabled = enable;
            maxThicknessInput.Enabled = enable;
        }

        /// <summary>
        /// Handler for the tool's UpdateOptionPanels event; sender and e are not used, and the
        /// scene is refreshed once after all three inputs are written.
        /// </summary>
        public  void UpdatePanel(object sender, EventArgs e)
        {
            minThicknessInput.Value = tool.MinimumThickness;
            maxThicknessInput.Value = tool.MaximumThickness;
            thicknessToleranceInput.Value = tool.ThicknessTolerance;

            window.UpdateScenes(UpdateSceneType.Selection);
        }
    }
}
