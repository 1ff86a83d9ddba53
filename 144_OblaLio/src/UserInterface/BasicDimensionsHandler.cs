/*
 * Runs a step-by-step wizard that places basic dimensions on one feature. The user first picks an
 * annotation plane; the handler then walks through pattern, composite-face, axis-distance,
 * datum-target-set, linear and angular steps, and skips any step that the feature or the current
 * plane cannot support. Mouse moves rebuild a CreateBasicDimensionCommand for the current step and
 * apply it to the session as a preview. A left-button release completes that command and advances
 * Step through NextStep, Tab skips a step, and Escape aborts the tool. The CanShowXXX properties
 * are computed lazily from the feature and cached until reset. The OnPlanarEvaluation properties
 * combine them with the orientation of the chosen plane against the datum reference frame, and
 * Render prehighlights the face or datum target being dimensioned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{

    /// <summary>
    /// Handle user inputs and highlight decorations
    /// </summary>
    internal class BasicDimensionsHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, ICustomRender

    {
        /// <summary>
        /// Owning tool; this handler calls it only to uncheck all of its commands when Tab skips a
        /// step.
        /// </summary>
        private readonly BasicDimensionsTool basicDimensionsTool;

        /// <summary>
        /// Reads everything it needs from the feature up front: whether it is composite, whether it
        /// is a datum target set, and its best datum reference frame, which every plane-orientation
        /// check later compares against. The first step is chosen before the constructor returns,
        /// so the handler is ready for mouse input as soon as it exists.
        /// </summary>
        public BasicDimensionsHandler(IInteractionWindow window, IFeature feature, BasicDimensionsTool basicDimensionsTool)
            : base(window)
        {
            this.basicDimensionsTool = basicDimensionsTool;
            this.Feature = feature;
            // Cached once for the handler's life; several checks, including the NextStep chain and
            // the CanShowXXX properties, call Feature.IsCompositeFeature() again instead of
            // reading this property.
            this.IsCompositeFeature = feature.IsCompositeFeature();
            // The as cast leaves this null for any feature that is not an IDatumTargetSetFeature;
            // a non-null value switches SetFirstStep, Render, NextStep and the linear and angular
            // checks to iterating datum targets instead of nominal faces.
            this.DatumTargetSetFeature = feature as IDatumTargetSetFeature;
            // Null when the best frame is not an IDatumReferenceFrameEval; the OnPlanarEvaluation
            // checks and the automatic datum search read DirX, DirY and DirZ from this field, and
            // it is passed to every preview command.
            this.drf = feature.BestDatumReferenceFrame as IDatumReferenceFrameEval;
            // When this context is null, NextStep may replace the plane by searching the root
            // part's datums for a step that does not fit; when it is set, such steps are skipped
            // instead, and the composite radius check also accepts planes perpendicular to the
            // cylinder.
            this.SheetContext = window.GetActiveContext<Drawing.IDrawingSheetContext>();
            // Must come last, because it reads Feature, IsCompositeFeature and
            // DatumTargetSetFeature, which are assigned just above.
            SetFirstStep();
        }

        /// <summary>
        /// Gets a value indicating whether updated selection should be processed prior to executing this handler.
        /// </summary>
        public bool UpdateSelectionFirst => true;

        /// <summary>
        /// Gets or set the datum reference frame currently available for a new basic dimension
        /// </summary>
        IDatumReferenceFrameEval drf;
        
        /// <summary>
        /// Gets or set the plane currently available for a new basic dimension
        /// </summary>
        IPlanarEvaluation parent;

        /// <summary>
        /// Gets or set the step of the basic dimension's creation
        /// </summary>
        BasicDimensionsToolStep step;

        /// <summary>
        /// Gets or set the feature for which basic dimension(s) will be created
        /// </summary>
        internal IFeature Feature { get; private set; }

        /// <summary>
        /// Gets or set a context [2D or 3D] for an automatic search of placement for new basic dimension
        /// </summary>
        internal Drawing.IDrawingSheetContext SheetContext { get; private set; }

        /// <summary>
        /// Gets or sets a value telling whether the feature is a composite feature
        /// </summary>
        internal bool IsCompositeFeature { get; private set; }

        /// <summary>
        /// Gets or set the datum target feature if any
        /// </summary>
        internal IDatumTargetSetFeature DatumTargetSetFeature { get; private set; }

        /// <summary>
        /// Gets or set the command to make the basic dimensions
        /// </summary>
        Commands.CreateBasicDimensionCommand createBasicDimensionCommand;

        /// <summary>
        /// Gets or set the current preselection if any
        /// </summary>
        IEvaluation preselection;

        /// <summary>
        /// Gets or set the current context preselection if any
        /// </summary>
        internal IEvaluation CurrentContextPreselection { get; set; }

        /// <summary>
        /// Gets or set the nominal face of the pattern to create the dimension(s) on
        /// </summary>
        INominalFace patternMember;

        /// <summary>
        /// Gets or set the nominal face of the composite feature to create the dimension(s) on
        /// </summary>
        INominalFace compositeFeatureFace;

        /// <summary>
        /// Gets or set the datum target of the datum target set to create the dimensions on
        /// </summary>
        IDatumTarget datumTarget;

        /// <summary>
        /// Gets or set the axis for angular dimension of datum target set
        /// </summary>
        AxisId? angularAxis;

        /// <summary>
        /// Store the last cursor ray for remaining when pressing Tab
        /// </summary>
        ICursorRay lastCursorRay;

        #region Caching CanShowXXX

        /// <summary>
        /// Gets or sets whether a linear pattern step in X may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsLinearPatternStepX;

        /// <summary>
        /// Gets or sets whether a linear pattern step in Y may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsLinearPatternStepY;

        /// <summary>
        /// Gets or sets whether a circular pattern step in angle may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsCircularPatternStepAngle;

        /// <summary>
        /// Gets or sets whether a composite feature radius may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsCompositeFeatureRadius;

        /// <summary>
        /// Gets or sets whether a composite feature may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsCompositeFeatureWidth;

        /// <summary>
        /// Gets or sets whether a distance to X-axis may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsDistanceToAxisX;

        /// <summary>
        /// Gets or sets whether a distance to Y-axis may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsDistanceToAxisY;

        /// <summary>
        /// Gets or sets whether a distance to Z-axis may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsDistanceToAxisZ;

        /// <summary>
        /// Gets or sets whether datum target set angular step may be dimensioned for the current step
        /// </summary>
        bool? canShowBasicDimensionsDatumTargetsSetStepAngle;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in X-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        bool? canShowBasicDimensionX;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in Y-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        bool? canShowBasicDimensionY;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in Z-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        bool? canShowBasicDimensionZ;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in u-direction may be shown for the current step
        /// </summary>
        bool? canShowBasicDimensionU;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in v-direction may be shown for the current step
        /// </summary>
        bool? canShowBasicDimensionV;

        /// <summary>
        /// Gets or sets whether a linear basic dimension in w-direction may be shown for the current step
        /// </summary>
        bool? canShowBasicDimensionW;

        /// <summary>
        /// Reset the caching of CanShowXXX
        /// </summary>
        private void CallResetCachingCanShowXXX() {
            // A null cache means not yet computed, so the next read of the matching CanShowXXX
            // property recomputes it from the current feature, composite face and datum target.
            // Callers run this whenever the step, the composite face or the datum target changes,
            // because every cached result depends on them.
            this.canShowBasicDimensionsLinearPatternStepX = null;
            this.canShowBasicDimensionsLinearPatternStepY = null;
            this.canShowBasicDimensionsCircularPatternStepAngle = null;
            this.canShowBasicDimensionsCompositeFeatureRadius = null;
            this.canShowBasicDimensionsCompositeFeatureWidth = null;
            this.canShowBasicDimensionsDistanceToAxisX = null;
            this.canShowBasicDimensionsDistanceToAxisY = null;
            this.canShowBasicDimensionsDistanceToAxisZ = null;
            this.canShowBasicDimensionsDatumTargetsSetStepAngle = null;
            this.canShowBasicDimensionX = null;
            this.canShowBasicDimensionY = null;
            this.canShowBasicDimensionZ = null;
            this.canShowBasicDimensionU = null;
            this.canShowBasicDimensionV = null;
            this.canShowBasicDimensionW = null;
        }

        #endregion Caching CanShowXXX

        /// <summary>
        /// Define basic dimensions tool first step depending on selected feature
        /// </summary>
        internal void SetFirstStep() {
            // Picks the first nominal face for which the feature can show basic dimensions, so the
            // face-based checks have a subject from the start; if no face qualifies,
            // compositeFeatureFace keeps whatever value it had before.
            if (this.IsCompositeFeature) {
                foreach (var face in this.Feature.NominalFaces) {
                    if (this.Feature.CanShowBasicDimensions(face)) {
                        this.compositeFeatureFace = face;
                        break;
                    }
                }
            }
            // Reading the angle property also fills its cache. A target is preselected only when
            // the set has no axis target sets; with axis target sets, NextStep leads to
            // SelectDatumTargetsSetMember so the user chooses the target by clicking it.
            if (this.DatumTargetSetFeature != null && !this.CanShowBasicDimensionsDatumTargetsSetStepAngle) {
                foreach (var target in this.DatumTargetSetFeature.DatumTargets) {
                    // The null first argument asks the feature about the datum target rather than
                    // about a face, the same convention the linear and angular checks use.
                    if (this.Feature.CanShowBasicDimensions(null, target)) {
                        this.datumTarget = target;
                        break;
                    }
                }
            }
            // The field is written directly instead of through Step, because the setter would
            // clear parent for PlaceAnnotationPlane and abort the pending command, which would
            // discard the very plane the next line checks.
            this.step = BasicDimensionsToolStep.PlaceAnnotationPlane;
            // A plane that is still alive from earlier use lets the wizard skip plane selection.
            // The caches are cleared first because the face or target chosen above changes their
            // results; NextStep then picks the first step that fits that plane.
            if (NominalHelper.IsAlive(this.parent)) {
                CallResetCachingCanShowXXX();
                this.step = this.NextStep;
            }
        }

        #region IMouseHandler

        /// <summary>
        /// Mouse button pressed event.
        /// </summary>
        /// <param name="eventArgs">Information about the pressed mouse button.</param>
        /// <param name="cursorRay">Mouse cursor ray.</param>
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
        }

        /// <summary>
        /// Called when the mouse is moved or released
        /// </summary>
        /// <param name="eventArgs">Information about the mouse button.</param>
        /// <param name="cursorRay">Mouse cursor ray.</param>
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The loop body runs once; each path leaves it with return.
            while (true)
            {
                // Stored before any early exit, so that Tab can replay a preview at this cursor
                // position through ProcessKeyDown even after a move that built no command.
                this.lastCursorRay = cursorRay;

                // Exit from the handler in case the current command has been aborted
                if (this.createBasicDimensionCommand != null && this.createBasicDimensionCommand.IsAborted) {
                    // A preview command aborted elsewhere ends the whole tool, not just the
                    // current step.
                    this.AbortTool();
                    return;
                }

                //Exit if the feature is not valid
                if (!this.Feature.IsAlive()) {
                    // A feature that is no longer alive also ends the tool, since every check
                    // below reads from it.
                    this.AbortTool();
                    return;
                }

                // Only a live context preselection is passed on; otherwise preselection is
                // cleared, so a stale object from an earlier move never reaches the command or the
                // pick handling in OnMouseUp.
                this.preselection = CurrentContextPreselection.IsAlive()
                  ? CurrentContextPreselection
                  : null;

                // Pattern member and composite face steps build no preview; their pick is taken
                // from preselection in OnMouseUp.
                if (this.step == BasicDimensionsToolStep.SelectPatternMember || this.step == BasicDimensionsToolStep.SelectCompositeFeatureFace) {
                    return;
                }

                // With neither a preselection nor a live plane there is nothing to anchor a
                // preview to, so no command is built and any earlier command reference stays as it
                // was.
                if (this.preselection == null && !this.parent.IsAlive()) {
                    return;
                }

                // U, V and W steps carry two axes: the step's own axis, and a second selection
                // axis taken from the feature or from the DRF arrow the user clicked.
                var placeBasicDimensionOnOtherOccurrence = this.step == BasicDimensionsToolStep.PlaceU
                  || this.step == BasicDimensionsToolStep.PlaceV || this.step == BasicDimensionsToolStep.PlaceW;
                // Default axis; it is what the command receives when the step matches none of the
                // branches below or when a TryGet call fails.
                AxisId preslectionBasicDimensionAxisId = AxisId.X;
                AxisId? preselectionBasicDimensionSelectionAxisId = null;
                // For each angular step, the axis returned by the feature's TryGet call, or the
                // clicked arrow stored in angularAxis when set, is swapped between the two axes
                // other than the step's own. Example: in PlaceU the own axis is X; a clicked Y
                // arrow is stored as Y and becomes Z, a clicked Z becomes Y. If the TryGet call
                // fails, the own axis stays at the default X and the selection axis stays null,
                // for V and W as well.
                if (placeBasicDimensionOnOtherOccurrence) {
                    double basicDimension;
                    AxisId axisId;
                    if (this.step == BasicDimensionsToolStep.PlaceU && this.Feature.TryGetU(out basicDimension, out axisId, this.compositeFeatureFace, this.datumTarget)) {
                        preslectionBasicDimensionAxisId = AxisId.X;
                        // A clicked arrow overrides the axis the feature reported.
                        if (this.angularAxis != null) {
                            axisId = (AxisId)this.angularAxis;
                        }
                        // For U the swap is between Y and Z; a reported X passes through
                        // unchanged.
                        if (axisId == AxisId.Y) {
                            axisId = AxisId.Z;
                        } else if (axisId == AxisId.Z) {
                            axisId = AxisId.Y;
                        }
                        preselectionBasicDimensionSelectionAxisId = axisId;
                    } else if (this.step == BasicDimensionsToolStep.PlaceV && this.Feature.TryGetV(out basicDimension, out axisId, this.compositeFeatureFace, this.datumTarget)) {
                        preslectionBasicDimensionAxisId = AxisId.Y;
                        if (this.angularAxis != null) {
                            axisId = (AxisId)this.angularAxis;
                        }
                        // For V the swap is between X and Z; a reported Y passes through
                        // unchanged.
                        if (axisId == AxisId.X) {
                            axisId = AxisId.Z;
                        } else if (axisId == AxisId.Z) {
                            axisId = AxisId.X;
                        }
                        preselectionBasicDimensionSelectionAxisId = axisId;
                    } else if (this.step == BasicDimensionsToolStep.PlaceW && this.Feature.TryGetW(out basicDimension, out axisId, this.compositeFeatureFace, this.datumTarget)) {
                        preslectionBasicDimensionAxisId = AxisId.Z;
                        if (this.angularAxis != null) {
                            axisId = (AxisId)this.angularAxis;
                        }
                        // For W the swap is between X and Y; a reported Z passes through
                        // unchanged.
                        if (axisId == AxisId.X) {
                            axisId = AxisId.Y;
                        } else if (axisId == AxisId.Y) {
                            axisId = AxisId.X;
                        }
                        preselectionBasicDimensionSelectionAxisId = axisId;
                    }
                }
                else if (this.step == BasicDimensionsToolStep.PlaceDistanceToAxisX) {
                    preslectionBasicDimensionAxisId = AxisId.X;
                }
                else if (this.step == BasicDimensionsToolStep.PlaceDistanceToAxisY) {
                    preslectionBasicDimensionAxisId = AxisId.Y;
                }
                else if (this.step == BasicDimensionsToolStep.PlaceDistanceToAxisZ) {
                    preslectionBasicDimensionAxisId = AxisId.Z;
                }
                else if (this.step == BasicDimensionsToolStep.PlaceY) {
                    preslectionBasicDimensionAxisId = AxisId.Y;
                }
                else if (this.step == BasicDimensionsToolStep.PlaceZ) {
                    preslectionBasicDimensionAxisId = AxisId.Z;
                }
                else {
                    // Remaining steps, including PlaceX, the pattern steps, the composite steps
                    // and the datum target set angle, use the X axis.
                    preslectionBasicDimensionAxisId = AxisId.X;
                }

                // A fresh command is built on every qualifying move from the whole current state.
                // The CanShowXXX values read here come from the caches, so each is computed at
                // most once per step until a reset. The reference is kept so that OnMouseUp can
                // read its Result and plane, and Tab, the Step setter and AbortTool can abort it.
                this.createBasicDimensionCommand = new Commands.CreateBasicDimensionCommand(this.Window,
                 this.Feature, this.step, this.drf, this.CanShowBasicDimensionsCompositeFeatureRadius,
                  this.CanShowBasicDimensionsCompositeFeatureWidth, 
                  this.CanShowBasicDimensionsLinearPatternStepX, this.CanShowBasicDimensionsLinearPatternStepY, 
                  this.CanShowBasicDimensionsCircularPatternStepAngle, this.CanShowBasicDimensionsDistanceToAxisX,
                  this.CanShowBasicDimensionsDistanceToAxisY, this.CanShowBasicDimensionsDistanceToAxisZ,
                  this.CanShowBasicDimensionsDatumTargetsSetStepAngle, this.CanShowBasicDimensionX, this.CanShowBasicDimensionY, 
                  this.CanShowBasicDimensionZ, this.CanShowBasicDimensionU, this.CanShowBasicDimensionV, this.CanShowBasicDimensionW,
                  preslectionBasicDimensionAxisId, placeBasicDimensionOnOtherOccurrence, 
                  preselectionBasicDimensionSelectionAxisId, this.patternMember, this.compositeFeatureFace, this.datumTarget,
                  this.preselection, cursorRay, this.parent, null);
                // Selection validation is suspended for the scope of the using block while the
                // preview command is applied to the session.
                using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true)) {
                    this.Window.Session.ApplyCommand(this.createBasicDimensionCommand);
                }
                return;
            }
        }

        /// <summary>
        /// Mouse button released event
        /// </summary>
        /// <param name="eventArgs">Information about the released mouse button.</param>
        /// <param name="cursorRay">Ray representing the position of the mouse cursor in the graphics view.</param>
        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The loop body runs once; break leaves it just as return does and ends the method.
            while(true)
            {
                // Only a left-button release acts; other buttons leave the state unchanged.
                if (eventArgs.Button != MouseButtons.Left)
                    return;

                // Pattern member step: the preselected face is accepted only if it is one of the
                // faces of some pattern member. The session command is then completed and the
                // wizard advances; any other release is ignored and the step stays.
                if (this.step == BasicDimensionsToolStep.SelectPatternMember)
                {
                    if (this.preselection.IsAlive())
                    {
                        if (this.preselection is INominalFace dp && this.Feature.TryGetPattern(out IPattern p))
                        {
                            foreach (var m in p.Members)
                            {
                                if (m.Faces.Contains(dp))
                                {
                                    this.patternMember = dp;
                                    Window.Session.CompleteCommand();
                                    this.Step = this.NextStep;
                                    return;
                                }
                            }
                        }
                    }
                    return;
                }
                else if (this.step == BasicDimensionsToolStep.SelectCompositeFeatureFace)
                {
                    // Composite face step: any nominal face of the feature is accepted here, while
                    // IsValid also requires CanShowBasicDimensions for that face.
                    if (this.preselection.IsAlive())
                    {
                        if (this.preselection is INominalFace f && this.Feature.NominalFaces.Contains(f))
                        {
                            this.compositeFeatureFace = f;
                            Window.Session.CompleteCommand();
                            this.Step = this.NextStep;
                            break;
                        }
                    }
                    return;
                }
                else if (this.step == BasicDimensionsToolStep.SelectDatumTargetsSetMember)
                {
                    // Datum target set step: the preselected target must appear in one of the axis
                    // target sets returned by the feature; the search stops at the first set
                    // containing it.
                    if (this.preselection.IsAlive())
                    {
                        if (this.preselection is IDatumTarget dt && this.Feature is IDatumTargetSetFeature datumTargetSetFeature
                         && datumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] targetSets))
                        {
                            for (int j = 0; j < targetSets.Length; j++)
                            {
                                if (targetSets[j].Contains(dt))
                                {
                                    this.datumTarget = dt;
                                    Window.Session.CompleteCommand();
                                    this.Step = this.NextStep;
                                    return;
                                }
                            }
                        }
                    }
                    return;
                }
                else if (this.step == BasicDimensionsToolStep.PlaceU
                 || this.step == BasicDimensionsToolStep.PlaceV || this.step == BasicDimensionsToolStep.PlaceW)
                {
                    //Angular dimensions
                    if (this.preselection.IsAlive())
                    {
                        // Angular steps: clicking an arrow of one of the two DRF axes other than
                        // the step's own only stores it in angularAxis and keeps the step, so the
                        // next mouse move builds a preview around that axis. Clicking any other
                        // object falls through to the completion check below.
                        if (this.preselection is IDatumReferenceFrameAxisArrowHandle arrowHandle) {
                            AxisId axisId = arrowHandle.AxisId;

                            if (this.step == BasicDimensionsToolStep.PlaceU) {
                                if (axisId == AxisId.Y || axisId == AxisId.Z) {
                                    this.angularAxis = axisId;
                                    break;
                                }
                            } else if (this.step == BasicDimensionsToolStep.PlaceV) {
                                if (axisId == AxisId.X || axisId == AxisId.Z) {
                                    this.angularAxis = axisId;
                                    break;
                                }
                            } else if (this.step == BasicDimensionsToolStep.PlaceW) {
                                if (axisId == AxisId.X || axisId == AxisId.Y) {
                                    this.angularAxis = axisId;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Advance only when a preview command exists and reported a successful Result; a
                // release over nothing placeable is ignored.
                if (createBasicDimensionCommand == null || !createBasicDimensionCommand.Result)
                    return;
                // The plane resolved by the plane-step command becomes parent for every later
                // step; it is stored before advancing because the plane checks inside NextStep
                // read it.
                if (this.step == BasicDimensionsToolStep.PlaceAnnotationPlane)
                    this.parent = createBasicDimensionCommand.PlanarEvaluationParent;
                // Commits the previewed dimension before the step changes.
                Window.Session.CompleteCommand();
                // Assigned through the property so that the caches and the angular axis are reset
                // for the new step.
                this.Step = this.NextStep;
                break;
            }
        }

        #endregion IMouseHandler

        #region IKeyboardHandler

        /// <summary>
        /// Key pressed handler.
        /// </summary>
        public bool ProcessKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // The loop body runs once and returns true for every key, whether or not it acted on
            // it.
            while (true)
            {
                if (e.KeyCode == Keys.Escape)
                {
                    // Escape cancels the whole tool, aborting any pending preview command.
                    this.AbortTool();
                }
                else if (e.KeyCode == Keys.Tab)
                {
                    // Tab skips the current step: the pending preview is aborted and forgotten
                    // first, so nothing from the skipped step is committed or carried into the
                    // next one.
                    if (this.Window != null && this.createBasicDimensionCommand != null)
                    {
                        this.Window.Session.AbortCommand();
                        this.createBasicDimensionCommand = null;
                    }
                    // NextStep is evaluated from the current step, so the skipped step is not
                    // offered again in this pass; reaching Complete makes the setter abort the
                    // tool.
                    this.Step = this.NextStep;
                    this.basicDimensionsTool.UncheckAllCommands();
                    // Replays the last cursor ray as a synthetic left-button move, so the preview
                    // of the new step appears without the mouse moving; nothing is replayed before
                    // the first move or once the wizard is complete.
                    if (this.lastCursorRay != null && this.Step != BasicDimensionsToolStep.Complete) {
                        this.OnMouseMove(new MouseHandlerEventArgs(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)), this.lastCursorRay);
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// KeyPress handler. Unused method.
        /// </summary>
        public bool ProcessKeyPress(System.Windows.Forms.KeyPressEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// Key up handler. Unused method
        /// </summary>
        public bool ProcessKeyUp(System.Windows.Forms.KeyEventArgs e)
        {
            return true;
        }

        #endregion IKeyboardHandler

        #region ICustomRender

        /// <summary>
        /// Returns true if this entity has custom render
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // The loop body runs once. The subject is chosen by feature kind: the chosen member
            // face for a pattern, the chosen face for a composite feature, the chosen target for a
            // datum target set, and otherwise the feature's first nominal face.
            while (true)
            {
                bool ok = false;

                // Get the first nominal face of a IFeature
                INominalFace nominalFace = null;
                // This local shadows the datumTarget field and is only set for datum target set
                // features.
                IDatumTarget datumTarget = null;
                if (this.Feature.IsAlive())
                {
                    // The pattern test comes first, so a pattern feature highlights only its
                    // chosen member face even if it is also composite.
                    if (this.Feature.TryGetPattern(out IPattern pattern)) {
                        nominalFace = this.patternMember;
                    } else if (this.IsCompositeFeature) {
                        nominalFace = this.compositeFeatureFace;
                    } else if (this.DatumTargetSetFeature != null) {
                        datumTarget = this.datumTarget;
                    } else {
                        // A plain feature has no per-face choice, so its first nominal face stands
                        // for the whole feature.
                        nominalFace = this.Feature.NominalFaces.First();
                    }
                }
                // A face takes priority over a target; the return value is true only when one of
                // them was drawn with the prehighlight style.
                if (nominalFace.IsAlive())
                {
                    render.DrawObject(nominalFace, SelectionStyle.Prehighlight);
                    ok = true;
                }
                else if (datumTarget.IsAlive())
                {
                    render.DrawObject(datumTarget, SelectionStyle.Prehighlight);
                    ok = true;
                }
                return ok;
            }
        }

        #endregion ICustomRender

        /// <summary>
        /// Gets a value indicating whether the given nominal is a valid selection for the current step.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool preselection)
        {
            // An object that is not alive is rejected at once. Each step accepts only the kinds of
            // objects that its OnMouseUp branch can handle.
            if (!target.IsAlive())
                return false;

            // Plane step: any nominal face, or any datum that is not an IOccurrence, can define
            // the annotation plane.
            if (this.step == BasicDimensionsToolStep.PlaceAnnotationPlane) {
                return (target is IDatum && !(target is IOccurrence)) || target is INominalFace;
            }
            else if (this.step == BasicDimensionsToolStep.SelectPatternMember) {
                // Accepts a face that belongs to any member of the feature's pattern; the scan
                // stops at the first member containing it.
                if (target is INominalFace f && this.Feature.TryGetPattern(out IPattern p))
                {
                    foreach (var m in p.Members)
                    {
                        if (m.Faces.Contains(f))
                            return true;
                    }
                }
            }
            else if (this.step == BasicDimensionsToolStep.SelectCompositeFeatureFace) {
                // Only faces of this feature that can show basic dimensions are valid composite
                // faces.
                if (target is INominalFace f && this.Feature.NominalFaces.Contains(f) && this.Feature.CanShowBasicDimensions(f))
                    return true;
            }
            else if (this.step == BasicDimensionsToolStep.SelectDatumTargetsSetMember) {
                // Accepts a target contained in any of the feature's axis target sets.
                if (target is IDatumTarget dt && this.Feature is IDatumTargetSetFeature datumTargetSetFeature
                  && datumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] targetSets))
                {
                    for (int j = 0; j < targetSets.Length; j++)
                    {
                        if (targetSets[j].Contains(dt))
                            return true;
                    }
                }
            }
            else if (this.step == BasicDimensionsToolStep.PlaceU || this.step == BasicDimensionsToolStep.PlaceV || this.step == BasicDimensionsToolStep.PlaceW) {
                // Only DRF axis arrows qualify, and only for the two axes other than the step's
                // own: Y or Z in PlaceU, X or Z in PlaceV, X or Y in PlaceW.
                if (target is IDatumReferenceFrameAxisArrowHandle arrowHandle) {
                    AxisId axisId = arrowHandle.AxisId;
                    if (this.step == BasicDimensionsToolStep.PlaceU) {
                        if (axisId == AxisId.Y || axisId == AxisId.Z)
                            return true;
                    }
                    if (this.step == BasicDimensionsToolStep.PlaceV) {
                        if (axisId == AxisId.X || axisId == AxisId.Z)
                            return true;
                    }
                    if (this.step == BasicDimensionsToolStep.PlaceW) {
                        if (axisId == AxisId.X || axisId == AxisId.Y)
                            return true;
                    }
                }
            }
            // Every other step, including PlaceX to PlaceZ, the pattern, composite and distance
            // steps and Complete, accepts nothing through this filter.
            return false;
        }

        /// <summary>
        /// Gets or set the step of the basic dimension's creation
        /// </summary>
        internal BasicDimensionsToolStep Step {
            get {
                return this.step;
            }
            set {
                // Assigning the current step is a no-op: no idle event, no cache reset and no
                // command abort.
                if (this.step == value)
                    return;
                this.step = value;
                // Application.RaiseIdle fires the Idle event now, so idle-time listeners see the
                // new step without waiting for the message queue to empty.
                System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

                // reset caching of CanShowXXX
                CallResetCachingCanShowXXX();
                // Every step change clears the cached checks and any arrow the user clicked, since
                // both are valid only for the step they were computed in.
                this.angularAxis = null;

                // Entering a selection step forgets the earlier choice for that step, clears the
                // preselection and aborts the pending preview, so the user picks afresh. Entering
                // PlaceAnnotationPlane drops the plane, so the OnPlanarEvaluation checks have no
                // plane until a new one is chosen.
                if (this.step == BasicDimensionsToolStep.PlaceAnnotationPlane || this.step == BasicDimensionsToolStep.SelectPatternMember
                 || this.step == BasicDimensionsToolStep.SelectCompositeFeatureFace || this.step == BasicDimensionsToolStep.SelectDatumTargetsSetMember) {
                    if (this.step == BasicDimensionsToolStep.PlaceAnnotationPlane)
                        this.parent = null;
                    else if (this.step == BasicDimensionsToolStep.SelectPatternMember)
                        this.patternMember = null;
                    else if (this.step == BasicDimensionsToolStep.SelectCompositeFeatureFace)
                        this.compositeFeatureFace = null;
                    else if (this.step == BasicDimensionsToolStep.SelectDatumTargetsSetMember)
                        this.datumTarget = null;
                    this.preselection = null;
                    if (this.Window != null && this.createBasicDimensionCommand != null)
                    {
                        this.Window.Session.AbortCommand();
                        this.createBasicDimensionCommand = null;
                    }
                }
                else if (this.step == BasicDimensionsToolStep.Complete)
                {
                    // Reaching Complete ends the tool.
                    this.AbortTool();
                }
            }
        }

        /// <summary>
        /// Returns the step after the current one by falling through an ordered chain with goto
        /// case: plane, pattern member, composite face, composite radius, composite width, pattern
        /// steps in X, Y and angle, distances to axes X, Y and Z, datum target set member and
        /// angle, linear X, Y and Z, angular U, V and W. Each case returns the first later step
        /// whose check passes. Reading it is not free of side effects: it may set parent to a found
        /// datum and, after the last step, move compositeFeatureFace or datumTarget on to the next
        /// candidate.
        /// </summary>
        BasicDimensionsToolStep NextStep {
            get {
                while (true) {
                    switch (this.step) {
                        case BasicDimensionsToolStep.PlaceAnnotationPlane:
                            // A pattern feature whose member is not chosen yet must pick one
                            // before any pattern step can be checked.
                            if (this.Feature is IPatternFeature && this.patternMember is null) {
                                return BasicDimensionsToolStep.SelectPatternMember;
                            }
                            // Likewise, a composite feature without a chosen face picks one next.
                            if (this.IsCompositeFeature && this.compositeFeatureFace == null) {
                                return BasicDimensionsToolStep.SelectCompositeFeatureFace;
                            }
                            // Otherwise fall into the composite checks; features that fail them
                            // keep falling down the chain.
                            goto case BasicDimensionsToolStep.SelectCompositeFeatureFace;
                        case BasicDimensionsToolStep.SelectCompositeFeatureFace:
                            // Radius needs a cylindrical face in the feature, a chosen face that
                            // is a cylinder and a current plane that fits it.
                            if (this.Feature.IsCompositeFeature() && this.CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation) {
                                return BasicDimensionsToolStep.PlaceCompositeFeatureRadius;
                            }
                            goto case BasicDimensionsToolStep.PlaceCompositeFeatureRadius;
                        case BasicDimensionsToolStep.PlaceCompositeFeatureRadius:
                            if (this.Feature.IsCompositeFeature() && this.CanShowPlaceCompositeFeatureBasicDimensionOfWidthOnPlanarEvaluation) {
                                return BasicDimensionsToolStep.PlaceCompositeFeatureWidth;
                            }
                            // After the composite steps come the pattern steps, which non-pattern
                            // features skip.
                            goto case BasicDimensionsToolStep.SelectPatternMember;
                        case BasicDimensionsToolStep.SelectPatternMember:
                            // Pattern steps are offered in X, Y, angle order, and only when the
                            // current plane suits the pattern as a whole.
                            if (this.Feature is IPatternFeature && this.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation) {
                                if (this.CanShowBasicDimensionsLinearPatternStepX) {
                                    return BasicDimensionsToolStep.PlaceLinearPatternStepX;
                                }
                                if (this.CanShowBasicDimensionsLinearPatternStepY) {
                                    return BasicDimensionsToolStep.PlaceLinearPatternStepY;
                                }
                                if (this.CanShowBasicDimensionsCircularPatternStepAngle) {
                                    return BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                        case BasicDimensionsToolStep.PlaceLinearPatternStepX:
                            // Resuming after step X offers only the later Y and angle steps.
                            if (this.Feature is IPatternFeature && this.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation) {
                                if (this.CanShowBasicDimensionsLinearPatternStepY) {
                                    return BasicDimensionsToolStep.PlaceLinearPatternStepY;
                                }
                                if (this.CanShowBasicDimensionsCircularPatternStepAngle) {
                                    return BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                        case BasicDimensionsToolStep.PlaceLinearPatternStepY:
                            if (this.Feature is IPatternFeature && this.CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation && this.CanShowBasicDimensionsCircularPatternStepAngle) {
                                return BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                            }
                            goto case BasicDimensionsToolStep.PlaceCircularPatternStepAngle;
                        // The end of the pattern steps and the end of the composite width step
                        // both lead to the distance-to-axis steps.
                        case BasicDimensionsToolStep.PlaceCircularPatternStepAngle:
                        case BasicDimensionsToolStep.PlaceCompositeFeatureWidth:
                            // From here on, each placement step is offered when its dimension
                            // exists. The current plane is tried first; if it does not fit and
                            // there is no sheet context, the first root-part datum with a fitting
                            // orientation becomes the new plane, and with a sheet context the step
                            // is skipped. Example: PlaceDistanceToAxisX needs the plane normal
                            // parallel to DirX; if the current plane faces along DirZ, a datum
                            // facing along DirX is searched for.
                            if (this.CanShowBasicDimensionsDistanceToAxisX) {
                                if (this.CanShowBasicDimensionsDistanceToAxisXOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisX;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceDistanceToAxisX, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisX;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceDistanceToAxisX;
                        case BasicDimensionsToolStep.PlaceDistanceToAxisX:
                            if (this.CanShowBasicDimensionsDistanceToAxisY) {
                                if (this.CanShowBasicDimensionsDistanceToAxisYOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisY;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceDistanceToAxisY, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisY;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceDistanceToAxisY;
                        case BasicDimensionsToolStep.PlaceDistanceToAxisY:
                            if (this.CanShowBasicDimensionsDistanceToAxisZ) {
                                if (this.CanShowBasicDimensionsDistanceToAxisZOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisZ;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceDistanceToAxisZ, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceDistanceToAxisZ;
                                }
                            }
                            // The last distance step leads to the datum target set steps.
                            goto case BasicDimensionsToolStep.SelectDatumTargetsSetMember;
                        case BasicDimensionsToolStep.SelectDatumTargetsSetMember:
                            // With axis target sets, a target must be chosen first; once
                            // datumTarget is set, this same case yields the angle step, so
                            // SelectDatumTargetsSetMember is followed by
                            // PlaceDatumTargetsSetStepAngle.
                            if (this.CanShowBasicDimensionsDatumTargetsSetStepAngle) {
                                if (this.datumTarget != null) {
                                    return BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle;
                                }
                                return BasicDimensionsToolStep.SelectDatumTargetsSetMember;
                            }
                            // Jumps to the shared label that offers linear X next.
                            goto case BasicDimensionsToolStep.PlaceDistanceToAxisZ;
                        // The datum target set angle step and the last distance step both continue
                        // with the linear X, Y and Z steps.
                        case BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle:
                        case BasicDimensionsToolStep.PlaceDistanceToAxisZ:
                            if (this.CanShowBasicDimensionX) {
                                if (this.CanShowBasicDimensionXOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceX;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceX, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceX;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceX;
                        case BasicDimensionsToolStep.PlaceX:
                            if (this.CanShowBasicDimensionY) {
                                if (this.CanShowBasicDimensionYOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceY;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceY, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceY;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceY;
                        case BasicDimensionsToolStep.PlaceY:
                            if (this.CanShowBasicDimensionZ) {
                                if (this.CanShowBasicDimensionZOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceZ;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceZ, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceZ;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceZ;
                        case BasicDimensionsToolStep.PlaceZ:
                            // After the linear steps come the angular U, V and W steps, under the
                            // same plane-or-datum rule.
                            if (this.CanShowBasicDimensionU) {
                                if (this.CanShowBasicDimensionUOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceU;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceU, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceU;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceU;
                        case BasicDimensionsToolStep.PlaceU:
                            if (this.CanShowBasicDimensionV) {
                                if (this.CanShowBasicDimensionVOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceV;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceV, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceV;
                                }
                            }
                            goto case BasicDimensionsToolStep.PlaceV;
                        case BasicDimensionsToolStep.PlaceV:
                            if (this.CanShowBasicDimensionW) {
                                if (this.CanShowBasicDimensionWOnPlanarEvaluation) {
                                    return BasicDimensionsToolStep.PlaceW;
                                }
                                if (this.SheetContext is null && this.TryFindPlanarEvaluationForStep(BasicDimensionsToolStep.PlaceW, out var planarEvaluation)) {
                                    this.parent = planarEvaluation;
                                    return BasicDimensionsToolStep.PlaceW;
                                }
                            }                    
                            // After W, go on with the next composite face or datum target.
                            goto default;
                        case BasicDimensionsToolStep.PlaceW:
                        default:
                            // Each pass moves compositeFeatureFace, or datumTarget, to the next
                            // dimensionable candidate after the current one, clears the caches and
                            // returns the first placement step that fits the current plane; if
                            // none fits, continue tries the following candidate. This pass tests
                            // only the current plane, never searches datums, and skips the pattern
                            // and datum target set angle steps. With no later candidate the loop
                            // breaks and Complete is returned.
                            while (true) {
                                if (this.IsCompositeFeature) {
                                    var previousFace = this.compositeFeatureFace;
                                    this.compositeFeatureFace = null;
                                    // Example: faces A, B and C, with only A and C dimensionable
                                    // and A current. A matches and clears previousFace, B fails
                                    // the check, and C is taken. With C current no face follows,
                                    // so the field stays null; a null starting face yields no
                                    // candidate at all.
                                    if (previousFace != null) {
                                        foreach (var face in this.Feature.NominalFaces) {
                                            if (this.Feature.CanShowBasicDimensions(face)) {
                                                if (previousFace == null) {
                                                    this.compositeFeatureFace = face;
                                                    break;
                                                }
                                                if (previousFace == face) {
                                                    previousFace = null;
                                                }
                                            }
                                        }
                                    }
                                    // No further face: the wizard is done.
                                    if (this.compositeFeatureFace is null) {
                                        break;
                                    }
                                    // The caches still hold results for the previous face and must
                                    // be cleared before the checks below evaluate the new one.
                                    this.CallResetCachingCanShowXXX();
                                    if (this.CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceCompositeFeatureRadius;
                                    }
                                    if (this.CanShowPlaceCompositeFeatureBasicDimensionOfWidthOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceCompositeFeatureWidth;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisXOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisX;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisYOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisY;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisZOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisZ;
                                    }
                                    if (this.CanShowBasicDimensionXOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceX;
                                    }
                                    if (this.CanShowBasicDimensionYOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceY;
                                    }
                                    if (this.CanShowBasicDimensionZOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceZ;
                                    }
                                    if (this.CanShowBasicDimensionUOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceU;
                                    }
                                    if (this.CanShowBasicDimensionVOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceV;
                                    }
                                    if (this.CanShowBasicDimensionWOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceW;
                                    }                            
                                    // This face fits no step on the current plane; try the next
                                    // one.
                                    continue;
                                }
                                // Same walk over the datum targets of a datum target set, with the
                                // same rules as the face walk.
                                if (this.DatumTargetSetFeature != null) {
                                    var previousDatumTarget = this.datumTarget;
                                    this.datumTarget = null;
                                    if (previousDatumTarget != null) {
                                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                                           if (this.Feature.CanShowBasicDimensions(null, datumTarget)) {
                                                if (previousDatumTarget == null) {
                                                    this.datumTarget = datumTarget;
                                                    break;
                                                }
                                                if (previousDatumTarget == datumTarget) {
                                                    previousDatumTarget = null;
                                                }
                                            }
                                        }
                                    }
                                    if (this.datumTarget is null) {
                                        break;
                                    }
                                    // Cleared for the same reason: the cached checks were computed
                                    // for the previous target.
                                    this.CallResetCachingCanShowXXX();
                                    if (this.CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceCompositeFeatureRadius;
                                    }
                                    if (this.CanShowPlaceCompositeFeatureBasicDimensionOfWidthOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceCompositeFeatureWidth;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisXOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisX;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisYOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisY;
                                    }
                                    if (this.CanShowBasicDimensionsDistanceToAxisZOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceDistanceToAxisZ;
                                    }
                                    if (this.CanShowBasicDimensionXOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceX;
                                    }
                                    if (this.CanShowBasicDimensionYOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceY;
                                    }
                                    if (this.CanShowBasicDimensionZOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceZ;
                                    }
                                    if (this.CanShowBasicDimensionUOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceU;
                                    }
                                    if (this.CanShowBasicDimensionVOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceV;
                                    }
                                    if (this.CanShowBasicDimensionWOnPlanarEvaluation) {
                                        return BasicDimensionsToolStep.PlaceW;
                                    } 
                                    continue;
                                }
                                // A feature that is neither composite nor a datum target set has
                                // no further candidates.
                                break;
                            }
                            break;
                    }
                    // Reached once no candidate is left, after the inner loop breaks and the
                    // switch is left.
                    return BasicDimensionsToolStep.Complete;
                }
            }
        }

        /// <summary>
        /// Returns the first live datum whose plane orientation fits the step, using the same tests
        /// the OnPlanarEvaluation properties apply to parent, so a found datum passes the check of
        /// its step.
        /// </summary>
        private bool TryFindPlanarEvaluationForStep(BasicDimensionsToolStep step, out IPlanarEvaluation parent) {
            parent = null;
            // The search covers only the datums returned by GetChildren<IDatum> on the root part
            // of the design shown in the window.
            var rootPart = Design.GetDesign(this.Window.EvalContext).RootPart;
            foreach (var datum in rootPart.GetChildren<IDatum>()) {
                if (datum.IsAlive()) {
                    // Distance-to-axis steps want a datum whose plane faces along the DRF axis,
                    // that is, whose normal is parallel to it.
                    switch (step) {
                        case BasicDimensionsToolStep.PlaceDistanceToAxisX:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirX)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceDistanceToAxisY:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirY)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceDistanceToAxisZ:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirZ)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        // Linear steps need the axis to lie in the plane, so the plane normal must
                        // be perpendicular to it.
                        case BasicDimensionsToolStep.PlaceX:
                            if (datum.Plane.Direction.IsPerpendicularTo(this.drf.DirX)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceY:
                            if (datum.Plane.Direction.IsPerpendicularTo(this.drf.DirY)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceZ:
                            if (datum.Plane.Direction.IsPerpendicularTo(this.drf.DirZ)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        // U, V and W use the same parallel test as the distance steps, matching
                        // their OnPlanarEvaluation checks.
                        case BasicDimensionsToolStep.PlaceU:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirX)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceV:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirY)) {
                                parent = datum;
                                return true;
                            }
                            break;
                        case BasicDimensionsToolStep.PlaceW:
                            if (datum.Plane.Direction.IsParallelTo(this.drf.DirZ)) {
                                parent = datum;
                                return true;
                            }
                            break;
                    }
                }
            }
            // No live datum fits, or the step has no case; parent stays null.
            return false;
        }

        /// <summary>
        /// A step description
        /// </summary>
        internal string Hint {
            // Maps the current step to its hint resource; any step value not listed yields "?".
            get {
                if (this.Step == BasicDimensionsToolStep.PlaceAnnotationPlane) {
                    return Properties.Resources.PlaceAnnotationPlaneHint;
                }
                else if (this.Step == BasicDimensionsToolStep.SelectPatternMember) {
                    return Properties.Resources.SelectPatternMemberHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceCompositeFeatureRadius) {
                    return Properties.Resources.PlaceCompositeFeatureRadiusHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceCompositeFeatureWidth) {
                    return Properties.Resources.PlaceCompositeFeatureWidthHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceLinearPatternStepX) {
                    return Properties.Resources.PlaceLinearPatternStepXHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceLinearPatternStepY) {
                    return Properties.Resources.PlaceLinearPatternStepYHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceCircularPatternStepAngle) {
                    return Properties.Resources.PlaceCircularPatternStepAngleHint;
                }
                else if (this.Step == BasicDimensionsToolStep.SelectCompositeFeatureFace) {
                    return Properties.Resources.SelectCompositeFeatureFaceHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceDistanceToAxisX) {
                    return Properties.Resources.PlaceDistanceToXHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceDistanceToAxisY) {
                    return Properties.Resources.PlaceDistanceToYHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceDistanceToAxisZ) {
                    return Properties.Resources.PlaceDistanceToZHint;
                }
                else if (this.Step == BasicDimensionsToolStep.SelectDatumTargetsSetMember) {
                    return Properties.Resources.SelectDatumTargetsSetMemberHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceDatumTargetsSetStepAngle) {
                    return Properties.Resources.PlaceDatumTargetsSetStepAngleHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceX) {
                    return Properties.Resources.PlaceXHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceY) {
                    return Properties.Resources.PlaceYHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceZ) {
                    return Properties.Resources.PlaceZHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceU) {
                    return Properties.Resources.PlaceUHint;
                } else if (this.Step == BasicDimensionsToolStep.PlaceV) {
                    return Properties.Resources.PlaceVHint;
                }
                else if (this.Step == BasicDimensionsToolStep.PlaceW) {
                    return Properties.Resources.PlaceWHint;
                }
                else if (this.Step == BasicDimensionsToolStep.Complete) {
                    return Properties.Resources.BasicDimensionsOKHint;
                }
                return "?";
            }
        }

        #region CanShowXXX

        /// <summary>
        /// Gets whether a linear pattern step in X may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsLinearPatternStepX {
            get {
                // Computed in three gated stages, each overwriting the cache: a pattern with at
                // least two members, then a live first face of the first member that is a sphere
                // or a cylinder, then a linear generator with a non-zero StepX. An early false is
                // cached too, so the stages do not run again until a reset.
                if (!this.canShowBasicDimensionsLinearPatternStepX.HasValue) {
                    this.canShowBasicDimensionsLinearPatternStepX = this.Feature.TryGetPattern(out IPattern pattern) && pattern.Members.Count > 1;
                    if (!this.canShowBasicDimensionsLinearPatternStepX.Value) {
                        return false;
                    }
                    // Only the first face of the first member is inspected for sphere or cylinder
                    // geometry.
                    var face = pattern.Members[0].Faces[0];
                    this.canShowBasicDimensionsLinearPatternStepX = face.IsAlive() && (face.GetGeometry<ISphere>() != null || face.GetGeometry<ICylinder>() != null);
                    if (!this.canShowBasicDimensionsLinearPatternStepX.Value) {
                        return false;
                    }
                    var generator = pattern.GetGenerator() as LinearPatternGenerator;
                    // Example: a linear generator with StepX zero and StepY non-zero gives false
                    // here and true for the Y check.
                    this.canShowBasicDimensionsLinearPatternStepX = generator != null && generator.StepX != Vector.Zero;
                }
                return (bool)this.canShowBasicDimensionsLinearPatternStepX;
            }
        }

        /// <summary>
        /// Gets whether a linear pattern step in Y may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsLinearPatternStepY {
            get {
                if (!this.canShowBasicDimensionsLinearPatternStepY.HasValue) {
                    // Same staged test as the X check, ending on the generator's StepY.
                    this.canShowBasicDimensionsLinearPatternStepY = this.Feature.TryGetPattern(out IPattern pattern) && pattern.Members.Count > 1;
                    if (!this.canShowBasicDimensionsLinearPatternStepY.Value) {
                        return false;
                    }
                    var face = pattern.Members[0].Faces[0];
                    this.canShowBasicDimensionsLinearPatternStepY = face.IsAlive() && (face.GetGeometry<ISphere>() != null || face.GetGeometry<ICylinder>() != null);
                    if (!this.canShowBasicDimensionsLinearPatternStepY.Value) {
                        return false;
                    }
                    var generator = pattern.GetGenerator() as LinearPatternGenerator;
                    this.canShowBasicDimensionsLinearPatternStepY = generator != null && generator.StepY != Vector.Zero;
                }
                return (bool)this.canShowBasicDimensionsLinearPatternStepY;
            }
        }

        /// <summary>
        /// Gets whether a circular pattern step in angle may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsCircularPatternStepAngle {
            get {
                if (!this.canShowBasicDimensionsCircularPatternStepAngle.HasValue) {
                    // Same first two stages; the last requires a circular generator with a
                    // positive StepAngle, so a zero or negative step gives false.
                    this.canShowBasicDimensionsCircularPatternStepAngle = this.Feature.TryGetPattern(out IPattern pattern) && pattern.Members.Count > 1;
                    if (!this.canShowBasicDimensionsCircularPatternStepAngle.Value) {
                        return false;
                    }
                    var face = pattern.Members[0].Faces[0];
                    this.canShowBasicDimensionsCircularPatternStepAngle = face.IsAlive() && (face.GetGeometry<ISphere>() != null || face.GetGeometry<ICylinder>() != null);
                    if (!this.canShowBasicDimensionsCircularPatternStepAngle.Value) {
                        return false;
                    }
                    var generator = pattern.GetGenerator() as CircularPatternGenerator;
                    this.canShowBasicDimensionsCircularPatternStepAngle = generator != null && generator.StepAngle > 0.0;
                }
                return (bool)this.canShowBasicDimensionsCircularPatternStepAngle;
            }
        }

        /// <summary>
        /// Gets whether a composite feature radius may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsCompositeFeatureRadius {
            get {
                // True for a composite feature with at least one cylindrical nominal face anywhere
                // in it; the chosen compositeFeatureFace plays no part here.
                if (!this.canShowBasicDimensionsCompositeFeatureRadius.HasValue) {
                    this.canShowBasicDimensionsCompositeFeatureRadius = this.Feature.IsCompositeFeature();
                    if (this.canShowBasicDimensionsCompositeFeatureRadius == false) {
                        return false;
                    }
                    // Reset to false before the scan, so a composite feature without cylindrical
                    // faces caches false.
                    this.canShowBasicDimensionsCompositeFeatureRadius = false;
                    foreach (var face in this.Feature.NominalFaces) {
                        if (face.GetGeometry<ICylinder>() != null) {
                            this.canShowBasicDimensionsCompositeFeatureRadius = true;
                            break;
                        }
                    }
                }
                return (bool)this.canShowBasicDimensionsCompositeFeatureRadius;
            }
        }

        /// <summary>
        /// Gets whether a composite feature may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsCompositeFeatureWidth {
            get {
                // True when the composite feature has two distinct planar faces that share a
                // median plane and lie apart, so that a width can be measured between them.
                if (!this.canShowBasicDimensionsCompositeFeatureWidth.HasValue) {
                    this.canShowBasicDimensionsCompositeFeatureWidth = this.Feature.IsCompositeFeature();
                    if (this.canShowBasicDimensionsCompositeFeatureWidth == false) {
                        return false;
                    }
                    this.canShowBasicDimensionsCompositeFeatureWidth = false;
                    // Checks ordered pairs of distinct planar faces; the outer loop stops as soon
                    // as the flag turns true.
                    foreach (var face1 in this.Feature.NominalFaces) {
                        if ((bool) this.canShowBasicDimensionsCompositeFeatureWidth)
                            break;
                        if (face1.GetGeometry<IPlane>() is IPlane p1) {
                            var dir1 = p1.Direction;
                            foreach (var face2 in this.Feature.NominalFaces) {
                                if (face2 != face1 && face2.GetGeometry<IPlane>() is IPlane p2 && face1.HasMedianPlaneWith(face2)) {
                                    // The distance from the first face's origin to its projection
                                    // on the second face's plane must be non-zero. Example: two
                                    // parallel faces 10 apart give 10, so a width exists;
                                    // coincident planes give 0 and the pair is skipped.
                                    if ((p1.Origin - p2.ProjectPoint(p1.Origin).Point).Magnitude > 0) {
                                        this.canShowBasicDimensionsCompositeFeatureWidth = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                return (bool)this.canShowBasicDimensionsCompositeFeatureWidth;
            }
        }

        /// <summary>
        /// Gets whether a distance to X-axis may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisX {
            get {
                if (!this.canShowBasicDimensionsDistanceToAxisX.HasValue) {
                    // Offered only when neither linear Y nor linear Z is; reading those properties
                    // fills their caches as well.
                    this.canShowBasicDimensionsDistanceToAxisX = !this.CanShowBasicDimensionY && !this.CanShowBasicDimensionZ;
                    if ((bool)this.canShowBasicDimensionsDistanceToAxisX) {
                        // Three cases follow: a composite feature without a chosen face tests each
                        // planar face, one with a chosen face tests that face, and any other
                        // feature tests itself as an IPlanarSurfaceFeature. A plane qualifies when
                        // it is perpendicular to the non-zero DirX of some datum reference frame
                        // of the feature whose Y and Z both have values.
                        this.canShowBasicDimensionsDistanceToAxisX = this.Feature.IsCompositeFeature();
                        if ((bool)this.canShowBasicDimensionsDistanceToAxisX) {
                            // Reset to false, so that no qualifying plane caches false.
                            this.canShowBasicDimensionsDistanceToAxisX = false;
                            if (this.compositeFeatureFace == null) {
                                foreach (var face in this.Feature.NominalFaces) {
                                    if ((bool)this.canShowBasicDimensionsDistanceToAxisX)
                                        break;
                                    if (face.GetGeometry<IPlane>() != null) {
                                        Direction faceDir = face.GetGeometry<IPlane>().Direction;
                                        // This loop variable shadows the drf field; the inner
                                        // break only leaves the frame loop, and the face loop
                                        // stops on the flag check at its top.
                                        foreach (var drf in this.Feature.DatumReferenceFrames) {
                                            if (!drf.DirX.IsZero && faceDir.IsPerpendicularTo(drf.DirX)) {
                                                if (drf.Y.HasValue) {
                                                    if (drf.Z.HasValue) {
                                                        this.canShowBasicDimensionsDistanceToAxisX = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                if (this.compositeFeatureFace is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                    Direction faceDir = plane.Direction;
                                    foreach (var drf in this.Feature.DatumReferenceFrames) {
                                        if (!drf.DirX.IsZero && faceDir.IsPerpendicularTo(drf.DirX)) {
                                            if (drf.Y.HasValue) {
                                                if (drf.Z.HasValue) {
                                                    this.canShowBasicDimensionsDistanceToAxisX = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            // Non-composite branch: the cache already holds false from the
                            // composite test, so it stays false unless the feature itself is a
                            // qualifying plane.
                            if (this.Feature is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                Direction faceDir = plane.Direction;
                                foreach (var drf in this.Feature.DatumReferenceFrames) {
                                    if (!drf.DirX.IsZero && faceDir.IsPerpendicularTo(drf.DirX)) {
                                        if (drf.Y.HasValue) {
                                            if (drf.Z.HasValue) {
                                                this.canShowBasicDimensionsDistanceToAxisX = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return (bool)this.canShowBasicDimensionsDistanceToAxisX;
            }
        }

        /// <summary>
        /// Gets whether a distance to Y-axis may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisY {
            get {
                if (!this.canShowBasicDimensionsDistanceToAxisY.HasValue) {
                    // Mirror of the X-axis check: offered only when neither linear X nor linear Z
                    // is, and tests planes perpendicular to DirY of frames whose X and Z both have
                    // values.
                    this.canShowBasicDimensionsDistanceToAxisY = !this.CanShowBasicDimensionX && !this.CanShowBasicDimensionZ;
                    if ((bool)this.canShowBasicDimensionsDistanceToAxisY) {
                        this.canShowBasicDimensionsDistanceToAxisY = this.Feature.IsCompositeFeature();
                        if ((bool)this.canShowBasicDimensionsDistanceToAxisY) {
                            this.canShowBasicDimensionsDistanceToAxisY = false;
                            if (this.compositeFeatureFace == null) {
                                foreach (var face in this.Feature.NominalFaces) {
                                    if ((bool)this.canShowBasicDimensionsDistanceToAxisY)
                                        break;
                                    if (face.GetGeometry<IPlane>() != null) {
                                        Direction faceDir = face.GetGeometry<IPlane>().Direction;
                                        foreach (var drf in this.Feature.DatumReferenceFrames) {
                                            if (!drf.DirY.IsZero && faceDir.IsPerpendicularTo(drf.DirY)) {
                                                if (drf.X.HasValue) {
                                                    if (drf.Z.HasValue) {
                                                        this.canShowBasicDimensionsDistanceToAxisY = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                if (this.compositeFeatureFace is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                    Direction faceDir = plane.Direction;
                                    foreach (var drf in this.Feature.DatumReferenceFrames) {
                                        if (!drf.DirY.IsZero && faceDir.IsPerpendicularTo(drf.DirY)) {
                                            if (drf.X.HasValue) {
                                                if (drf.Z.HasValue) {
                                                    this.canShowBasicDimensionsDistanceToAxisY = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            if (this.Feature is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                Direction faceDir = plane.Direction;
                                foreach (var drf in this.Feature.DatumReferenceFrames) {
                                    if (!drf.DirY.IsZero && faceDir.IsPerpendicularTo(drf.DirY)) {
                                        if (drf.X.HasValue) {
                                            if (drf.Z.HasValue) {
                                                this.canShowBasicDimensionsDistanceToAxisY = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return (bool)this.canShowBasicDimensionsDistanceToAxisY;
            }
        }

        /// <summary>
        /// Gets whether a distance to Z-axis may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisZ {
            get {
                if (!this.canShowBasicDimensionsDistanceToAxisZ.HasValue) {
                    // Mirror of the X-axis check: offered only when neither linear X nor linear Y
                    // is, and tests planes perpendicular to DirZ of frames whose X and Y both have
                    // values.
                    this.canShowBasicDimensionsDistanceToAxisZ = !this.CanShowBasicDimensionX && !this.CanShowBasicDimensionY;
                    if ((bool)this.canShowBasicDimensionsDistanceToAxisZ) {
                        this.canShowBasicDimensionsDistanceToAxisZ = this.Feature.IsCompositeFeature();
                        if ((bool)this.canShowBasicDimensionsDistanceToAxisZ) {
                            this.canShowBasicDimensionsDistanceToAxisZ = false;
                            if (this.compositeFeatureFace == null) {
                                foreach (var face in this.Feature.NominalFaces) {
                                    if ((bool)this.canShowBasicDimensionsDistanceToAxisZ)
                                        break;
                                    if (face.GetGeometry<IPlane>() != null) {
                                        Direction faceDir = face.GetGeometry<IPlane>().Direction;
                                        foreach (var drf in this.Feature.DatumReferenceFrames) {
                                            if (!drf.DirZ.IsZero && faceDir.IsPerpendicularTo(drf.DirZ)) {
                                                if (drf.X.HasValue) {
                                                    if (drf.Y.HasValue) {
                                                        this.canShowBasicDimensionsDistanceToAxisZ = true;
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else {
                                if (this.compositeFeatureFace is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                    Direction faceDir = plane.Direction;
                                    foreach (var drf in this.Feature.DatumReferenceFrames) {
                                        if (!drf.DirZ.IsZero && faceDir.IsPerpendicularTo(drf.DirZ)) {
                                            if (drf.X.HasValue) {
                                                if (drf.Y.HasValue) {
                                                    this.canShowBasicDimensionsDistanceToAxisZ = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        } else {
                            if (this.Feature is IPlanarSurfaceFeature planarSurfaceFeature && planarSurfaceFeature.TryGetGeometry(out IPlane plane)) {
                                Direction faceDir = plane.Direction;
                                foreach (var drf in this.Feature.DatumReferenceFrames) {
                                    if (!drf.DirZ.IsZero && faceDir.IsPerpendicularTo(drf.DirZ)) {
                                        if (drf.X.HasValue) {
                                            if (drf.Y.HasValue) {
                                                this.canShowBasicDimensionsDistanceToAxisZ = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return (bool)this.canShowBasicDimensionsDistanceToAxisZ;
            }
        }

        /// <summary>
        /// Gets whether datum target set angular step may be dimensioned for the current step
        /// </summary>
        internal bool CanShowBasicDimensionsDatumTargetsSetStepAngle {
            get {
                if (!this.canShowBasicDimensionsDatumTargetsSetStepAngle.HasValue) {
                    // True only for a datum target set feature that reports axis target sets; the
                    // sets themselves are discarded here.
                    this.canShowBasicDimensionsDatumTargetsSetStepAngle = this.Feature is IDatumTargetSetFeature datumTargetSetFeature && datumTargetSetFeature.TryGetDatumAxisTargetsSets(out List<IDatumTarget>[] _);
                }
                return (bool)this.canShowBasicDimensionsDatumTargetsSetStepAngle;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in X-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionX {
            get {
                // The subject depends on the feature: for a composite feature the chosen face, or
                // the first face that passes when none is chosen; for a datum target set the first
                // target that passes; otherwise the feature as a whole.
                if (!this.canShowBasicDimensionX.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionX = this.Feature.CanShowBasicDimensionX(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                // The condition holds until a result is true, so the loop ends at
                                // the first passing face and otherwise keeps the last face's
                                // false.
                                if (this.canShowBasicDimensionX == null || !(bool)this.canShowBasicDimensionX) {
                                    if (true == (this.canShowBasicDimensionX = this.Feature.CanShowBasicDimensionX(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionX == null || !(bool)this.canShowBasicDimensionX) {
                                // Datum targets are queried with a null face argument, as in
                                // SetFirstStep.
                                if (true == (this.canShowBasicDimensionX = this.Feature.CanShowBasicDimensionX(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        // A plain feature is asked as a whole, with no face or target.
                        this.canShowBasicDimensionX = this.Feature.CanShowBasicDimensionX();
                    }
                }
                return (bool)this.canShowBasicDimensionX;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in Y-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionY {
            get {
                // Same choice of subject as the X check: the chosen face, the first passing face,
                // the first passing target or the feature itself, queried for Y.
                if (!this.canShowBasicDimensionY.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionY = this.Feature.CanShowBasicDimensionY(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                if (this.canShowBasicDimensionY == null || !(bool)this.canShowBasicDimensionY) {
                                    if (true == (this.canShowBasicDimensionY = this.Feature.CanShowBasicDimensionY(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionY == null || !(bool)this.canShowBasicDimensionY) {
                                if (true == (this.canShowBasicDimensionY = this.Feature.CanShowBasicDimensionY(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        this.canShowBasicDimensionY = this.Feature.CanShowBasicDimensionY();
                    }
                }
                return (bool)this.canShowBasicDimensionY;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in Z-direction of the datum targets may be
        /// shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionZ {
            get {
                // Same choice of subject as the X check, queried for Z.
                if (!this.canShowBasicDimensionZ.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionZ = this.Feature.CanShowBasicDimensionZ(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                if (this.canShowBasicDimensionZ == null || !(bool)this.canShowBasicDimensionZ) {
                                    if (true == (this.canShowBasicDimensionZ = this.Feature.CanShowBasicDimensionZ(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionZ == null || !(bool)this.canShowBasicDimensionZ) {
                                if (true == (this.canShowBasicDimensionZ = this.Feature.CanShowBasicDimensionZ(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        this.canShowBasicDimensionZ = this.Feature.CanShowBasicDimensionZ();
                    }
                }
                return (bool)this.canShowBasicDimensionZ;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in u-direction may be shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionU {
            get {
                // Same choice of subject as the X check, queried for U.
                if (!this.canShowBasicDimensionU.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionU = this.Feature.CanShowBasicDimensionU(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                if (this.canShowBasicDimensionU == null || !(bool)this.canShowBasicDimensionU) {
                                    if (true == (this.canShowBasicDimensionU = this.Feature.CanShowBasicDimensionU(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionU == null || !(bool)this.canShowBasicDimensionU) {
                                if (true == (this.canShowBasicDimensionU = this.Feature.CanShowBasicDimensionU(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        this.canShowBasicDimensionU = this.Feature.CanShowBasicDimensionU();
                    }
                }
                return (bool)this.canShowBasicDimensionU;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in v-direction may be shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionV {
            get {
                // Same choice of subject as the X check, queried for V.
                if (!this.canShowBasicDimensionV.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionV = this.Feature.CanShowBasicDimensionV(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                if (this.canShowBasicDimensionV == null || !(bool)this.canShowBasicDimensionV) {
                                    if (true == (this.canShowBasicDimensionV = this.Feature.CanShowBasicDimensionV(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionV == null || !(bool)this.canShowBasicDimensionV) {
                                if (true == (this.canShowBasicDimensionV = this.Feature.CanShowBasicDimensionV(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        this.canShowBasicDimensionV = this.Feature.CanShowBasicDimensionV();
                    }
                }
                return (bool)this.canShowBasicDimensionV;
            }
        }

        /// <summary>
        /// Gets whether a linear basic dimension in w-direction may be shown for the current step
        /// </summary>
        internal bool CanShowBasicDimensionW {
            get {
                // Same choice of subject as the X check, queried for W.
                if (!this.canShowBasicDimensionW.HasValue) {
                    if (this.Feature.IsCompositeFeature()) {
                        if (this.compositeFeatureFace != null) {
                            this.canShowBasicDimensionW = this.Feature.CanShowBasicDimensionW(this.compositeFeatureFace);
                        }
                        else {
                            foreach (var face in this.Feature.NominalFaces) {
                                if (this.canShowBasicDimensionW == null || !(bool)this.canShowBasicDimensionW) {
                                    if (true == (this.canShowBasicDimensionW = this.Feature.CanShowBasicDimensionW(face)))
                                        break;
                                }
                            }
                        }
                    }
                    else if (this.DatumTargetSetFeature != null) {
                        foreach (var datumTarget in this.DatumTargetSetFeature.DatumTargets) {
                            if (this.canShowBasicDimensionW == null || !(bool)this.canShowBasicDimensionW) {
                                if (true == (this.canShowBasicDimensionW = this.Feature.CanShowBasicDimensionW(null, datumTarget)))
                                    break;
                            }
                        }
                    }
                    else {
                        this.canShowBasicDimensionW = this.Feature.CanShowBasicDimensionW();
                    }
                }
                return (bool)this.canShowBasicDimensionW;
            }
        }

        #endregion CanShowXXX

        #region CanShowXXXOnPlanarEvaluation

        /// <summary>
        /// Gets whether current plane is suitable for pattern step annotation
        /// </summary>
        internal bool CanShowPlacePatternStepBasicDimensionOnPlanarEvaluation {
            // && binds tighter than ||, so this is false when the plane is not alive or when none
            // of the three pattern steps applies.
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionsLinearPatternStepX
                 && !this.CanShowBasicDimensionsLinearPatternStepY
                 && !this.CanShowBasicDimensionsCircularPatternStepAngle)
                    return false;
                
                //Check pattern definition
                if (!this.Feature.TryGetPattern(out IPattern pattern)) {
                    return false;
                }

                //Check the first nominal face
                INominalFace face = pattern.Members[0].Faces[0];
                // The first face of the first member decides which geometric test applies.
                if (!face.IsAlive()) {
                    return false;
                }
                
                // Cylinders: a plane facing along the first cylinder's axis fits any pattern,
                // since the axes are then seen end-on.
                if (face.GetGeometry<ICylinder>() != null) {
                    if (this.parent.Plane.Direction.IsParallelTo(face.GetGeometry<ICylinder>().Axis.Direction))
                        //parallel -> OK
                        return true;
                    else {
                        // Check if the pattern is a circular pattern
                        if (!(pattern.GetGenerator() is CircularPatternGenerator))
                            return false;

                        // check that all nominal faces are cylindrical
                        foreach (var patternMember in pattern.Members) {
                            // Otherwise only a circular pattern fits, and only when every face of
                            // every member is a live cylinder whose axis lies in the plane, that
                            // is, perpendicular to the plane normal; the first face that fails
                            // rejects the plane.
                            foreach (var nominalFace in patternMember.Faces) {
                                if (!(nominalFace.IsAlive() && nominalFace.GetGeometry<ICylinder>() != null
                                  && this.parent.Plane.Direction.IsPerpendicularTo(nominalFace.GetGeometry<ICylinder>().Axis.Direction)))
                                    return false;
                            }
                        }

                        // Two members are needed to compare axes.
                        if (pattern.Members.Count < 2)
                            return false;

                        INominalFace face2 = pattern.Members[1].Faces[0];

                        // Check the axes of the first two members are neither parallel nor perpendicular
                        Direction dir1 = face.GetGeometry<ICylinder>().Axis.Direction;
                        Direction dir2 = face2.GetGeometry<ICylinder>().Axis.Direction;

                        // The first two axes must show a measurable angle: parallel axes are
                        // rejected, and perpendicular ones are rejected too. Example: axes 45
                        // degrees apart pass, while 0 or 90 degrees fail.
                        if (dir1.IsParallelTo(dir2) || dir1.IsPerpendicularTo(dir2)) {
                            return false;
                        }
                        return true;
                    }
                }
                else if (face.GetGeometry<ISphere>() != null) {                
                    // Spheres with three or more members: the first three centres must be
                    // distinct, and the plane must face along the normal of the triangle they
                    // span.
                    if (pattern.Members.Count > 2) {
                        INominalFace face2 = pattern.Members[1].Faces[0];
                        if (!face2.IsAlive())
                            return false;
                        if (!pattern.Members[2].Faces[0].IsAlive())
                            return false;
                        Point3D sphereCenter1 = face.GetGeometry<ISphere>().Origin;
                        Point3D sphereCenter2 = face2.GetGeometry<ISphere>().Origin;
                        Point3D sphereCenter3 = pattern.Members[2].Faces[0].GetGeometry<ISphere>().Origin;
                        if (sphereCenter1 == sphereCenter2 || sphereCenter1 == sphereCenter3 || sphereCenter2 == sphereCenter3) {
                            return false;
                        }
                        //Check the current sketch plane is parallel to the former triangle 
                        LineSegment s1 = new LineSegment(sphereCenter1, sphereCenter2);
                        LineSegment s2 = new LineSegment(sphereCenter1, sphereCenter3);

                        // Example: centres (0,0,0), (10,0,0) and (0,10,0) give segment directions
                        // along X and Y, whose cross product points along Z, so only a plane
                        // facing along Z fits.
                        return this.parent.Plane.Direction.IsParallelTo(Vector.Cross(s1.Direction, s2.Direction).Direction);
                    }
                    else if (pattern.Members.Count == 2) {

                        // Two spheres: the plane must contain the segment between the centres, so
                        // its normal is perpendicular to the segment.
                        INominalFace face2 = pattern.Members[1].Faces[0];
                        if (!face2.IsAlive())
                            return false;
                        Point3D sphereCenter1 = face.GetGeometry<ISphere>().Origin;
                        Point3D sphereCenter2 = face2.GetGeometry<ISphere>().Origin;

                        if (sphereCenter1 == sphereCenter2) {
                            return false;
                        }
                        LineSegment s1 = new LineSegment(sphereCenter1, sphereCenter2);

                        //Check the current sketch plane is parallel to the segment between the centers
                        return this.parent.Plane.Direction.IsPerpendicularTo(s1.Direction);
                    }
                    // A single member offers no pattern step to show.
                    return false;
                }
                // Any other first-face geometry fits no pattern step.
                return false;
            }
        }

        /// <summary>
        /// Gets whether current plane is suitable for the radius of a composite feature (has a cylindrical face)
        /// </summary>
        internal bool CanShowPlaceCompositeFeatureRadiusBasicDimensionOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || this.compositeFeatureFace == null || !this.CanShowBasicDimensionsCompositeFeatureRadius)
                    return false;

                // Needs a chosen composite face that is itself a cylinder; the checks above also
                // require a live plane and a cylindrical face somewhere in the feature.
                if (this.compositeFeatureFace.GetGeometry<ICylinder>() is ICylinder cylinder) {
                    // A plane facing along the cylinder direction fits in any context; on a
                    // drawing sheet, a plane containing the cylinder direction, with its normal
                    // perpendicular to it, fits too, while without a sheet it does not.
                    if (!(this.parent.Plane.Direction.IsParallelTo(cylinder.Direction))) {
                        if (this.SheetContext != null)
                            return this.parent.Plane.Direction.IsPerpendicularTo(cylinder.Direction);
                        else
                            return false;
                    }
                    else
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for the width annotation of a composite feature
        /// </summary>
        internal bool CanShowPlaceCompositeFeatureBasicDimensionOfWidthOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || this.compositeFeatureFace == null || !this.CanShowBasicDimensionsCompositeFeatureWidth)
                    return false;
                
                //Check face geometry
                if (!(this.compositeFeatureFace.GetGeometry<IPlane>() is IPlane planeGeometry)) {
                    // The chosen composite face must itself be planar for a width to be placed
                    // from it.
                    return false;
                }

                foreach (var face in this.Feature.NominalFaces) {
                    if (face != this.compositeFeatureFace && face.GetGeometry<IPlane>() is IPlane plane && this.compositeFeatureFace.HasMedianPlaneWith(face)) {
                        // The first other planar face sharing a median plane with the chosen face
                        // at a non-zero gap decides: the annotation plane fits when its normal is
                        // perpendicular to the chosen face's normal, so the width runs within the
                        // plane.
                        if ((planeGeometry.Origin - plane.ProjectPoint(planeGeometry.Origin).Point).Magnitude > 0) {
                            Direction planeAnnot = this.parent.Plane.Direction;
                            return planeAnnot.IsPerpendicularTo(planeGeometry.Direction);
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for the distance to X-axis
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisXOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionsDistanceToAxisX)
                    return false;

                // The plane must face along the DRF's X direction, the same test
                // TryFindPlanarEvaluationForStep applies to datums for this step.
                return this.parent.Plane.Direction.IsParallelTo(this.drf.DirX);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for the distance to Y-axis
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisYOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionsDistanceToAxisY)
                    return false;

                // The plane must face along the DRF's Y direction.
                return this.parent.Plane.Direction.IsParallelTo(this.drf.DirY);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for the distance to Z-axis
        /// </summary>
        internal bool CanShowBasicDimensionsDistanceToAxisZOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionsDistanceToAxisZ)
                    return false;

                // The plane must face along the DRF's Z direction.
                return this.parent.Plane.Direction.IsParallelTo(this.drf.DirZ);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in X-direction
        /// of the datum targets
        /// </summary>
        internal bool CanShowBasicDimensionXOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionX)
                    return false;

                // Linear X needs DirX to lie in the plane, so the plane normal must be
                // perpendicular to DirX. Example: a plane facing along DirZ fits the X and Y steps
                // but not the Z step.
                return this.parent.Plane.Direction.IsPerpendicularTo(this.drf.DirX);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in Y-direction
        /// of the datum targets
        /// </summary>
        internal bool CanShowBasicDimensionYOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionY)
                    return false;

               // Linear Y needs DirY to lie in the plane.
               return this.parent.Plane.Direction.IsPerpendicularTo(this.drf.DirY);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in Z-direction
        /// of the datum targets
        /// </summary>
        internal bool CanShowBasicDimensionZOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionZ)
                    return false;

                // Linear Z needs DirZ to lie in the plane.
                return this.parent.Plane.Direction.IsPerpendicularTo(this.drf.DirZ);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in u-direction
        /// </summary>
        internal bool CanShowBasicDimensionUOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionU)
                    return false;

                // U uses the parallel test, like the distance to the X axis: the plane must face
                // along DirX.
                return this.parent.Plane.Direction.IsParallelTo(this.drf.DirX);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in v-direction
        /// </summary>
        internal bool CanShowBasicDimensionVOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionV)
                    return false;

               // V uses the parallel test: the plane must face along DirY.
               return this.parent.Plane.Direction.IsParallelTo(this.drf.DirY);
            }
        }

        /// <summary>
        /// Gets whether current step is suitable for a linear basic dimension in w-direction
        /// </summary>
        internal bool CanShowBasicDimensionWOnPlanarEvaluation {
            get {
                //Check current feature and step
                if (!this.parent.IsAlive() || !this.CanShowBasicDimensionW)
                    return false;

                // W uses the parallel test: the plane must face along DirZ.
                return this.parent.Plane.Direction.IsParallelTo(this.drf.DirZ);
            }
        }

        #endregion CanShowXXXOnPlanarEvaluation

        /// <summary>
        /// Static, so the guard holds across all handler instances while an abort is in progress; a
        /// nested AbortTool call returns early.
        /// </summary>
        static bool abortBasicDimensionsToolInProgress;

        /// <summary>
        /// Deactivate command on the handler if some conditions are not fullfilled
        /// </summary>
        private void AbortTool()
        {
            // The loop body runs once.
            while (true) {
                if (this.Window == null) {
                    return;
                }
                // Command highlights are cleared even when the rest of the abort is skipped.
                this.Window.ActiveView.ApplyCommandHighlightList.Clear();
                // A nested call during an abort, or having no active window, stops here.
                if (abortBasicDimensionsToolInProgress || InteractionWindow.ActiveWindow == null) {
                    return;
                }
                try {
                    abortBasicDimensionsToolInProgress = true;
                    if (InteractionWindow.ActiveWindow != null && this.Window != null) {
                        if (this.createBasicDimensionCommand != null) {
                            // The pending preview command is aborted before the tool is cancelled.
                            this.Window.Session.AbortCommand();
                        }
                        ToolManager.Instance.CancelTool(this.Window.ActiveTool, this.Window);
                    }
                } finally {
                    // Reset in finally, so a failing abort or cancel does not block later aborts.
                    abortBasicDimensionsToolInProgress = false;
                }
                return;
            }
        }

    }
}
