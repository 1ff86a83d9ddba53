/*
 * Builds the option groups that a sketch tool shows on a dynamic tool options panel: an optional
 * snap group, a Cartesian/polar dimension group, and a mesh-section fit-curves group. The
 * fit-curves group registers command handlers for its check boxes when it is built and removes
 * them when it is disposed. Its tolerance input is persisted, and each edit is pushed to the
 * active window's mesh section manager and followed by a scene refresh. The static sketch tool
 * reference is shared by every panel, so that any fit-curves group can refresh the tool's HUD.
 * Visibility is driven from outside through UpdateFromSectionMode and Update, and Dispose releases
 * every group once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.UICommands;

using Resources = OblaLio.Properties.Resources;

namespace OblaLio.UserInterface
{
    public class BaseSketchToolOptionsPanel : IDisposable
    {
        protected readonly IDynamicToolOptionsPanel Panel;

        /// <summary>
        /// The dimension and mesh-section groups are always built; the snap group only when
        /// showSnapOptions is set, and without the dynamic constraints check box for tools that
        /// support no constraints.
        /// </summary>
        public BaseSketchToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler, bool showSnapOptions, bool constraintsUnsupported)
        {
            this.Panel = panel;
            if (showSnapOptions)
                this.snapOptionsGroup = new SnapOptionsPanelGroup(panel, !constraintsUnsupported);
            this.sketchDimensionOptionsGroup = new SketchDimensionOptionsGroup(panel);
            // The handler is passed on as the IHasIsActive of the tolerance text input, so the
            // input's activity follows the tool handler, while the group's own commands follow the
            // window check below.
            this.meshSectionOptionsGroup = new MeshSectionOptionsGroup(panel, handler);
        }

        /// <summary>
        /// This class handles building the Enhanced Snap Rules Options group.
        /// </summary>
        protected class SnapOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SnapOptionsPanelGroup(IDynamicToolOptionsPanel panel, bool showConstraintOptions)
                : base(panel)
            {
                // Tools without constraint support leave out the first check box, so the snap
                // group then holds two items instead of three.
                if (showConstraintOptions)
                    SubItems.Add(CreateCheckBox("AdvSkEnableDynamicConstraints"));
                SubItems.Add(CreateCheckBox("SnapGridOnOff"));
                SubItems.Add(CreateCheckBox("SnapAngleOnOff"));
            }

            /// <summary>
            /// Returns a localized string to use as the group's header
            /// </summary>
            protected override string HeaderText
            {
                get { return Resources.SnapOptionsGroup; }
            }

            /// <summary>
            /// Returns a resourced picture to use as the icon to the left of the group's header
            /// </summary>
            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.SketchMode; }
            }
        }
        protected SnapOptionsPanelGroup snapOptionsGroup;


        /// <summary>
        /// This class handles building the Sketch Dimension Options group.
        /// </summary>
        private class SketchDimensionOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            public SketchDimensionOptionsGroup(IDynamicToolOptionsPanel panel)
                : base(panel)
            {
                // Both radio buttons pass the same second key, which puts them in one shared group
                // bound to the Cartesian/polar dimension setting.
                SubItems.Add(CreateRadioButton("UIDimensionCartesian", "SketchDimensionCartesianPolar"));
                SubItems.Add(CreateRadioButton("UIDimensionPolar", "SketchDimensionCartesianPolar"));
            }

            /// <summary>
            /// Returns a localized string to use as the group's header
            /// </summary>

            protected override string HeaderText
            {
                get { return Resources.Dimensions; }
            }
            
            /// <summary>
            /// Returns a resourced picture to use as the icon to the left of the group's header
            /// </summary>
            protected override Image HeaderImage
            {
                get { return OblaLio.Properties.ImageResources.AnnotationPlaneDimension; }
            }
        }
        private SketchDimensionOptionsGroup sketchDimensionOptionsGroup;


        /// <summary>
        /// This class handles building the Mesh Selection Fit Curves Options group.
        /// </summary>
        internal class MeshSectionOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The on-panel numeric input for the fit tolerance, limited to the range 1 to 20 in
            /// the constructor.
            /// </summary>
            private readonly INumericInputOption tolerance;
            /// <summary>
            /// The tolerance used when no persisted value exists yet.
            /// </summary>
            private const int defaultSliderValue = 10;
            /// <summary>
            /// The window that was active when the group was built; IsActive compares against it so
            /// that panels built in other windows ignore the shared command names.
            /// </summary>
            private readonly IInteractionWindow originalWindow;
            /// <summary>
            /// Holds the tolerance across sessions under its own key and copies it to and from the
            /// numeric input.
            /// </summary>
            private readonly TextInputPersistentToolOption toleranceValue;

            /// <summary>
            /// Built for the window active now; the commands answer only while that window is
            /// active (see IsActive).
            /// </summary>
            public MeshSectionOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
                : base(panel)
            {
                this.originalWindow = InteractionWindow.ActiveWindow;
                this.toleranceValue = new TextInputPersistentToolOption("MeshSectionFitCurvesTolerance", defaultSliderValue);
                // The check box fills slot 0, so the text input is created at position 1; the
                // post-increment leaves the index at 2 and it is not read again.
                int index = 0;
                SubItems.Add(CreateCheckBox("MeshSectionEnableFitCurves"));
                index++;
                this.tolerance = CreateTextInput(SubItems, OptionValueType.Double, () => Resources.MeshFitCurvesToleranceLabel, hasIsActive, index++);
                this.tolerance.Hint = Resources.MeshFitCurvesToleranceHint;
                this.tolerance.MinimumValue = 1;
                this.tolerance.MaximumValue = 20;
                // The persisted value is transferred into the new input with the flag set, before
                // the change handler is attached, so this initial load does not trigger
                // tolerance_ValueChanged.
                this.toleranceValue.TransferValue(this, this.tolerance, true);
                ((IValueOption<double>)this.tolerance).ValueChanged += new EventHandler(tolerance_ValueChanged);
                SubItems.Add(CreateCheckBox("MeshSectionFitCurvesAutoMerge"));
                // Handlers must be registered before UpdateControls runs so the check boxes
                // reflect the manager state right away; Dispose removes them with the same call
                // and a false flag.
                SetCommandHandlers(true);
                UpdateControls();
            }

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    ((IValueOption<double>)tolerance).ValueChanged -= new EventHandler(tolerance_ValueChanged);
                    SetCommandHandlers(false);
                    foreach (IOption subItem in base.SubItems)
                        subItem.Dispose();
                }
                base.Dispose(disposing);
            }

            void tolerance_ValueChanged(object sender, EventArgs e)
            {
                INumericInputOption numericInputOption = (INumericInputOption)sender;
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;
                // After each edit the input value is written back to the persistent option, this
                // time with the flag cleared.
                this.toleranceValue.TransferValue(this, this.tolerance, false);
                // The double value is truncated to an int, so 12.7 becomes 12; the current
                // auto-merge setting is passed back unchanged.
                window.MeshSectionManager.UpdateFitTolerance((int)numericInputOption.Value, window.MeshSectionManager.FitAutoMerge);
                window.UpdateScenes(UpdateSceneType.Helper, true, true);
            }

            private void SetCommandHandlers(bool add)
            {
                UICommandHelper.SetCommandHandlers("MeshSectionEnableFitCurves", new UICommandEventHandler(meshSectionEnableFitCurvesCommand_Execute), new EventHandler(meshSectionEnableFitCurvesCommand_Update), add);
                UICommandHelper.SetCommandHandlers("MeshSectionFitCurvesAutoMerge", new UICommandEventHandler(meshSectionFitCurvesAutoMergeCommand_Execute), new EventHandler(meshSectionFitCurvesAutoMergeCommand_Update), add);
            }
            /// <summary>
            /// True only while the window captured at construction is the active one; with no
            /// active window it is false.
            /// </summary>
            private bool IsActive
            {
                get
                {
                    IInteractionWindow window = InteractionWindow.ActiveWindow;
                    if (window == null)
                        return false;
                    return (window == this.originalWindow);
                }
            }

            private void meshSectionEnableFitCurvesCommand_Execute(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                // Toggles fit curves, then UpdateControls enables or disables the tolerance input
                // to match the new state.
                activeWindow.MeshSectionManager.EnableFitCurves = !activeWindow.MeshSectionManager.EnableFitCurves;
                UpdateControls();
                activeWindow.UpdateScenes(UpdateSceneType.Helper, true, true);
            }
            private void meshSectionEnableFitCurvesCommand_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                UICommand uiCommand = (UICommand)sender;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                // Checked mirrors the manager's flag; the check box itself stays enabled in every
                // case.
                uiCommand.Checked = (activeWindow != null) ? activeWindow.MeshSectionManager.EnableFitCurves : false;
                uiCommand.Enabled = true;
            }

            private void meshSectionFitCurvesAutoMergeCommand_Execute(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                activeWindow.MeshSectionManager.FitAutoMerge = !activeWindow.MeshSectionManager.FitAutoMerge;
                activeWindow.UpdateScenes(UpdateSceneType.Helper, true, true);
            }
            private void meshSectionFitCurvesAutoMergeCommand_Update(object sender, EventArgs e)
            {
                if (!IsActive)
                    return;
                UICommand uiCommand = (UICommand)sender;
                IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
                uiCommand.Checked = (activeWindow != null) ? activeWindow.MeshSectionManager.FitAutoMerge : false;
                bool fitCurves = false;
                if (activeWindow != null)
                    fitCurves = activeWindow.MeshSectionManager.EnableFitCurves;
                // Auto-merge can only be changed while fit curves are on; for example, when
                // EnableFitCurves is false the command is disabled but still shows its stored
                // check state.
                uiCommand.Enabled = fitCurves;
            }

            protected override string HeaderText
            {
                get { return Resources.SelectionFitCurvesOptionsGroup; }
            }

            /// <summary>
            /// Enables the tolerance input only when fit curves are on, and asks the shared sketch
            /// tool, when one is set, to refresh its HUD controls.
            /// </summary>
            internal void UpdateControls()
            {
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return;
                bool enableFitCurves = window.MeshSectionManager.EnableFitCurves;
                this.tolerance.Enabled = enableFitCurves;
                if (_sketchTool != null)
                    _sketchTool.UpdateHudControls();
            }
        }
        internal MeshSectionOptionsGroup meshSectionOptionsGroup;


        /// <summary>
        /// This group handles the sheet metal options
        /// </summary>
        private SmtSketchOptionsPanelGroup smtOptionsGroup;

        /// <summary>
        /// Shows the sheet metal group only for sheet metal sketches when that group exists, then
        /// refreshes the panel in every case.
        /// </summary>
        public void Update(bool isSheetMetal)
        {
            if (this.smtOptionsGroup != null)
            {
                this.smtOptionsGroup.Visible = isSheetMetal;
            }
            this.Panel.Refresh();
        }



        /// <summary>
        /// Static, so setting SketchTool on any panel changes the tool that every
        /// MeshSectionOptionsGroup notifies in UpdateControls.
        /// </summary>
        private static SketchTool _sketchTool;

        public SketchTool SketchTool
        {
            get
            {
                return _sketchTool;
            }
            set
            {
                _sketchTool = value;
            }
        }

        /// <summary>
        /// The dimension and fit-curves groups are shown only when the section mode is not
        /// Reference and the tool is not in component selection; the snap group is left as it is.
        /// </summary>
        public virtual void UpdateFromSectionMode(SectionMode sectionMode, SelectionToolMode selectionToolMode)
        {
            // Any tool mode other than SelectComponents counts as sketching.
            bool SketchingOn = selectionToolMode != SelectionToolMode.SelectComponents;
            this.sketchDimensionOptionsGroup.Visible = sectionMode != SectionMode.Reference && SketchingOn;
            // Dispose sets this group to null, so the check keeps the call from touching a
            // released group.
            if (this.meshSectionOptionsGroup != null)
                this.meshSectionOptionsGroup.Visible = sectionMode != SectionMode.Reference && SketchingOn;

            this.Panel.Refresh();
        }


        /// <summary>
        /// The flag makes repeated Dispose calls do nothing after the first.
        /// </summary>
        bool disposed = false;
        /// <summary>
        /// Each group is disposed if present and its field set to null, so later calls through
        /// Update and UpdateFromSectionMode see null instead of a disposed group.
        /// </summary>
        public void Dispose()
        {
            if (!disposed)
            {
                if (this.snapOptionsGroup != null)
                    this.snapOptionsGroup.Dispose();
                this.snapOptionsGroup = (SnapOptionsPanelGroup)null;
                if (this.sketchDimensionOptionsGroup != null)
                    this.sketchDimensionOptionsGroup.Dispose();
                this.sketchDimensionOptionsGroup = (SketchDimensionOptionsGroup)null;
                if (this.smtOptionsGroup != null)
                    this.smtOptionsGroup.Dispose();
                this.smtOptionsGroup = (SmtSketchOptionsPanelGroup)null;
                if (this.meshSectionOptionsGroup != null)
                    this.meshSectionOptionsGroup.Dispose();
                this.meshSectionOptionsGroup = (MeshSectionOptionsGroup)null;
                disposed = true;
            }
        }
    }
}
