/*
 * A box tool that places a move/resize box around the current selection, with commands to fix the
 * aspect ratio and to reorient the box. Enabling registers the commands and the selection event
 * handlers and rebuilds the box. Disabling removes them and clears the boxes. Every selection
 * change replaces the box and resets the reorient flag, while the aspect-ratio flag persists. The
 * tool also limits which targets are valid and builds its option groups. Selecting an
 * IBarcodeLabel hands control back to the selection tool.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using System.Windows.Forms;
using OblaLio.Annotations;

namespace OblaLio.UserInterface
{
    [DefaultToolName("ScaleBoxTool")]
    internal partial class ScaleBoxTool : DynamicGridSketchTool, IHasExpandedHudViewModelInfo, IHasToolOptions
    {
        /// <summary>
        /// Holds the options panel only between enabling and disabling tool options.
        /// </summary>
        private ScaleBoxOptionsPanel optionsPanel;

        /// <summary>
        /// Toggled by its command and kept across selection changes, unlike reorientBox.
        /// </summary>
        private bool fixAspectRatio;
        /// <summary>
        /// Toggled by its command and set back to false on each selection change.
        /// </summary>
        private bool reorientBox;

        public ScaleBoxTool(IInteractionWindow window)
            : base(window)
        {
        }

        string IHasHudViewModelInfo.CommandName
        {
            get
            {
                return "ScaleBoxTool";
            }
        }

        string IHasHudViewModelInfo.ToolState { get; }

        /// <summary>
        /// Empty
        /// </summary>
        public IList<OblaLio.UICommands.UICommand> GestureHints
        {
            // Each read returns a new, empty list, and the private setter discards its value.
            get
            {
                return new List<OblaLio.UICommands.UICommand>();
            }
            private set
            {
            }
        }

        public bool IsExpanded { get; set; }


        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                var group = extended.CreateGroup(true);
                // The fix-aspect-ratio and connectivity buttons are check buttons, while reorient
                // is a push button; their states come from the command update handlers.
                group.SubItems.Add(group.CreateButton("ScaleBoxFixAspectRatio", OptionButtonStyle.CheckButton));
                group.SubItems.Add(group.CreateButton("ScaleBoxReorientBox", OptionButtonStyle.PushButton));
                group.SubItems.Add(group.CreateButton("MaintainSketchConnectivity", OptionButtonStyle.CheckButton));
            }
        }

        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (enable)
            {
                var group = expandedOptionsPanel.CreateGroup(true);
                group.SubItems.Add(group.CreateButton("SnapGridOnOff", OptionButtonStyle.CheckButton));
                group.SubItems.Add(group.CreateButton("SnapAngleOnOff", OptionButtonStyle.CheckButton));

                group.SubItems.Add(group.CreateButton("CreateLayout", OptionButtonStyle.CheckButton));

                group.SubItems.Add(group.CreateVerticalSpacer(10));

                // The Cartesian and polar dimension buttons pass the same third argument,
                // "ScaleDimensionCartesianPolar".
                group.SubItems.Add(group.CreateButton("UIDimensionCartesian", OptionButtonStyle.CheckButton, "ScaleDimensionCartesianPolar"));
                group.SubItems.Add(group.CreateButton("UIDimensionPolar", OptionButtonStyle.CheckButton, "ScaleDimensionCartesianPolar"));
                group.SubItems.Add(group.CreateButton("UIDimensionLockBasePoint", OptionButtonStyle.PushButton));
            }
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        ICollection<MoveResizeBox> MoveResizeBoxes
        {
            // A new collection over the window's root UI object is built on each read; the tool
            // clears it before adding a new box.
            get { return new UIObjectCollection<MoveResizeBox>(Window.RootUIObject); }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Supports2D | SectionMode.Supports3D; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning when the value is unchanged keeps the event handlers from being
                // subscribed twice or removed when not attached.
                if (value == base.IsEnabled)
                    return;
                base.IsEnabled = value;
                InitializeCommands(value);
                if(value)
                {
                    Window.SelectionChanged += WindowSelectionChanged;
                    Window.SelectionChanging += WindowSelectionChanging;
                }
                else
                {
                    Window.SelectionChanged -= WindowSelectionChanged;
                    Window.SelectionChanging -= WindowSelectionChanging;
                }
                // Boxes are cleared on both enable and disable. A new box is added only when
                // enabling while the current context has selection points.
                MoveResizeBoxes.Clear();
                if (value && CurrentContext.SelectionPoints.Count > 0)
                    Window.RootUIObject.Add(new SelectionMoveResizeBox(Window.RootUIObject));
            }
        }

        void WindowSelectionChanging(object sender, SelectionChangingEventArgs e)
        {
            // The switch happens at most once per change: the loop stops at the first
            // IBarcodeLabel.
            foreach(IEvaluation eval in e.NewSelections.Evaluations)
            {
                if(eval is IBarcodeLabel)
                {
                    Session.ApplicationContext.SuperSketchContext.SetSelectionTool();
                    break;
                }
            }
        }

        void WindowSelectionChanged(object sender, SelectionEventArgs e)
        {
            // The box is rebuilt for the new selection, and reorienting starts off again.
            MoveResizeBoxes.Clear();
            reorientBox = false;
            Window.RootUIObject.Add(new SelectionMoveResizeBox(Window.RootUIObject));
        }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            // In dynamic-plane mode the base rule applies. Otherwise only sketch curve groups,
            // sketch curves, curve points, nominal bodies, control points and datums are valid,
            // plus the planar faces accepted by ValdanoFaceSelectionIsValid.
            if (DynamicPlaneMode)
                return base.IsValid(target, preselection);
            return
                target is ISketchCurveGroup ||
                target is ISketchCurve ||
                target is ICurvePoint ||
                target is INominalBody ||
                target is IControlPoint ||
                target is IDatumBase ||
                ValdanoFaceSelectionIsValid(target);
        }

        #region IHasToolOptions members
        public System.Windows.Forms.UserControl OptionsPanel => null;

        public virtual string OptionsPanelName
        {
            get { return Properties.Resources.SnapOptionsGroup; }
        }

        public event System.EventHandler PanelChanged;
        protected virtual void OnPanelChanged(System.EventArgs e)
        {
            if (PanelChanged != null) PanelChanged(this, e);
        }
        #endregion

        public bool FixAspectRatio
        {
            get { return fixAspectRatio; }
        }

        public bool ReorientBox
        {
            get { return reorientBox; }
        }

        protected virtual void InitializeCommands(bool enabled)
        {
            UICommands.UICommandHelper.SetCommandHandlers("ScaleBoxFixAspectRatio", ExecuteFixAspectRatio, UpdateFixAspectRatio, enabled);
            UICommands.UICommandHelper.SetCommandHandlers("ScaleBoxReorientBox", ExecuteReorientBox, UpdateReorientBox, enabled);
        }

        private void UpdateFixAspectRatio(object sender, System.EventArgs e)
        {
            // While the tool is inactive, the update leaves the command's Enabled and Checked
            // state as it was.
            if (!IsActive)
                return;
            var command = (UICommands.UICommand)sender;
            command.Enabled = true;
            command.Checked = fixAspectRatio;
        }

        private void ExecuteFixAspectRatio(object sender, UICommands.UICommandEventArgs e)
        {
            if (!IsActive)
                return;
            fixAspectRatio = !fixAspectRatio;
        }

        private void UpdateReorientBox(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommands.UICommand)sender;
            // Reorienting is offered only when something is selected.
            command.Enabled = CurrentContext.Selection.Count > 0;
            command.Checked = ReorientBox;
        }

        private void ExecuteReorientBox(object sender, UICommands.UICommandEventArgs e)
        {
            // Like the other command handlers, this does nothing while the tool is inactive.
            if (!IsActive)
                return;
            reorientBox = !ReorientBox;
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                this.optionsPanel = new ScaleBoxOptionsPanel(optionsPanel, this);
            else
                this.optionsPanel = null;
        }

        /// <summary>
        /// Accepts a face only when IncubatorOptions.ValdanoMark is on, its parent has exactly one
        /// face, and its modeler surface is a plane.
        /// </summary>
        bool ValdanoFaceSelectionIsValid(IEvaluation target)
        {
            if (!IncubatorOptions.ValdanoMark)
                return false;
            INominalFace body = target as INominalFace;
            return body != null && body.Parent.Faces.Count == 1 && body.ModelerFace.SurfaceType == SurfaceType.Plane;
        }

        /// <summary>
        /// A sticky selection counts as idle. Otherwise the selection is idle only when no handle
        /// is selected and nothing is preselected.
        /// </summary>
        private bool IsSelectionIdle(bool isSticky)
        {
            if (isSticky)
                return true;
            return SelectedHandle == null && CurrentContext.Preselection == null;
        }

        private partial class ScaleBoxOptionsPanel : BaseSketchToolOptionsPanel
        {
            /// <summary>
            /// Passes true and false to the base panel and builds one option group at index 0. The
            /// group builder is not kept in a field.
            /// </summary>
            public ScaleBoxOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive handler)
                : base(panel, handler, true, false)
            {
                new ScaleBoxOptionsPanelGroup(panel, 0);
            }

            private partial class ScaleBoxOptionsPanelGroup : DynamicToolOptionsPanelGroupBuilder
            {
                public ScaleBoxOptionsPanelGroup(IDynamicToolOptionsPanel panel, int index)
                    : base(panel, index)
                {
                }

                /// <summary>
                /// The header text and image come from the ScaleBox resources.
                /// </summary>
                protected override string HeaderText
                {
                    get { return Properties.Resources.ScaleBoxToolOptionsGroup; }
                }

                protected override System.Drawing.Image HeaderImage
                {
                    get { return Properties.ImageResources.ScaleBox; }
                }
            }
        }

    }
}
