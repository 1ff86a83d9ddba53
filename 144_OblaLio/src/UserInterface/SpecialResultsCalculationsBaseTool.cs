/*
 * Base interaction tool for picking where a calculation applies, with a primary domain mode and an
 * optional secondary mode for difference calculations. Enabling the tool enables its interaction
 * handler and pushes the tool as a selection post-filter. IsValid checks targets against the
 * secondary mode while the window's alternate selection is on, and against the primary mode
 * otherwise. Render draws markers for projected preselection points and for the handler's stored
 * clicked and curve start points, orange for primary and blue for secondary. Completion goes
 * through one UI command named by CompleteCommandNameImpl, shared by the interface members and the
 * tool guide button.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Controls;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.SpecialResultsFoundation.Commands.Calculators;

// ReSharper disable once CheckNamespace
namespace OblaLio.UserInterface
{
    internal partial class SpecialResultsCalculationsBaseTool : MoveableTool, ISelectionPostFilter, ICustomCursor, IHasToolHints, ISupportToolComplete, ISpecialResultsTool
    {
        /// <summary>
        /// Shared by every instance and null until InitializeCursors loads them; the Cursor getter
        /// reads them in body, face and volume modes, so they must be loaded before then.
        /// </summary>
        protected static ColorCursor selectBodyCursor = null;
        protected static ColorCursor selectFaceCursor = null;
        protected static ColorCursor selectPointCursor = null;

        /// <summary>
        /// Primary and secondary domain types; None as the secondary mode means a single-domain
        /// calculation.
        /// </summary>
        protected CalculationDomainType mode;
        protected CalculationDomainType secondaryMode;

        public SpecialResultsCalculationsBaseTool(IInteractionWindow window, CalculationDomainType mode, CalculationDomainType secondaryMode)
            : base(window)
        {
            this.mode = mode;
            this.secondaryMode = secondaryMode;
        }

        /// <summary>
        /// Virtual so that derived tools can supply their own handler type.
        /// </summary>
        protected virtual SpecialResultsCalculationsBaseHandler InitializeHandler(IInteractionWindow window)
        {
            return new SpecialResultsCalculationsBaseHandler(window, this);
        }

        public CalculationDomainType Mode
        {
            get { return mode; }
            set { mode = value; }
        }

        public CalculationDomainType SecondaryMode
        {
            get { return secondaryMode; }
            set { secondaryMode = value; }
        }

        private SpecialResultsCalculationsBaseHandler Handler
        {
            // Null when the interaction handler is of another type; Render reads it in enclosure
            // modes.
            get { return InteractionHandler as SpecialResultsCalculationsBaseHandler; }
        }

        public void ExitTool()
        {
            // Exiting is done by raising the cancel path.
            OnCancel(EventArgs.Empty);
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Prohibited; }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                base.IsEnabled = value;
                // The handler is switched together with the tool, so its own enabling logic runs
                // on each change.
                InteractionHandler.IsEnabled = value;

                if (value)
                {
                    // Push and pop are paired on enable and disable, which keeps the window's
                    // filter stack balanced.
                    Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    Window.PopSelectionPostFilter(this, true);
                }

                // the primary domain needs no selection, so start directly with the secondary selection
                if (CreateCalculatorCommandHelper.IsNoReferenceDomainType(mode) && !CreateCalculatorCommandHelper.IsNoReferenceDomainType(secondaryMode))
                {
                    // Example: a primary mode that needs no reference with a secondary face mode
                    // starts with the alternate selection on, and disabling turns it off. When
                    // both modes, or neither, need no reference, the flag is left unchanged.
                    Window.NextSelectionAlt = value;
                }
            }
        }

        public override bool DisplayedOnSelection(object selectedObject)
        {
            return true;
        }

        public virtual bool IsValid(IEvaluation target, bool preselection)
        {
            // A null target is rejected; the preselection flag is not used, so preselection and
            // selection follow the same rule.
            if (target == null)
            {
                return false;
            }

            return Window.NextSelectionAlt
                ? CreateCalculatorCommandHelper.IsValidReference(target, SecondaryMode)
                : CreateCalculatorCommandHelper.IsValidReference(target, Mode);
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            var primaryColor = Color.DarkOrange;
            var diffColor    = Color.Blue;
            // The projected marker appears only when either mode is an enclosure volume; its
            // colour shows which selection is active.
            if (mode == CalculationDomainType.EnclosureVolume
             || secondaryMode == CalculationDomainType.EnclosureVolume)
            {
                var currentColor = Window.NextSelectionAlt ? diffColor : primaryColor;
                var targetFace = CurrentContext.PreselectionHit.Target as INominalFace;
                var targetEdge = CurrentContext.PreselectionHit.Target as INominalEdge;
                Point3D? projectedPoint = null;
                if (targetFace != null)
                {
                    // drawing the projected preselection point which can be slightly different from the clicked point
                    var hitPoint = CurrentContext.PreselectionHit.ApproximatePoint;
                    projectedPoint = targetFace.ProjectPoint(hitPoint);
                }
                // Checked after the face, so if a target were both, the edge projection would
                // replace the face projection.
                if (targetEdge != null)
                {
                    // drawing the projected preselection point which can be slightly different from the clicked point
                    var hitPoint = CurrentContext.PreselectionHit.ApproximatePoint;
                    projectedPoint = targetEdge.ProjectPoint(hitPoint);
                }
                if (projectedPoint.HasValue)
                {
                    // The radius scales with pixelSize so the sphere stays about 4 pixels on
                    // screen at any zoom, for example 2 model units at a pixelSize of 0.5; alpha
                    // 150 of 255 makes it translucent.
                    render.DrawSphere(projectedPoint.Value, 4 * pixelSize, Color.FromArgb(150, currentColor), DepthBuffer.None);
                }
            }
            if (mode == CalculationDomainType.EnclosureVolume)
            {
                // The stored clicked point stays visible after the click, separate from the moving
                // preselection marker.
                if (Handler.ClickedPoint.HasValue)
                {
                    render.DrawSphere(Handler.ClickedPoint.Value, 4 * pixelSize, Color.FromArgb(150, primaryColor), DepthBuffer.None);
                }
            }
            if (secondaryMode == CalculationDomainType.EnclosureVolume)
            {
                if (Handler.SecondaryClickedPoint.HasValue)
                {
                    render.DrawSphere(Handler.SecondaryClickedPoint.Value, 4 * pixelSize, Color.FromArgb(150, diffColor), DepthBuffer.None);
                }
            }
            // Curve modes show the stored start point instead of a clicked point.
            if (mode == CalculationDomainType.EnclosureCurve)
            {
                if (Handler.CurveStartPoint.HasValue)
                {
                    render.DrawSphere(Handler.CurveStartPoint.Value, 4 * pixelSize, Color.FromArgb(150, primaryColor), DepthBuffer.None);
                }
            }
            if (secondaryMode == CalculationDomainType.EnclosureCurve)
            {
                if (Handler.SecondaryCurveStartPoint.HasValue)
                {
                    render.DrawSphere(Handler.SecondaryCurveStartPoint.Value, 4 * pixelSize, Color.FromArgb(150, diffColor), DepthBuffer.None);
                }
            }
            // The markers and snap manager are drawn before the base render.
            render.DrawSnapManager();
            return base.Render(render, pixelSize, highLight);
        }

        protected override void SetupHandles()
        {

        }

        public override bool ShowObjectMiniToolbarOnSelection(IEvaluation eval)
        {
            return true;
        }

        private void InitializeCursors()
        {
            // Each cursor is loaded from an embedded resource of the executing assembly at most
            // once, because a static field that is already set is skipped.
            System.Reflection.Assembly assemblyToUse = Assembly.GetExecutingAssembly();
            if (selectBodyCursor == null)
                selectBodyCursor = new ColorCursor(assemblyToUse, "OblaLio.Resources.SelectBody.cur");
            if (selectFaceCursor == null)
                selectFaceCursor = new ColorCursor(assemblyToUse, "OblaLio.Resources.SelectFace.cur");
            if (selectPointCursor == null)
                selectPointCursor = new ColorCursor(assemblyToUse, "OblaLio.Resources.SelectPoint.cur");
        }

        public Cursor Cursor
        {
            get
            {
                // Only the primary mode is checked; curve and all other modes get the default
                // cursor.
                if (mode == CalculationDomainType.EnclosureBody)
                {
                    return selectBodyCursor.Cursor;
                }
                if (mode == CalculationDomainType.ProbeFace || mode == CalculationDomainType.ProbeFacesCentroid)
                {
                    return selectFaceCursor.Cursor;
                }
                if (mode == CalculationDomainType.EnclosureVolume)
                {
                    return selectPointCursor.Cursor;
                }
                return Cursors.Default;
            }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The difference-domain button is added only when the secondary mode needs a
            // reference; the complete button is always added.
            if (SecondaryMode != CalculationDomainType.None &&
                CreateCalculatorCommandHelper.IsNoReferenceDomainType(SecondaryMode) == false)
            {
                dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand("ToolGuideSelectDiffDomain"));
            }
            dialog.AddButton(UICommands.UICommandManager.Instance.GetUICommand(CompleteCommandNameImpl));
        }

        public virtual string Hint
        {
            get { return string.Empty; }
        }

        #region ISupportDefaultComplete implementation
        internal bool CanCompleteImpl
        {
            // Defers to the UI command manager's enabled state for the completion command, so the
            // tool and its guide button agree.
            get { return UICommands.UICommandManager.Instance.IsUICommandEnabled(CompleteCommandNameImpl, true); }
        }

        internal void DoComplete()
        {
            // Runs the same UI command that the guide button triggers.
            UICommands.UICommandManager.Instance.ExecuteUICommand(CompleteCommandNameImpl, false);
        }

        bool ISupportToolComplete.CanComplete
        {
            get { return CanCompleteImpl; }
        }

        void ISupportToolComplete.Complete()
        {
            DoComplete();
        }

        /// <summary>
        /// The UI command that completes the tool; each calculation tool names its own (the create
        /// calculation tool's by default).
        /// </summary>
        internal virtual string CompleteCommandNameImpl
        {
            get { return "ToolGuideCreateCalcComplete"; }
        }

        string ISupportToolComplete.CompleteCommandName
        {
            get { return CompleteCommandNameImpl; }
        }

        #endregion
        public bool AddUndoToolStep
        {
            get
            {
                return false;
            }
        }

        public bool DisableCutPlaneDatumDrag
        {
            get
            {
                // Example: with the alternate selection on, a ProbePlane secondary mode disables
                // dragging; a ProbePlane primary mode disables it in either selection.
                if (Window.NextSelectionAlt && secondaryMode == CalculationDomainType.ProbePlane)
                    return true;

                if (mode == CalculationDomainType.ProbePlane)
                    return true;

                return false;
            }
        }

        public bool IsTemplateMode
        {
            get
            {
                return false;
            }
        }

        private bool CanStartSelection(bool isSticky)
        {
            // A sticky start is always allowed; otherwise selection starts only when no handle is
            // selected, and SetupHandles here creates none.
            if (isSticky)
            {
                return true;
            }
            if (base.SelectedHandle != null)
            {
                return false;
            }
            return true;
        }
    }
}
