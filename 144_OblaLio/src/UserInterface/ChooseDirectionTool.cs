/*
 * Lets the user pick a direction for a direction create method in one of three modes: Select and
 * Method, where the direction comes from picked geometry, and Specify, where the X, Y and Z fields
 * of an options panel supply it. Selection points move both ways between the window's current
 * context and the method, using the primary or secondary list according to the method's IsPrimary
 * flag. Each render asks the method to preview a direction from the selections plus the point
 * under the cursor, draws it as an axis arrow and copies its components into the panel. Entering
 * Specify stashes and clears the context's selections, and the general command restores them.
 * Panel is created only by InitializeToolOptions with enable true, and Initialize, Render, the
 * manual and general commands and the value-changed handler all read it.
 */
namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Linq;

    using OblaLio.Geometry;
    using OblaLio.Modeler;
    using OblaLio.UICommands;

    using Resource = OblaLio.Properties.Resources;

    internal class ChooseDirectionTool : ChooseSelectionBaseTool, ICustomSelectionBucket
    {
        /// <summary>
        /// Selections saved on entering Specify mode and put back by the general command; they are
        /// kept afterwards rather than cleared.
        /// </summary>
        private ICollection<SelectionPoint> _primaryBackup;
        private ICollection<SelectionPoint> _secondaryBackup;

        /// <summary>
        /// Options panel holding the manual X, Y and Z inputs; assigned only in
        /// InitializeToolOptions.
        /// </summary>
        protected ChooseDirectionOptionsPanelGroup Panel;

        #region ChooseDirectionTool Accessors

        /// <summary>
        /// Gets the direction create method.
        /// </summary>
        /// <value>The direction create method.</value>
        protected IDirectionCreateMethod DirectionCreateMethod
        {
            get { return this.CreateMethod as IDirectionCreateMethod; }
        }

        #endregion

        #region constructor
        public ChooseDirectionTool(IInteractionWindow window, IDirectionCreateMethod directionMethod, IScriptParameterObject parameterObject)
            : base(window, directionMethod, parameterObject)
        {
            // Hint starts as the method's message and is set back to it after each mode change
            // below.
            this.Hint = this.DirectionCreateMethod.Message;
        }
        #endregion

        /// <summary>
        /// Copies the method's stored points into whichever context list matches its current
        /// IsPrimary flag; the other list is left as it is.
        /// </summary>
        public override void Initialize()
        {
            // IsPrimary can be updated by the method so we need to keep our selctions straight
            if (this.DirectionCreateMethod.IsPrimary)
            {
                this.CurrentContext.SelectionPoints = this.DirectionCreateMethod.SelectionPoints.Cast<SelectionPoint>().ToList();
            }
            else
            {
                this.CurrentContext.SecondarySelectionPoints = this.DirectionCreateMethod.SelectionPoints.Cast<SelectionPoint>().ToList();
            }

            // Primary evaluations, when present, become the context's selection whatever IsPrimary
            // says.
            if (this.DirectionCreateMethod.PrimaryEvaluations != null)
            {
                this.CurrentContext.Selection = this.DirectionCreateMethod.PrimaryEvaluations;
            }

            // In Specify mode the panel fields are filled from the method's saved manual
            // direction, so Panel must already exist here.
            if (this.Mode == ReplaySelectionToolMode.Specify && this.DirectionCreateMethod != null)
            {
                this.Panel.UpdateValues(this.DirectionCreateMethod.ManualDirection.X, this.DirectionCreateMethod.ManualDirection.Y, this.DirectionCreateMethod.ManualDirection.Z);
            }
        }

        /// <summary>
        /// During preselection the target is offered as the preview point with no committed
        /// selections; otherwise it is the only committed selection and the preview point is empty.
        /// The result is what the method reports, and the previewed direction and start point are
        /// discarded.
        /// </summary>
        public override bool IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
            {
                return false;
            }

            var selections = new List<ISelectionPoint>();
            if (!preselection)
            {
                selections.Add(new SelectionPoint(target));
            }

            Direction? direction;
            Point3D? startPoint;
            return this.DirectionCreateMethod.PreviewSelectionValid(
                selections, preselection ? new SelectionPoint(target) : new SelectionPoint(), out direction, out startPoint);
        }

        #region Select Bar ToolGuide Accessors

        /// <summary>
        /// Gets the select tool guide command name.
        /// </summary>
        /// <value>The select tool guide command name.</value>
        protected override string SelectToolGuideCommandName
        {
            // These command names are looked up in UICommandManager by InitializeToolGuideDialog.
            get { return "ToolGuideChooseMethodSelect"; }
        }

        /// <summary>
        /// Gets the accept tool guide command name.
        /// </summary>
        /// <value>The accept tool guide command name.</value>
        protected override string AcceptToolGuideCommandName
        {
            get { return "ToolGuideChooseMethodAccept"; }
        }

        /// <summary>
        /// Gets the cancel tool guide command name.
        /// </summary>
        /// <value>The cancel tool guide command name.</value>
        protected override string CancelToolGuideCommandName
        {
            get { return "ToolGuideChooseMethodCancel"; }
        }

        /// <summary>
        /// Gets the select tool guide status hint.
        /// </summary>
        /// <value>The select tool guide status hint.</value>
        protected override string SelectToolGuideStatusHint
        {
            get { return this.DirectionCreateMethod.Message; }
        }

        #endregion

        /// <summary>
        /// Called when [accepted].
        /// </summary>
        protected override void OnAccepted()
        {
        }

        /// <summary>
        /// Mirrors the context into the method: the primary or secondary list, chosen by IsPrimary,
        /// replaces the method's SelectionPoints.
        /// </summary>
        public override void SelectionChanged(object sender, SelectionEventArgs selectionEventArgs)
        {
            var selected = this.DirectionCreateMethod.IsPrimary ?
                this.CurrentContext.SelectionPoints : this.CurrentContext.SecondarySelectionPoints;

            this.DirectionCreateMethod.SelectionPoints = selected.Cast<ISelectionPoint>().ToList();
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // Select is shown checked as the active step, and Accept and Cancel are grouped at the
            // right.
            var selectCommand = UICommandManager.Instance.GetUICommand(this.SelectToolGuideCommandName);
            selectCommand.Checked = true;
            dialog.AddButton(selectCommand);

            var commands = new[] { UICommandManager.Instance.GetUICommand(this.AcceptToolGuideCommandName), UICommandManager.Instance.GetUICommand(this.CancelToolGuideCommandName) };
            dialog.AddButtonGroup(commands, ButtonGroupAlignment.Right);
        }

        /// <summary>
        /// The command that raised this is enabled only while the method reports a valid result and
        /// is never shown checked; an inactive tool leaves it unchanged.
        /// </summary>
        protected override void ToolGuideComplete_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Enabled = this.DirectionCreateMethod.IsValid;
            command.Checked = false;
        }

        #region ChooseDirectionTool Preview Methods

        /// <summary>
        /// Render a object with custom code
        /// </summary>
        /// <param name="render">IGraphics interface to use when rendering the custom code</param>
        /// <param name="pixelSize">physical size of a pixel</param>
        /// <param name="highLight">whether the code should highlight its rendering</param>
        /// <returns>flag indicating whether custom rendering replaces the standard rendering</returns>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var previewPart = CurrentPartHelper.GetCurrentPart((IHostWindow)this.Window);
            var pointUnderCursor = this.CurrentContext.PreselectionPoint;

            // primary selections have to be made before secondary selections - force if necessary
            if (!this.DirectionCreateMethod.IsPrimary && this.DirectionCreateMethod.PrimaryEvaluations != null
                && this.DirectionCreateMethod.PrimaryEvaluations.Count > 0)
            {
                this.CurrentContext.Selection = this.DirectionCreateMethod.PrimaryEvaluations;
            }

            var previewSelectionPoints = new List<ISelectionPoint>();
            Direction? direction;
            Point3D? startPoint;
            // Specify mode draws the typed vector from the method's start point, skips a zero
            // vector, and never asks the method for a preview.
            if (this.Mode == ReplaySelectionToolMode.Specify)
            {
                var manualDirection = new Direction(this.Panel.XInput.Value, this.Panel.YInput.Value,
                                                    this.Panel.ZInput.Value);
                if (!manualDirection.IsZero)
                {
                    RenderPreviewDirection(this.Window, render, previewPart, pixelSize, manualDirection,
                        this.DirectionCreateMethod.StartPoint);
                }
                return base.Render(render, pixelSize, highLight);
            }

            // Committed selections join the preview only for control selection or when nothing is
            // under the cursor; otherwise the cursor point is previewed alone with an empty list.
            if (this.DirectionCreateMethod.IsControlSelection || pointUnderCursor.IsEmpty)
            {
                previewSelectionPoints = this.DirectionCreateMethod.IsPrimary
                                                ? new List<ISelectionPoint>(this.CurrentContext.SelectionPoints.OfType<ISelectionPoint>())
                                                : new List<ISelectionPoint>(this.CurrentContext.SecondarySelectionPoints.OfType<ISelectionPoint>());
            }

            // The method's validity result is ignored here; only whether a direction came back
            // matters.
            this.DirectionCreateMethod.PreviewSelectionValid(previewSelectionPoints, pointUnderCursor, out direction, out startPoint);

            if (!direction.HasValue)
            {
                return base.Render(render, pixelSize, highLight);
            }

            // The panel fields follow the previewed direction, so switching to Specify starts from
            // the last previewed vector.
            this.Panel.UpdateValues(direction.Value.X, direction.Value.Y, direction.Value.Z);

            // A preview with no start point is drawn from the origin.
            RenderPreviewDirection(this.Window, render, previewPart, pixelSize, direction.Value, startPoint ?? Point3D.Origin);

            return base.Render(render, pixelSize, highLight);
        }

        /// <summary>
        /// Draws the direction as an X axis arrow in the render's original scene, which must be a
        /// GraphicsScene for the cast to succeed.
        /// </summary>
        public static void RenderPreviewDirection(IInteractionWindow window, IGraphics render, IPart previewPart, double pixelSize, Direction direction, Point3D origin)
        {
            CoordinateSystemAxisDrawMethods.DrawAxis((GraphicsScene)render.OriginalScene, AxisId.X, origin,
                                                     direction, 20, 10);
        }
        #endregion

        #region ICustomSelectionBucket Implementation

        /// <summary>
        /// Gets the next selection bucket.
        /// </summary>
        /// <value>The next selection bucket.</value>
        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // Specify mode asks for no bucket because nothing is picked; otherwise the bucket
                // follows IsPrimary.
                if (this.Mode == ReplaySelectionToolMode.Specify)
                {
                    return null;
                }

                if (!this.DirectionCreateMethod.IsPrimary)
                {
                    return SelectionBucket.Secondary;
                }

                return SelectionBucket.Primary;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [control selection].
        /// </summary>
        /// <value><c>true</c> if [control selection]; otherwise, <c>false</c>.</value>
        public bool? ControlSelection
        {
            get
            {
                return this.DirectionCreateMethod.IsControlSelection;
            }
        }

        #endregion

        #region Command Event Methods

        #region SetCommandHandlers
        /// <summary>
        /// Attaches or detaches the three fixed mode commands and, when the method names one, its
        /// own specialized command, all with the same add flag so that detaching mirrors attaching.
        /// </summary>
        protected override void SetCommandHandlers(bool add)
        {
            base.SetCommandHandlers(add);

            UICommandHelper.SetCommandHandlers("ChooseDirectionManual", this.ManualSelect_Execute, this.ManualSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ChooseDirectionGeneral", this.GeneralSelect_Execute, this.GeneralSelect_Update, add);
            UICommandHelper.SetCommandHandlers("ChooseDirectionReverse", this.Reverse_Execute, this.Reverse_Update, add);

            if (this.DirectionCreateMethod != null && this.DirectionCreateMethod.CommandName != null)
            {
                UICommandHelper.SetCommandHandlers(this.DirectionCreateMethod.CommandName, this.SpecializedSelect_Execute, this.SpecializedSelect_Update, add);
            }
        }

        #endregion

        #region Select Method Handlers
        #region Manual


        /// <summary>
        /// Manuals the select_execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
        private void ManualSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // Backups are taken only when entering Specify, because a repeated manual command
            // would otherwise overwrite them with the lists just cleared.
            if (this.Mode != ReplaySelectionToolMode.Specify)
            {
                this._primaryBackup = CurrentContext.SelectionPoints;
                CurrentContext.SelectionPoints = new List<SelectionPoint>();
                this._secondaryBackup = CurrentContext.SecondarySelectionPoints;
                CurrentContext.SecondarySelectionPoints = new List<SelectionPoint>();
            }

            this.Mode = ReplaySelectionToolMode.Specify;
            // The manual direction starts from the current panel values, which Render keeps equal
            // to the last previewed direction.
            this.DirectionCreateMethod.ManualDirection = new Direction(this.Panel.XInput.Value, this.Panel.YInput.Value, this.Panel.ZInput.Value);
            this.Panel.EnableInputControls(this.Mode);
            // Transient geometry from the previous mode is removed on each mode switch.
            this.Window.RemoveTransientGeometry();
            Hint = this.DirectionCreateMethod.Message;
        }

        /// <summary>
        /// Manuals the select_update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ManualSelect_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Enabled = true;
            command.Checked = Mode == ReplaySelectionToolMode.Specify;
        }
        #endregion

        #region Specialized
        /// <summary>
        /// Selects using the method specific commands.
        /// </summary>
        private void SpecializedSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // Toggles between modes: Method goes back to Select, and Select goes to Method;
            // SpecializedSelect_Update disables the command in Specify, so it is not offered
            // there.
            this.Mode = this.Mode == ReplaySelectionToolMode.Method ? ReplaySelectionToolMode.Select : ReplaySelectionToolMode.Method;

            this.Window.RemoveTransientGeometry();
            Hint = this.DirectionCreateMethod.Message;
        }

        /// <summary>
        /// Specializeds the select_update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void SpecializedSelect_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Enabled = this.Mode != ReplaySelectionToolMode.Specify;
            command.Checked = this.Mode == ReplaySelectionToolMode.Method;
        }
        #endregion

        #region General
        /// <summary>
        /// Generals the select_execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
        private void GeneralSelect_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            // Backed-up selections are restored only when leaving Specify; a null backup leaves
            // that context list as it is.
            if (this.Mode == ReplaySelectionToolMode.Specify)
            {
                if (this._primaryBackup != null)
                {
                    this.CurrentContext.SelectionPoints = this._primaryBackup;
                }

                if (this._secondaryBackup != null)
                {
                    this.CurrentContext.SecondarySelectionPoints = this._secondaryBackup;
                }
            }

            this.Mode = ReplaySelectionToolMode.Select;
            this.Panel.EnableInputControls(Mode);
            this.Window.RemoveTransientGeometry();
            Hint = this.DirectionCreateMethod.Message;
        }

        /// <summary>
        /// Generals the select_update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void GeneralSelect_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Enabled = true;
            // The general command reads as checked in both Select and Method modes.
            command.Checked = this.Mode != ReplaySelectionToolMode.Specify;
        }
        #endregion
        #endregion

        #region Other Command Methods

        /// <summary>
        /// Reverses the execute.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="OblaLio.UICommands.UICommandEventArgs"/> instance containing the event data.</param>
        private void Reverse_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            // The command's own checked state is flipped and becomes the method's Reversed flag;
            // Reverse_Update then keeps the two in step.
            command.Checked = !command.Checked;
            this.DirectionCreateMethod.Reversed = command.Checked;

            this.Window.RemoveTransientGeometry();
        }

        /// <summary>
        /// Reverses the update.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Reverse_Update(object sender, System.EventArgs e)
        {
            if (!this.IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            // Reversal is disabled in Specify mode, where the typed vector is used as given.
            command.Enabled = this.Mode != ReplaySelectionToolMode.Specify;
            command.Checked = this.DirectionCreateMethod.Reversed;
        }
        #endregion
        #endregion

        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling builds a new panel and subscribes to it; disabling only unsubscribes and
            // keeps the panel, which an earlier enable call must have created.
            if (enable)
            {
                this.Panel = new ChooseDirectionOptionsPanelGroup(optionsPanel, this, this.DirectionCreateMethod.CommandName);
                this.Panel.EnableInputControls(this.Mode);
                this.Panel.ValueChanged += this.PanelOnValueChanged;
            }
            else
            {
                this.Panel.ValueChanged -= this.PanelOnValueChanged;
            }
        }

        public override string OptionsPanelName
        {
            get { return Resource.ChooseDirectionOptionsTitle; }
        }

        private void PanelOnValueChanged(object sender, InputValueChangedEventArgs inputValueChangedEventArgs)
        {
            // Every panel edit clears the drawn preview. The fields become the manual direction
            // only in Specify mode, because in the other modes Render writes them from the
            // preview.
            this.Window.RemoveTransientGeometry();
            if (this.Mode == ReplaySelectionToolMode.Specify)
            {
                this.DirectionCreateMethod.ManualDirection = new Direction(this.Panel.XInput.Value,
                                                                           this.Panel.YInput.Value,
                                                                           this.Panel.ZInput.Value);
            }

            // OnPanelChange runs after every edit, in every mode.
            this.OnPanelChange();
        }
    }
}
