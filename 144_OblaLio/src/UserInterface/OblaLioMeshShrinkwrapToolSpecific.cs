/*
 * Gives the mesh shrinkwrap tool its extended on-screen options and its own pickbox selection
 * behaviour. The options group builds two check-box inputs and one angle input. It pushes the
 * handler's current values into them and copies each edited value into the matching input of the
 * handler's own options group. The pickbox plugin reads the handler's next selection bucket to
 * decide where picks go. They go either to the root context's primary selection, with mesh points
 * lifted to their parent, or to its secondary selection.
 */
namespace OblaLio.UserInterface
{
    using Commands;
    using Properties;
    using System;
    using System.Collections.Generic;
    using UICommands;

    /// <summary>
    /// Mirror panel for the shrinkwrap extended options. The three input fields stay null until
    /// AddInputControls runs. DoSetValues tolerates that through its null-conditional calls, but
    /// the ValueChanged handlers expect the inputs to exist already.
    /// </summary>
    internal sealed class HudMeshShrinkWrapToolExpandedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        /// <summary>
        /// The handler is both the source of the values DoSetValues shows and the owner of the
        /// options group that the ValueChanged handlers write into.
        /// </summary>
        private MeshShrinkwrapHandler handler;

        public IInputOptionWithCheck secondarySizeInput;
        public IInputOptionWithCheck curvatureDependentInput;
        public INumericInputOption curvatureNormalAngleInput;

        public HudMeshShrinkWrapToolExpandedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshShrinkwrapHandler handler)
            : base(extendedOptionsPanel, null, null, null, null)
        {
            this.handler = handler;
        }

        protected override string HeaderText => string.Empty;

        /// <summary>
        /// Builds one group holding a horizontal container; gridIndex gives the three inputs the
        /// grid positions 0, 1 and 2 in the order they are created.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel expandedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);
            IOptionGroup gr = group.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

            int gridIndex = 0;
            // Secondary edges size
            secondarySizeInput = CreateSelfContainedCheckBoxTextInput(gr.SubItems,
                OptionValueType.Double, handler, gridIndex++, "MeshShrinkwrapSecondarySize");

            // curvature dependent
            curvatureDependentInput = CreateSelfContainedCheckBoxTextInput(gr.SubItems,
                OptionValueType.Double, handler, gridIndex++, "MeshShrinkwrapCurvatureDependent");

            string OptionName() => Resources.MeshShrinkwrapCurvatureNormalAngleOption;
            curvatureNormalAngleInput = this.curvatureNormalAngleInput = CreateTextInputWithDefault(
                gr.SubItems,
                OptionValueType.Angle, OptionName, handler, gridIndex++);
            // The angle input is created hidden, so only the two check-box inputs appear until its
            // Visible flag is set.
            this.curvatureNormalAngleInput.Visible = false;
            this.curvatureNormalAngleInput.OverlayHelpId = "MeshShrinkwrapCurvatureNormalAngle";
            group.SubItems.Add(gr);
        }

        /// <summary>
        /// Pushes the handler's current values into the inputs; any input AddInputControls has not
        /// created yet is skipped.
        /// </summary>
        public void DoSetValues()
        {
            secondarySizeInput?.SetValue(handler.SecondarySizeValue);
            curvatureDependentInput?.SetValue(handler.CurvatureDependentValue);
            curvatureNormalAngleInput?.SetValue(handler.CurvatureNormalAngle);
        }

        /// <summary>
        /// Each of the three ValueChanged handlers forwards its edited value to the input of the
        /// same kind in the handler's options group. The two guards drop the edit when the handler
        /// or its options group is gone.
        /// </summary>
        public void SecondarySizeInput_ValueChanged(object sender, EventArgs e)
        {
            // guard against when there is a context switch
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.SecondarySizeInput.Value = secondarySizeInput.Value;
        }

        public void CurvatureDependentInput_ValueChanged(object sender, EventArgs e)
        {
            // guard against when there is a context switch
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.CurvatureDependentInput.Value = curvatureDependentInput.Value;
        }
        public void CurvatureNormalAngleInput_ValueChanged(object sender, EventArgs e)
        {
            // guard against when there is a context switch
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.CurvatureNormalAngleInput.Value = curvatureNormalAngleInput.Value;
        }
    }

    /// <summary>
    /// Pickbox plugin whose Select routes picks by the handler's NextSelectionBucket instead of
    /// always writing the primary selection.
    /// </summary>
    internal class ShrinkwrapPickboxPlugin : PickboxPlugin
    {
        private readonly MeshShrinkwrapHandler meshShrinkwrapHandler;

        public ShrinkwrapPickboxPlugin(WindowTool tool, PickBoxFilter filter, MeshShrinkwrapHandler meshShrinkwrapHandler)
            : base(tool, filter, null, true)
        {
            this.meshShrinkwrapHandler = meshShrinkwrapHandler;
        }

        protected override void Select(
            IPickBox pickBox,
            ICollection<SelectionPoint> originalSelection,
            ICollection<SelectionPoint> pickboxSelection)
        {
            // No pick box, or a missing or empty pick, leaves both selections untouched.
            if (PickBox == null || pickboxSelection == null || pickboxSelection.Count == 0)
            {
                return;
            }
            bool isReplace = true;

            // Primary bucket: picks are merged into SelectionPoints and the method returns; any
            // other bucket falls through to the secondary selection below.
            if (meshShrinkwrapHandler.NextSelectionBucket == SelectionBucket.Primary)
            {
                var selectionList = new List<SelectionPoint>();
                foreach (var select in pickboxSelection)
                {
                    if (select.Target is IMeshPoint)
                    {
                        // A picked mesh point is replaced by a selection point on its parent, so
                        // the primary selection holds the mesh rather than single points; other
                        // targets pass through unchanged.
                        selectionList.Add(new SelectionPoint(select.Target.Parent));
                    }
                    else
                    {
                        selectionList.Add(select);
                    }
                }
                // Ctrl and shift modifiers decide how the new picks combine with the existing
                // selection. The out isReplace is not read afterwards.
                Window.RootContext.SelectionPoints = MergeSelection(
                    Window.RootContext.SelectionPoints,
                    selectionList,
                    ctrlSelection,
                    shiftSelection,
                    out isReplace);
                return;
            }
            // Secondary picks are merged exactly as picked, without lifting mesh points to their
            // parent, under the same modifier rules.
            Window.RootContext.SecondarySelectionPoints = MergeSelection(
                Window.RootContext.SecondarySelectionPoints,
                pickboxSelection,
                ctrlSelection,
                shiftSelection,
                out isReplace);
            return;
        }
    }
}
