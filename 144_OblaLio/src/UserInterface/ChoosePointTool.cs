/*
 * Lets the user define a point for a point-creation method either by picking geometry or by typing
 * X, Y and Z into an options panel. Initialize copies the method's stored selection into the
 * primary or secondary context list, and SelectionChanged copies later picks back. Render asks the
 * method for a preview point from the selection or preselection, draws it and echoes its
 * coordinates into the panel. Manual mode bypasses selection: panel edits become the method's
 * ManualPoint, and both selection lists are saved on entering it and restored by general
 * selection.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles geometry selection for creation methods.
    /// </summary>
    internal class ChoosePointTool : ChooseSelectionBaseTool, ICustomSelectionBucket
    {
        /// <summary>
        /// Created in InitializeToolOptions when the options are enabled; Initialize, Render,
        /// PanelOnValueChanged and the mode handlers dereference it.
        /// </summary>
        protected ChoosePointOptionsPanelGroup Panel;

        /// <summary>
        /// The encapsulated method for creating a point.
        /// </summary>
        protected IPointCreateMethod PointCreateMethod
        {
            get
            {
                // A cast of the cloned base method; it yields null when that method is not an
                // IPointCreateMethod.
                return CreateMethod as IPointCreateMethod;
            }
        }

        /// <param name="directionMethod">The encapsulated method for creating a point.</param>
        /// <param name="parameterObject">The result is stored in the parameter object.</param>
        public ChoosePointTool(IInteractionWindow window, IPointCreateMethod directionMethod,
            IScriptParameterObject parameterObject)
            : base(window, directionMethod, parameterObject)
        {
            Hint = "Define a point by selecting objects (faces, edges, etc.), or manually define the point in the options panel.";
        }

        public override void Initialize()
        {
            // IsPrimary picks the context list that the method's stored selection is restored
            // into, the same choice SelectionChanged and NextSelectionBucket make.
            if (CreateMethod.IsPrimary)
                CurrentContext.SelectionPoints = PointCreateMethod.SelectionPoints.Cast<SelectionPoint>().ToList();
            else
                CurrentContext.SecondarySelectionPoints = PointCreateMethod.SelectionPoints.Cast<SelectionPoint>().ToList();

            // Evaluations kept by the method become the context selection; this is skipped when it
            // has none.
            if(PointCreateMethod.PrimaryEvaluations!= null)
                 CurrentContext.Selection = PointCreateMethod.PrimaryEvaluations;

            // In manual mode the panel is seeded with the stored manual point, so reopening the
            // tool shows the earlier coordinates.
            if (Mode == ReplaySelectionToolMode.Manual&&PointCreateMethod != null)
                this.Panel.UpdateValues(PointCreateMethod.ManualPoint.X, PointCreateMethod.ManualPoint.Y, PointCreateMethod.ManualPoint.Z);
        }

        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;

            // Control doesn't affect filter
            var curSelection = new List<ISelectionPoint>();
            // A real pick is judged as a one-item selection; a preselection leaves the list empty
            // and passes the target as the preview point instead.
            if (!preselection)
                curSelection.Add(new SelectionPoint(target));

            Point3D? point;
            // The computed point is discarded; only the method's verdict on the candidate is
            // returned.
            return PointCreateMethod.PreviewSelectionValid(curSelection, preselection ? new SelectionPoint(target) : default(SelectionPoint), out point);
        }
        #region ChooseToolGuideBase

        #region Abstract Members

        /// <summary>
        /// The full name of the tool guide select command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected override string SelectToolGuideCommandName
        {
            get { return "ToolGuideChooseMethodSelect"; }
        }

        /// <summary>
        /// The full name of the tool guide accept command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected override string AcceptToolGuideCommandName
        {
            get { return "ToolGuideChooseMethodAccept"; }
        }
        
        /// <summary>
        /// The full name of the tool guide cancel command. Referenced by subclasses to create command handlers.
        /// </summary>
        protected override string CancelToolGuideCommandName
        {
            get { return "ToolGuideChooseMethodCancel"; }
        }

        protected override string SelectToolGuideStatusHint
        {
            get
            {
                return PointCreateMethod.Message;
            }
        }

        #endregion

        protected override void OnAccepted()
        {
        }

        public override void SelectionChanged(object sender, SelectionEventArgs selectionEventArgs)
        {
            // Copies the context list matching the method's bucket back into the method, keeping
            // its selection in step with the user's picks.
            var selection = CreateMethod.IsPrimary ? CurrentContext.SelectionPoints : CurrentContext.SecondarySelectionPoints;

            PointCreateMethod.SelectionPoints = selection.Cast<ISelectionPoint>().ToList();
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            var selectCommand = UICommandManager.Instance.GetUICommand(SelectToolGuideCommandName);
            selectCommand.Checked = true;
            dialog.AddButton(selectCommand);


            // Accept and cancel form one right-aligned group, separate from the checked select
            // button.
            UICommand[] endCommands = { UICommandManager.Instance.GetUICommand(AcceptToolGuideCommandName), UICommandManager.Instance.GetUICommand(CancelToolGuideCommandName) };
            dialog.AddButtonGroup(endCommands, ButtonGroupAlignment.Right);
        }

        protected override void ToolGuideComplete_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            // Accept is enabled only while the point method reports a valid result.
            command.Enabled = PointCreateMethod.IsValid;
            command.Checked = false;
        }

        #endregion

        #region ChooseDirectionTool

        /// <summary>
        /// <see cref="WindowTool.Render"/>
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var previewPart = CurrentPartHelper.GetCurrentPart(Window);
            var preview = CurrentContext.PreselectionPoint;

            // For a secondary step, the primary evaluations are reapplied on each render, so they
            // stay the context selection.
            if (!CreateMethod.IsPrimary && PointCreateMethod.PrimaryEvaluations != null && PointCreateMethod.PrimaryEvaluations.Count > 0)
                CurrentContext.Selection = PointCreateMethod.PrimaryEvaluations;

            // Manual mode draws the point typed into the panel and skips the selection preview
            // entirely.
            if (Mode == ReplaySelectionToolMode.Manual)
            {
                var manualPoint = new Point3D(Panel.XInput.Value, Panel.YInput.Value, Panel.ZInput.Value);

                RenderPreviewPoint(Window, render, previewPart, pixelSize, manualPoint);


                return base.Render(render, pixelSize, highLight);
            }

            var curSelection = new List<ISelectionPoint>();

            // When control is selected, we want to use everything in the selection
            // We also need to do this when there is nothing preselected (a partial selection)
            if (CreateMethod.IsControlSelection || preview.IsEmpty)
            {
                // Otherwise the list stays empty and only the preselected item is evaluated, so
                // hovering previews a single candidate.
                curSelection = CreateMethod.IsPrimary
                    ? new List<ISelectionPoint>(CurrentContext.SelectionPoints.OfType<ISelectionPoint>())
                    : new List<ISelectionPoint>(CurrentContext.SecondarySelectionPoints.OfType<ISelectionPoint>());
            }

            Point3D? point;
            // Only the out point is used; the method leaves it empty when the selection and
            // preview define no point.
            PointCreateMethod.PreviewSelectionValid(curSelection, preview, out point);

            // With no preview point nothing is drawn, and the panel keeps its last values.
            if (!point.HasValue)
                return base.Render(render, pixelSize, highLight);

            // Echoing the preview here means ManualSelect_Execute, which reads the inputs, starts
            // manual mode from the last previewed point.
            Panel.UpdateValues(point.Value.X, point.Value.Y, point.Value.Z);
            RenderPreviewPoint(Window, render, previewPart, pixelSize, point.Value);

            return base.Render(render, pixelSize, highLight);
        }

        public static void RenderPreviewPoint(IInteractionWindow window, IGraphics render, IPart previewPart, double pixelSize, Point3D point)
        {
            CoordinateSystemAndAxisDrawMethods.GetPixelSizeAdjust((GraphicsScene)render.OriginalScene, false);
            // Draws concentric spots of sizes 4 (white), 3 (green), 1 (white) and 6 (green at
            // alpha 80).
            Color mainColor = Color.Green;
            render.DrawSpot(point, 4f, Color.White);
            render.DrawSpot(point, 3f, mainColor);
            render.DrawSpot(point, 1f, Color.White);
            render.DrawSpot(point, 6f, Color.FromArgb(80, mainColor));
        }

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // The panel journals edits under the method's command name, and its inputs start
                // enabled only if the tool is already in manual mode.
                Panel = new ChoosePointOptionsPanelGroup(optionsPanel, this, PointCreateMethod.CommandName);
                Panel.EnableInputControls(Mode);
                Panel.ValueChanged += PanelOnValueChanged;
                return;
            }
            // On disable only the handler is detached; Panel keeps referring to the last group
            // built.
            Panel.ValueChanged -= PanelOnValueChanged;
        }

        public override string OptionsPanelName
        {
            get { return Resources.ChooseDirectionOptionsTitle; }
        }



        private void PanelOnValueChanged(object sender, InputValueChangedEventArgs inputValueChangedEventArgs)
        {
            // Every edit first clears the drawn preview geometry before the method and
            // PanelChanged listeners are updated.
            Window.RemoveTransientGeometry();

            // Only in manual mode do the inputs become the method's ManualPoint.
            if (Mode == ReplaySelectionToolMode.Manual)
                PointCreateMethod.ManualPoint = new Point3D(Panel.XInput.Value, Panel.YInput.Value, Panel.ZInput.Value);
            OnPanelChange();
        }

        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // Manual mode reports no bucket; otherwise the bucket follows the method's primary
                // or secondary role.
                if (Mode == ReplaySelectionToolMode.Manual)
                    return null;

                return CreateMethod.IsPrimary ? SelectionBucket.Primary : SelectionBucket.Secondary;
            }
        }

        public bool? ControlSelection
        {
            //The user should be able to control selection by using the ctrl modifier key.
            get { return CreateMethod.IsControlSelection; }
        }

        protected override void SetCommandHandlers(bool add)
        {
            base.SetCommandHandlers(add);

            UICommandHelper.SetCommandHandlers("ChoosePointManual", ManualSelect_Execute, ManualSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ChoosePointGeneral", GeneralSelect_Execute, GeneralSelect_Update, add);
            // The specialized command is registered only when the method names one.
            if (PointCreateMethod != null && PointCreateMethod.CommandName != null)
                UICommandHelper.SetCommandHandlers(PointCreateMethod.CommandName, SpecializedSelect_Execute, SpecializedSelect_Update, add);
        }

        /// <summary>
        /// Lists saved on entering manual mode and restored by GeneralSelect_Execute; both are null
        /// until manual mode is first entered.
        /// </summary>
        private ICollection<SelectionPoint> _primaryBackup;
        private ICollection<SelectionPoint> _secondaryBackup;

        private void ManualSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Saving only on the transition keeps a repeated Manual click from replacing the saved
            // lists with the empty ones just set.
            if (Mode != ReplaySelectionToolMode.Manual)
            {
                _primaryBackup = CurrentContext.SelectionPoints;
                CurrentContext.SelectionPoints = new List<SelectionPoint>();

                _secondaryBackup = CurrentContext.SecondarySelectionPoints;
                CurrentContext.SecondarySelectionPoints = new List<SelectionPoint>();
            }

            // The Mode setter also pushes the mode into the method and clears the context
            // selection if the method is then invalid.
            Mode = ReplaySelectionToolMode.Manual;
            // The current panel values, usually the last preview echoed by Render, become the
            // manual point at once.
            PointCreateMethod.ManualPoint = new Point3D(Panel.XInput.Value, Panel.YInput.Value, Panel.ZInput.Value);

            Panel.EnableInputControls(Mode);

            Window.RemoveTransientGeometry();
        }

        private void ManualSelect_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            command.Enabled = true;
            command.Checked = Mode == ReplaySelectionToolMode.Manual;
        }

        private void SpecializedSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Toggles between specialized and general selection; SpecializedSelect_Update disables
            // this command in manual mode.
            Mode = Mode == ReplaySelectionToolMode.SpecializedSelect
                ? ReplaySelectionToolMode.GeneralSelect
                : ReplaySelectionToolMode.SpecializedSelect;

            Window.RemoveTransientGeometry();
        }

        private void SpecializedSelect_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            // Specialized selection can't be toggled while the point is typed in manually.
            command.Enabled = Mode != ReplaySelectionToolMode.Manual;
            command.Checked = Mode == ReplaySelectionToolMode.SpecializedSelect;
        }

        private void GeneralSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (Mode == ReplaySelectionToolMode.Manual)
            {
                // Leaving manual mode restores the saved lists; if none were saved, the current
                // lists are kept.
                CurrentContext.SelectionPoints = _primaryBackup ?? CurrentContext.SelectionPoints;
                CurrentContext.SecondarySelectionPoints = _secondaryBackup ?? CurrentContext.SecondarySelectionPoints;
            }

            Mode = ReplaySelectionToolMode.GeneralSelect;
            // The inputs are disabled again because they are editable only in manual mode.
            Panel.EnableInputControls(Mode);

            Window.RemoveTransientGeometry();
        }

        private void GeneralSelect_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            var command = (UICommand)sender;

            command.Enabled = true;
            // Checked in both general and specialized selection, meaning any non-manual mode.
            command.Checked = Mode != ReplaySelectionToolMode.Manual;
        }

        #endregion
    }
}
