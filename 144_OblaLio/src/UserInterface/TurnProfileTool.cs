/*
 * Interactive tool that, while enabled, turns faces of a rotational body into a planar turn
 * profile: the section of the body in a plane through the face's axis, with the part below the
 * axis turned onto the upper side. The IsEnabled setter wires window, selection, session and undo
 * events to the tool and owns the dimensioning scheme, whose value becomes the offset distance.
 * Clicks, selection changes, offset changes and option changes all lead to
 * GenerateTurnProfileForRendering. That method builds the imprint plane from the face's axis,
 * computes the curves with the modeler on a copy of the body, and runs a TurnProfileCommand with
 * them. The chosen body, the toggled faces and the last hovered face are state shared by the
 * handlers, and an undo position change clears them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using DevComponents.DotNetBar;
using Modeler = OblaLio.Modeler;
using IEdge = OblaLio.Modeler.IEdge;
using IFace = OblaLio.Modeler.IFace;
using ILoop = OblaLio.Modeler.ILoop;
using Point = System.Drawing.Point;
using OblaLio.Tools.Manufacturing_Tools;
using System.Diagnostics;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Tool that generates a turn profile from a rotational face
    /// </summary>
    internal partial class TurnProfileTool : WindowTool, ISelectionPostFilter, IHasToolHints, IHasToolOptions
    {
        #region Constructors and Destructors

        /// <summary>
        /// The handler gets both the window and this tool. The IsEnabled setter enables and
        /// disables it and sets its command handlers, and ExecuteCommand passes its
        /// ConsiderSpunProtrusions value to the command.
        /// </summary>
        public TurnProfileTool(IInteractionWindow window) : base(window)
        {
            handler = new TurnProfileToolHandler(window, this);
        }

        #endregion
        /// <summary>
        /// Array returned by the Properties getter; UpdatePropertyPage rebuilds it on every read.
        /// </summary>
        private OblaLio.DynamicPropertyList[] proxyProperties;
        /// <summary>
        /// Curves that are shown and handed to the command. GenerateTurnProfileCurve sets them to
        /// null first and fills them only after every modeler step has succeeded. SelectionChanged
        /// also clears them when the preselection point is empty.
        /// </summary>
        private ICollection<OblaLio.Geometry.ITrimmedCurve> turnProfileCurves;
        /// <summary>
        /// Filled by SplitCurvesToOneSideOfAxis during curve generation and passed to the command
        /// together with curveOffsetDistance.
        /// </summary>
        private Point3D pointToUseForOffsetCalculation;
        /// <summary>
        /// Plane through the face axis in which the body is sectioned. CreateImprintPlane replaces
        /// it on every generation, and GenerateTurnProfileCurve reports an error and stops when it
        /// is null.
        /// </summary>
        private OblaLio.Geometry.IPlane imprintPlane;
        /// <summary>
        /// Exists only between enabling and disabling the tool. Its ValueChanged event feeds
        /// curveOffsetDistance, and the tool updates it for a hovered face or resets it when no
        /// body is chosen.
        /// </summary>
        private TurnProfileToolDimensioningScheme dimScheme;
        /// <summary>
        /// Last value reported by dimScheme; it holds the default zero until the scheme first
        /// raises ValueChanged.
        /// </summary>
        private double curveOffsetDistance;
        /// <summary>
        /// Face last sent to dimScheme from preselection, so hovering over the same face does not
        /// update it again. PickFace clears it, so the next handled hover updates the scheme even
        /// on the same face.
        /// </summary>
        private INominalFace lastPreselectedNomFace;
        /// <summary>
        /// True only while Click clears the root selection, so SelectionChanged does not regenerate
        /// the profile because of that clearing.
        /// </summary>
        private bool clearingSelection;
        /// <summary>
        /// Body of the picked faces. While it is set, hovering no longer drives dimScheme, and an
        /// offset change regenerates the whole profile instead.
        /// </summary>
        private INominalBody selectedNomBody;
        /// <summary>
        /// Faces picked so far; every pick adds the face if it is absent and removes it if it is
        /// present.
        /// </summary>
        private readonly Set<INominalFace> selectedFaces = new Set<INominalFace>();
        /// <summary>
        /// All faces of selectedNomBody as they were when a pick first landed on that body.
        /// </summary>
        private readonly Set<INominalFace> originalFaces = new Set<INominalFace>();
        /// <summary>
        /// Starts at PickingFaces; Click dispatches on it.
        /// </summary>
        private ToolState state;
        private readonly TurnProfileToolHandler handler;
        /// <summary>
        /// Starts at SelectCylindricalFace and goes back to it when the preselection point is
        /// empty. In SelectAnyFace mode, GetAxis may borrow an axis from another face of the body,
        /// and ControlSelection is true.
        /// </summary>
        private ToolMode mode = ToolMode.SelectCylindricalFace;
        /// <summary>
        /// Coordinate system taken from the alternate selection. When set, CreateImprintPlane lines
        /// the imprint plane up with the coordinate system axis that matches the face axis.
        /// </summary>
        private ICoordinateSystem userSelectedCoordinateSystem;
        private enum ToolMode
        {
            SelectCylindricalFace,
            SelectAnyFace
        }

        /// <summary>
        /// In PickingFaces a click goes through PickFace; in GenerateCurves it only regenerates the
        /// profile.
        /// </summary>
        private enum ToolState
        {
            PickingFaces,
            GenerateCurves
        }
        #region Properties
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            // Each subscription made for true is undone for false, and base.IsEnabled and the
            // handler are switched first. A false must follow a true, because the false branch
            // unsubscribes from and disposes the dimScheme that the true branch created.
            set
            {
                IInteractionWindow window = base.Window;

                base.IsEnabled = value;

                // EnableHandler and SetCommandHandlers switch the handler on or off together with
                // the tool.
                EnableHandler(handler, value);
                this.handler.SetCommandHandlers(value);

                if (value)
                {
                    // Key presses and releases both go to KeyUpDown, which redraws when the
                    // Control key changes.
                    window.KeyDown += KeyUpDown;
                }
                else
                {
                    window.KeyDown -= KeyUpDown;
                }

                if (value)
                {
                    window.KeyUp += KeyUpDown;
                }
                else
                {
                    window.KeyUp -= KeyUpDown;
                }

                if (value)
                {
                    // Before a body is picked, preselection drives the dimension preview on the
                    // hovered face.
                    window.PreselectionChanged += window_PreselectionChanged;
                }
                else
                {
                    window.PreselectionChanged -= window_PreselectionChanged;
                }

                if (value)
                {
                    base.Window.SelectionChanged += SelectionChanged;
                }
                else
                {
                    base.Window.SelectionChanged -= SelectionChanged;
                }

                if (value)
                {
                    ((IHasSelectionPostFilters)base.Window).PushSelectionPostFilter(this, true);
                }
                else
                {
                    ((IHasSelectionPostFilters)base.Window).PopSelectionPostFilter(this, true);
                }

                if (value)
                {
                    // A new scheme is built on every enable and attached to the window's root UI
                    // object.
                    this.dimScheme = new TurnProfileToolDimensioningScheme(window.RootUIObject);
                    this.dimScheme.ValueChanged += this.dimScheme_ValueChanged;
                }
                else
                {
                    this.dimScheme.ValueChanged -= this.dimScheme_ValueChanged;
                    this.dimScheme.Dispose();
                    this.dimScheme = null;
                }

                if (value)
                {
                    ((OblaLio.SessionCore.ISessionCore)Session.Current).Updated += SessionUpdated;
                }
                else
                {
                    ((OblaLio.SessionCore.ISessionCore)Session.Current).Updated -= SessionUpdated;
                }

                if (value)
                {
                    // Undo or redo drops the picked body and faces through
                    // UndoManager_PositionChanged.
                    UndoManagerBase.Instance.PositionChanged +=
                        UndoManager_PositionChanged;
                }
                else
                {
                    UndoManagerBase.Instance.PositionChanged -=
                        UndoManager_PositionChanged;
                }

                if (value)
                {
                    // Only on enable is the spun-protrusion option's value passed on, with this
                    // tool as the source.
                    handler.considerSpunProtrusions.TransferValue(this, value);
                }
            }
        }

        private void dimScheme_ValueChanged(object sender, ValueChangedEventArgs<double> e)
        {
            // The new offset is stored in every case. With a body chosen, the whole profile is
            // regenerated, which also runs the command. Without one, only the dimension on the
            // last hovered face is refreshed. With neither, nothing else happens.
            curveOffsetDistance = e.NewValue;

            if (selectedNomBody != (INominalBody)null)
            {
                GenerateTurnProfileForRendering();
            }
            else
            {
                if (lastPreselectedNomFace != (INominalFace)null)
                {
                    dimScheme.Update(lastPreselectedNomFace, curveOffsetDistance);
                }
            }
        }

        private ToolState State
        {
            get
            {
                return state;
            }
            set
            {
                // An equal value returns early, so the setter only ever assigns a changed value.
                if (value == state)
                {
                    return;
                }

                this.state = value;
            }
        }
        #endregion
        #region Mehod Overrides - OnSelectionChanged
        /// <summary>
        /// Handles the SelectionChanged event of the window control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventArgs">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void SelectionChanged(object sender, SelectionEventArgs eventArgs)
        {
            // The preselection point decides what happens, not the data in eventArgs. An empty
            // point drops the curves and returns to cylindrical-face mode. A point on a nominal
            // face regenerates the profile unless Click is clearing the selection at that moment.
            var testPrsntSelcPoint = ((IHasSelection)this.CurrentContext).PreselectionPoint;

            if (testPrsntSelcPoint.IsEmpty)
            {
                this.TurnProfileCurves = null;
                Mode = ToolMode.SelectCylindricalFace;
                return;
            }

            if (testPrsntSelcPoint.Target is INominalFace && !clearingSelection)
            {
                GenerateTurnProfileForRendering();
            }
        }
        #endregion
        private void window_PreselectionChanged(object sender, System.EventArgs e)
        {
            // Hovering updates the preview only when all three hold: no body is chosen, the tool
            // is picking faces, and there is a current context. The checks return early in that
            // order.
            if (selectedNomBody != (INominalBody)null)
            {
                return;
            }

            if (State != ToolState.PickingFaces)
            {
                return;
            }

            if (this.CurrentContext == (IInteractionContext)null)
            {
                return;
            }

            INominalFace testPrsntlNmnlFace = ((IHasSelection)this.CurrentContext).Preselection as INominalFace;

            // Comparing with lastPreselectedNomFace skips repeated updates while the pointer stays
            // on one face. Moving off all faces keeps the last face recorded, so
            // dimScheme_ValueChanged can still refresh it.
            if (testPrsntlNmnlFace != (INominalFace)null && testPrsntlNmnlFace !=
                this.lastPreselectedNomFace)
            {
                dimScheme.Update(testPrsntlNmnlFace, curveOffsetDistance);
                this.lastPreselectedNomFace = testPrsntlNmnlFace;
            }
        }
        public string Hint
        {
            get
            {
                // Follows NextSelectionAlt, the same flag IsValid uses to switch between face
                // targets and coordinate system targets.
                if (base.Window.NextSelectionAlt)
                {
                    return OblaLio.Properties.HintResources.MfgTurnProfileToolSelectCordinateSystem;
                }

                return OblaLio.Properties.HintResources.MfgTurnProfileToolSelectCylindricalFace;
            }
        }

        private ToolMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                // An equal value returns early; otherwise the mode is just stored.
                if (value == Mode)
                {
                    return;
                }

                this.mode = value;
            }
        }
        #region Method Overrides
        /// <summary>
        /// Determines whether the specified target is valid.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="preselection"><c>true</c> if allowing preselection.</param>
        /// <returns><c>true</c> if the specified target is valid; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// Nominal faces with an axis are valid, or coordinate systems when the alternate selection is active.
        /// </remarks>
        public bool IsValid(IEvaluation target, bool preselection)
        {
            // A null target never passes, whatever mode the window is in.
            if (target == null)
            {
                return false;
            }

            // In normal selection, a target passes only if it is a nominal face with an axis, and
            // its parent body has a non-empty bounding box that the axis line crosses.
            if (!Window.NextSelectionAlt)
            {
                if (!(target is INominalFace nominalFace))
                {
                    return false;
                }

                // GetAxis also honours SelectAnyFace mode here, so in that mode a face without its
                // own axis may pass with an axis borrowed from the chosen body.
                ILine axis = GetAxis(nominalFace);

                if (axis == null)
                {
                    return false;
                }

                INominalBody middleBody = nominalFace.Parent;

                if (middleBody == null)
                {
                    return false;
                }

                // The box is taken with the identity matrix, so it is compared with the axis in
                // the coordinates the face reports.
                Box body_BB = middleBody.GetBoundingBox(Matrix.Identity);

                if (body_BB.IsEmpty)
                {
                    return false;
                }

                double param1;
                double param2;

                // The axis line must cross the body's box, so any plane containing the axis passes
                // through that box and the section has a chance to meet the body.
                if (!body_BB.Intersect(axis, out param1, out param2))
                {
                    return false;
                }

                return true;
            }
            else
            {
                // In alternate selection, only coordinate systems pass. TryGetCoordinateSystem
                // stores the candidate in userSelectedCoordinateSystem. For a preselection check
                // the previous value is put back, so hovering over a coordinate system does not
                // change the choice.
                IFrame originIs;

                ICoordinateSystem newCoordinateSystem;
                ICoordinateSystem previousCoordinateSystem = userSelectedCoordinateSystem;
                if (TryGetCoordinateSystem(target, out newCoordinateSystem, out originIs))
                {
                    if (preselection)
                    {
                        userSelectedCoordinateSystem = previousCoordinateSystem;
                    }

                    return true;
                }
            }

            return false;
        }
        #endregion
        #region Checks for Datum Plane and Coordinate Systems

        /// <summary>
        /// Refreshes the scenes when the Control key is pressed or released.
        /// </summary>
        private void KeyUpDown(object sender, KeyEventArgs e)
        {
            // ControlSelection also reads whether Control is held, so the scenes are redrawn on
            // both press and release.
            if (e.KeyValue == 17)
            {
                Window.UpdateScenes();
            }
        }
        #endregion
        #region Undo Changes

        /// <summary>
        /// Keeps the dimensions in sync when the session is updated.
        /// </summary>
        private void SessionUpdated(object sender, EventArgs eventArgs)
        {
            // Runs on every session update while the tool is enabled, keeping dimScheme in step
            // with the chosen body.
            UpdateDimensions();
        }

        /// <summary>
        /// Clears the selection state when the undo position changes.
        /// </summary>
        private void UndoManager_PositionChanged(object sender, EventArgs e)
        {
            // After an undo or redo, everything kept from earlier picks is dropped. The next pick
            // is then treated as a pick on a new body and refills originalFaces.
            this.selectedNomBody = null;
            this.dimScheme.Reset();
            this.selectedFaces.Clear();
            this.originalFaces.Clear();
        }
        #endregion
        #region Handle Dimensions and Turn Profile
        /// <summary>
        /// Updates the dimensions.
        /// </summary>
        private void UpdateDimensions()
        {
            INominalBody nomBody = selectedNomBody;

            // With no body chosen, the scheme is reset and nothing else is read.
            if (nomBody == null)
            {
                dimScheme.Reset();

                return;
            }

            IOffsetRelationship offset_Undo = null;

            if (offset_Undo != null)
            {
                dimScheme.Update(nomBody, offset_Undo);
            }
            else
            {
                dimScheme.Reset();
            }
        }
        #endregion
        #region Handle Clicks -- IHasClicks.Click
        /// <summary>
        /// Handle the selection Clicks
        /// </summary>
        public void Click()
        {
            // A click in PickingFaces picks the face under the pointer; in GenerateCurves it only
            // rebuilds the profile from the current preselection.
            switch (State)
            {
                case ToolState.PickingFaces:
                    PickFace();
                    break;

                case ToolState.GenerateCurves:

                    GenerateTurnProfileForRendering();
                    break;
            }

            // The root selection is cleared after every click. clearingSelection stays true for
            // that call, and the finally block resets it even if clearing throws, so later
            // SelectionChanged events are handled normally.
            clearingSelection = true;
            try
            {
                ((IHasSelection)((IHasRootContext)base.Window).RootContext).ClearSelection();
            }
            finally
            {
                clearingSelection = false;
            }
        }
        /// <summary>
        /// Called when someone does a click
        /// </summary>
        private void PickFace()
        {
            // Forgetting the last hovered face lets a later handled preselection update dimScheme
            // again, even for the same face.
            this.lastPreselectedNomFace = null;

            if (this.CurrentContext == (IInteractionContext)null)
            {
                return;
            }

            INominalFace pickNmnlFace = ((IHasSelection)this.CurrentContext).Preselection as INominalFace;

            // A click on empty space or on a non-face resets the dimensions only while no body has
            // been chosen; a chosen body keeps its picks.
            if (pickNmnlFace == (INominalFace)null)
            {

                if (selectedNomBody == (INominalBody)null)
                {
                    dimScheme.Reset();
                }

                return;
            }

            // Picking a face toggles it: picking face A twice leaves selectedFaces as it was
            // before the first pick.
            if (selectedFaces.Contains(pickNmnlFace))
            {
                selectedFaces.Remove(pickNmnlFace);
            }
            else
            {
                selectedFaces.Add(pickNmnlFace);
            }

            // A pick on a new body takes that body and its faces; later picks on the same body do
            // not add its faces again.
            if (selectedNomBody != pickNmnlFace.Parent)
            {
                selectedNomBody = pickNmnlFace.Parent;
                originalFaces.Clear();
                originalFaces.AddRange(pickNmnlFace.Parent.Faces);
            }

            // Generation also runs the command; on success the tool stays in PickingFaces, so the
            // next click picks again.
            if (GenerateTurnProfileForRendering())
            {
                State = ToolState.PickingFaces;
            }
        }
        #endregion
        #region Execute Command

        /// <summary>
        /// Executes the turn profile command with the generated curves.
        /// </summary>
        private bool ExecuteCommand()
        {
            // The command is built from the current preselection, so this must run while the face
            // used for generation is still preselected. GetAxis below reads the axis from that
            // same preselection.
            INominalFace selectedFace = ((IHasSelection)CurrentContext).Preselection as
                INominalFace;

            Argument.IsNotNull("selectedFace", selectedFace);

            if (selectedFace == (INominalFace)null)
            {
                return false;
            }

            Argument.IsNotNull("turnProfileCurves", TurnProfileCurves);

            // An empty curve collection runs no command and returns false.
            if (TurnProfileCurves.Count <= 0)
            {
                return false;
            }

            var masterBody = this.selectedNomBody;
            // The command gets the offset distance, the curves, the chosen body, the face axis,
            // the imprint plane, the offset reference point and the spun-protrusion option, and
            // the session executes it.
            var command = new TurnProfileCommand(
                base.Window,
                curveOffsetDistance,
                TurnProfileCurves,
                masterBody,
                GetAxis(),
                imprintPlane,
                PointToUseForOffsetCalculation,
                handler.ConsiderSpunProtrusions);

            Session.Current.ExecuteCommand(command);
            return true;
        }
        #endregion
        #region Generate Curves
        /// <summary>
        /// Generates the turn profile for rendering.
        /// </summary>
        private bool GenerateTurnProfileForRendering()
        {
            // Only a nominal face as preselection starts any work; any other preselection returns
            // true with nothing done. The steps run in a fixed order because each needs the
            // previous result: curve generation needs the plane, and the command needs the curves.
            var preselection = ((IHasSelection)this.CurrentContext).Preselection;

            if (preselection is OblaLio.INominalFace)
            {
                if (!CreateImprintPlane(out imprintPlane))
                {
                    return false;
                }

                if (imprintPlane == (Plane)null)
                {
                    return false;
                }

                if (!GenerateTurnProfileCurve())
                {
                    return false;
                }

                // Because the command runs here, every successful regeneration executes a new
                // TurnProfileCommand, whether it came from a click, a selection change, an offset
                // change or an option change.
                ExecuteCommand();
            }

            return true;
        }
        /// <summary>
        /// Generates the turn profile curve.
        /// </summary>
        private bool GenerateTurnProfileCurve()
        {
            // Clearing first means any early false return leaves no curves from an earlier face
            // behind.
            TurnProfileCurves = null;

            INominalFace nominalFace = ((IHasSelection)this.CurrentContext).Preselection as
                INominalFace;

            Argument.IsNotNull("selectedFace", nominalFace);

            // Each missing input (face, parent body, imprint plane) reports its own status message
            // and ends generation with false.
            if (nominalFace == (INominalFace)null)
            {
                Session.Current.StatusQueue.ReportStatus(
                    OblaLio.Properties.Resources.TurnProfileErrorNoSelectedFace);
                return false;
            }

            INominalBody nominalBody = nominalFace.Parent;

            if (nominalBody == (INominalBody)null)
            {
                Session.Current.StatusQueue.ReportStatus(
                    OblaLio.Properties.Resources.TurnProfileErrorNoSelectedFaceBody);
                return false;
            }

            if (imprintPlane == (IPlane)null)
            {
                Session.Current.StatusQueue.ReportStatus(
                    OblaLio.Properties.Resources.TurnProfileErrorNoImprintPlane);
                return false;
            }

            // Collects the union of all lumps. It stays null when the split yields no lumps, and
            // generation then ends with false.
            Modeler.ISolidBody outsideLineBoxSolid = null;

            ICollection<ITrimmedCurve> compositeCurveHolder = new List<ITrimmedCurve>();
            // A separate model holds the sheets built on the imprint plane. The body is copied
            // through a CopyTracker with the ImportQuick option.
            Modeler.IModel solidModel = Modeler.DefaultModeler.Modeler.CreateModel();
            using (solidModel.CreateSheet(imprintPlane))
            {
                var tracker = new Modeler.CopyTracker(Modeler.TrackerOptions.ImportQuick);

                // Flat sheet body lying in the imprint plane. Imprinting body faces on it produces
                // their section curves in that plane.
                using (
                    var flatImprintSheet = solidModel.CreateSheet(imprintPlane))
                {
                    // All later steps work on this copy, so deleting faces never changes the body
                    // in the document. The using block disposes the copy on every return path.
                    using (
                        var copyMiddleBody = ((Modeler.IBodyOperations<Modeler.ISolidBody>)nominalBody.Form.Body).Copy(
                            tracker))
                    {
                        // The axis of the preselected face serves three purposes: finding coaxial
                        // cylinders, splitting and turning the lumps, and trimming the final
                        // curves to one side.
                        ILine serviceAxis = GetAxis();
                        List<IFace> matchedFaces = new List<IFace>();
                        // Only copied faces whose geometry is a cylinder coincident with the
                        // service axis, and whose orientation is not reversed, are searched for
                        // cuts.
                        foreach (IFace copiedFace in ((Modeler.IBodyWithFacesInternal)copyMiddleBody).Faces)
                        {
                            ICylinder cylinder = ((IHasGeometry)copiedFace).GetGeometry<ICylinder>();

                            if (cylinder != null)
                            {
                                if (Line.Coincident(cylinder.Axis, serviceAxis) &&
                                    !copiedFace.IsReversed)
                                {
                                    matchedFaces.Add(copiedFace);
                                }
                            }
                        }

                        foreach (IFace matchedFace in matchedFaces)
                        {
                            // ToList takes the inner loops before any deletion, because deleting
                            // faces can change the loops of matchedFace. The IsDeleted check skips
                            // loops that an earlier deletion in the same pass removed.
                            foreach (var ll in matchedFace.Loops.Where(l => !l.IsOuter).ToList())
                            {
                                if (ll.IsDeleted)
                                {
                                    continue;
                                }

                                // The first edge of the loop decides. If it is not concave, the
                                // face across it from matchedFace is passed to the helper with the
                                // loop's edges. Any faces the helper returns are deleted from the
                                // copy with healing, so they take no part in the imprint that
                                // follows.
                                var ee = ll.Edges.FirstOrDefault();
                                if (!ee.IsConcave)
                                {
                                    var ff = ee.Faces.FirstOrDefault(f => f != ll.Face);
                                    ICollection<IFace> removeFaces;
                                    if (TurnProfileToolHelper.
                                        FindCutsOnCylindricalProfileFaces(
                                            matchedFace, ff, out removeFaces, ll.Edges) && removeFaces.Any())
                                    {
                                        Modeler.IModelerStatus status = new Modeler.ModelerStatus(true);
                                        ((Modeler.IBodyWithFacesInternal)copyMiddleBody).DeleteFaces(removeFaces, Modeler.HealAction.Fix, null,
                                                                status);
                                    }
                                }
                            }
                        }

                        // All faces of the copy, after the deletions, are imprinted on the sheet.
                        // Each imprinted edge is copied with TrimmedCurve.Copy and collected.
                        foreach (Modeler.IImprintFaceResult imprintFaceResult in
                                    ((Modeler.IBodyWithFacesInternal)copyMiddleBody).ImprintFaces(((Modeler.IBodyWithFacesInternal)copyMiddleBody).Faces,
                                        flatImprintSheet, null, null))
                        {
                            var copiedImprintedTrimmedCurve =
                                TrimmedCurve.Copy((ITrimmedCurve)imprintFaceResult.ImprintedEdge);

                            compositeCurveHolder.Add(copiedImprintedTrimmedCurve);
                        }

                        // The pieces are joined into composite curves, using the squared length
                        // accuracy as the tolerance. The helper then builds solid lumps from them
                        // within the imprint plane, sorted by the side of the axis they lie on.
                        var imprintCurves = Modeler.CompositeCurveHelper.Create(compositeCurveHolder,
                            Accuracy.LengthAccuracySquared);

                        ICollection<Modeler.ISolidBody> lumpsAboveAxis;
                        ICollection<Modeler.ISolidBody> lumpsBelowAxis;
                        TurnProfileToolHelper
                            .SplitCompoundCurvesIntoLumpsAboveAndBelowAxis(serviceAxis,
                                imprintPlane, imprintCurves, out lumpsAboveAxis, out lumpsBelowAxis);

                        // Lumps above the axis are merged into one body. The first is copied and
                        // later ones are united with disjoint results allowed, so lumps that do
                        // not touch can still share one body.
                        foreach (Modeler.ISolidBody lump in lumpsAboveAxis)
                        {
                            if (outsideLineBoxSolid == null)
                            {
                                outsideLineBoxSolid = lump.Copy();
                            }
                            else
                            {
                                var options = new Modeler.BooleanOptions();
                                options.DebugOperation = false;
                                options.AllowDisjoint = true;
                                outsideLineBoxSolid.Boolean(
                                    lump,
                                    Modeler.BooleanOperation.Union, options);
                            }
                        }

                        foreach (Modeler.ISolidBody lump in lumpsBelowAxis)
                        {
                            if (outsideLineBoxSolid == null)
                            {
                                // With nothing above the axis, the first lump below is copied and
                                // turned onto the upper side like the later ones.
                                outsideLineBoxSolid = lump.Copy();
                                outsideLineBoxSolid.Transform(
                                    Matrix.CreateRotationAboutAxis(serviceAxis, Math.PI));
                            }
                            else
                            {
                                // A half turn about the axis and its inverse move every point to
                                // the same place. These lumps therefore land on the same side as
                                // in the first-lump branch before they are united.
                                Matrix rotation1 =
                                    Matrix.CreateRotationAboutAxis(
                                        serviceAxis, Math.PI);
                                lump.Transform(rotation1.Inverse);

                                var options = new Modeler.BooleanOptions();
                                options.DebugOperation = false;
                                options.AllowDisjoint = true;
                                outsideLineBoxSolid.Boolean(
                                    lump,
                                    Modeler.BooleanOperation.Union, options);
                            }
                        }

                        // Dispose of temporary solids
                        foreach (Modeler.ISolidBody lumpAbove in lumpsAboveAxis)
                        {
                            if (!lumpAbove.IsDeleted)
                            {
                                lumpAbove.Dispose();
                            }
                        }

                        foreach (Modeler.ISolidBody lumpBelow in lumpsBelowAxis)
                        {
                            if (!lumpBelow.IsDeleted)
                            {
                                lumpBelow.Dispose();
                            }
                        }


                        if (outsideLineBoxSolid == (Modeler.ISolidBody)null)
                        {
                            return false;
                        }

                        // Imprinting the merged body on the same sheet gives the outline of the
                        // combined region rather than each lump's own outline. The list is created
                        // only when there is at least one imprint result, so it stays null
                        // otherwise.
                        ICollection<ITrimmedCurve> compositeCurveHolder1 = null;
                        foreach (Modeler.IImprintFaceResult imprintFaceResult in
                                    ((Modeler.IBodyWithFacesInternal)outsideLineBoxSolid).ImprintFaces(
                                        ((Modeler.IBodyWithFacesInternal)outsideLineBoxSolid).Faces,
                                        flatImprintSheet,
                                        null, null))
                        {
                            ITrimmedCurve copiedImprintedTrimmedCurve =
                                TrimmedCurve.Copy((ITrimmedCurve)imprintFaceResult.ImprintedEdge);

                            if (compositeCurveHolder1 == null)
                            {
                                compositeCurveHolder1 = new List<ITrimmedCurve>();
                            }

                            compositeCurveHolder1.Add(copiedImprintedTrimmedCurve);
                        }

                        ICollection<ITrimmedCurve> cleanedUpIntersectionCurves = CollectionHelper.Create<ITrimmedCurve>(); 
                        // The helper keeps only the curves on one side of the axis and also yields
                        // pointToUseForOffsetCalculation. On failure the merged body is disposed,
                        // no curves are stored and false is returned.
                        if (!TurnProfileToolHelper.SplitCurvesToOneSideOfAxis(serviceAxis,
                                imprintPlane, compositeCurveHolder1, out cleanedUpIntersectionCurves,
                                out pointToUseForOffsetCalculation))
                        {
                            if (!outsideLineBoxSolid.IsDeleted)
                            {
                                outsideLineBoxSolid.Dispose();
                            }

                            return false;
                        }

                        // outsideLineBoxSolid is disposed of here as well as on the earlier return.
                        TurnProfileCurves = cleanedUpIntersectionCurves;
                        if (!outsideLineBoxSolid.IsDeleted)
                        {
                            outsideLineBoxSolid.Dispose();
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Generates a turn profile curve based on a mesh method.
        /// </summary>
        private bool GenerateTurnProfileCurveMeshMethod()
        {
            TurnProfileCurves.Clear();

            Modeler.IModel solidModel = Modeler.DefaultModeler.Modeler.CreateModel();

            INominalFace selectedFace =
                ((IHasSelection)this.CurrentContext).Preselection as INominalFace;

            var body = this.selectedNomBody.Form.Body;
            Modeler.ISolidBody copyMiddleBody = ((Modeler.IBodyOperations<Modeler.ISolidBody>)body).Copy(
                null);

            using (Modeler.ISolidBody imprintSheet = solidModel.CreateSheet(imprintPlane))
            {
                Point3D outsidePoint;
                ILine axis;

                if (!TurnProfileToolHelper.GetOutsidePointFromMeshedBody(
                        selectedFace, out outsidePoint, out axis))
                {
                    copyMiddleBody.Dispose();
                    return false;
                }

                LineSegment outsideLine =
                    new LineSegment(axis.ProjectPoint(outsidePoint).Point, outsidePoint);

                Plane secondPlane =
                    new Plane(imprintPlane.Origin, axis.Direction, outsideLine.Direction);

                Matrix transform =
                    Matrix.CreateTransformFromPlaneToPlane(imprintPlane, secondPlane);

                IPlane copiedPlane =
                    secondPlane.CreateTransformedCopy(transform);

                using (Modeler.ISolidBody secondSheet = solidModel.CreateSheet(copiedPlane))
                {
                    secondSheet.Transform(transform);

                    Modeler.BooleanOptions options = new Modeler.BooleanOptions();
                    options.DebugOperation = false;
                    options.AllowDisjoint = true;
                    using (var flatImprintSheet =
                        ((Modeler.IBodyOperations<Modeler.ISolidBody>)imprintSheet).Copy(
                        null))
                    {
                        if (!((Modeler.IBodyOperations<Modeler.ISolidBody>)flatImprintSheet).Boolean(
                                secondSheet,
                                Modeler.BooleanOperation.Union, options))
                        {
                            return false;
                        }

                        foreach (Modeler.IImprintFaceResult imprintFaceResult in
                            ((Modeler.IBodyWithFacesInternal)copyMiddleBody).ImprintFaces(
                                ((Modeler.IBodyWithFacesInternal)copyMiddleBody).Faces,
                                flatImprintSheet,
                                null, null))
                        {
                            TurnProfileCurves.Add(TrimmedCurve.Copy(
                                (ITrimmedCurve)imprintFaceResult.ImprintedEdge));
                        }

                        if (!flatImprintSheet.IsDeleted)
                        {
                            flatImprintSheet.Dispose();
                        }
                    }
                }
            }
            if (!copyMiddleBody.IsDeleted)
            {
                copyMiddleBody.Dispose();
            }

            return true;
        }
        /// <summary>
        /// Gets the axis.
        /// </summary>
        private ILine GetAxis()
        {
            // Reads the axis from the preselection at the moment of the call, so callers get the
            // axis of whatever face is currently under the pointer.
            INominalFace nominalFace = ((IHasSelection)this.CurrentContext).Preselection as
                INominalFace;
            return GetAxis(nominalFace);
        }

        /// <summary>
        /// Gets the axis.
        /// </summary>
        /// <param name="passedInFace">The face we want to define the axis for.</param>
        private ILine GetAxis(INominalFace passedInFace)
        {
            // A null face gives a null axis. A face whose geometry has an axis uses that axis.
            // Only in SelectAnyFace mode does a face without one fall back to the faces of
            // selectedNomBody, so that body must already be set in this mode.
            ILine axis = null;

            if (passedInFace == null)
            {
                return axis;
            }

            IHasAxis geometry = ((IGeometric)passedInFace).GetGeometry<IHasAxisGeometry>();

            if (geometry != null)
            {
                axis = geometry.Axis;
            }

            if (axis == null && Mode == ToolMode.SelectAnyFace)
            {
                // Grab the first face that has an axis
                foreach (INominalFace face in selectedNomBody.Faces)
                {
                    IHasAxis faceGeometry = ((IGeometric)face).GetGeometry<IHasAxisGeometry>();

                    if (faceGeometry != null)
                    {
                        axis = faceGeometry.Axis;
                        break;
                    }
                }
            }

            return axis;
        }
        /// <summary>
        /// Get the single non-default coordinate system of the current part.
        /// </summary>
        private ICoordinateSystem GetCoordinateSystem()
        {
            IPart part = null;
            IDesignContext context = base.Window.GetActiveContext<IDesignContext>();

            if (context != null)
            {
                var evaluation = ((IHasSelection)context).SingleSelection;
                if (evaluation != null)
                {
                    evaluation = Occurrence.GetMaster<IEvaluation>(evaluation);
                    IComponent component = evaluation as IComponent;
                    if (component != null)
                    {
                        part = component.Source;
                    }
                    else
                    {
                        part = evaluation.GetParentOrSelf<IPart>();
                    }
                }
                else
                {
                    part = context.MasterPart;
                }
            }

            ICoordinateSystem retval = null;
            foreach (ICoordinateSystem cs in ((IEvaluation)part).GetChildren<ICoordinateSystem>())
            {
                if (!cs.IsDefault)
                {
                    if (retval != null)
                    {
                        retval = null;
                        break;
                    }

                    retval = cs;
                }
            }

            return retval;
        }
        /// <summary>
        /// Tries to get the coordinate system.
        /// </summary>
        private bool TryGetCoordinateSystem(
            IEvaluation           altSelection,
            out ICoordinateSystem coordinateSystem,
            out IFrame            origin)
        {
            origin           = null;
            // Besides reporting, this stores the coordinate system as the user's choice, so
            // IsValid sets the orientation when it checks a picked target.
            coordinateSystem = altSelection as ICoordinateSystem;

            if (coordinateSystem != null)
            {
                origin                  = ((IFramedEvaluation)coordinateSystem).Frame;
                userSelectedCoordinateSystem = coordinateSystem;
                return true;
            }

            // Any target that is not a coordinate system returns false with a null origin and
            // leaves userSelectedCoordinateSystem unchanged.
            return false;
        }
        #endregion
        #region Datum Checks
        /// <summary>
        /// Checks whether the imprint plane contains the axis of the selected face.  If it does not, the active
        /// datum is cleared and deselected and the imprint plane is reset.
        /// </summary>
        private bool IsDatumPlaneOnBodyTryToFixIfNot(INominalFace selectedFace)
        {
            if (selectedFace != (INominalFace)null)
            {
                if (imprintPlane == (IPlane)null)
                {
                    imprintPlane = DynamicDatumTool.GetAnnotationPlane(base.Window) as Plane;
                }

                if (imprintPlane == (Plane)null)
                {
                    return false;
                }

                IHasAxis geomAxis = ((IGeometric)selectedFace).GetGeometry<IHasAxisGeometry>();
                ILine axis = null;

                if (geomAxis != (IHasAxis)null)
                {
                    axis = geomAxis.Axis;
                }
                else
                {
                    return false;
                }

                // Check that active plane contains the axis origin.  If it does, we are done.
                if (imprintPlane.ContainsPoint(((IHasOrigin)axis).Origin))
                {
                    return true;
                }

                IInteractionWindow window = InteractionWindow.ActiveWindow;

                if (window == (IInteractionWindow)null)
                {
                    return false;
                }

                // Get preselected object and active datum
                IInteractionContext context = window.RootContext;
                if (context != (IInteractionContext)null && InteractionWindow.ActiveWindow.ActiveDatum != (IDatum)null)
                {
                    IDatum activeDatum = InteractionWindow.ActiveWindow.ActiveDatum;
                    IDatum currentPreselection = ((IHasSelection)context).PreselectionOrSingleSelection as IDatum;
                    IDatum preselectedDatum = currentPreselection ?? activeDatum;

                    // Clear the active datum
                    InteractionWindow.ActiveWindow.ActiveDatum = (IDatum)null;

                    // Refresh window since we just changed active datum
                    InteractionWindow.ActiveWindow.UpdateScenes(UpdateSceneType.Datums, false, false);

                    ((IHasSelection)context).Deselect(preselectedDatum);

                    imprintPlane = null;

                    return true;
                }
            }
            return false;
        }
        #endregion
        #region Curve Manipulation
        private ICollection<ITrimmedCurve> OffsetIntersectionCurves(ICollection<ITrimmedCurve> intersectionCurvesToKeep, Point3D pointToUseForOffsetCalculation, ILine axis)
        {
            double useOffsetDistance = curveOffsetDistance;

            if (useOffsetDistance > 0)
            {
                var chainsToOffset = CurveChain.Create(
                    intersectionCurvesToKeep,
                    Accuracy.LengthAccuracy);

                ICollection<ITrimmedCurve> offsetIntersectionCurves =
                    Modeler.OffsetHelper.OffsetChains(
                        useOffsetDistance,
                        pointToUseForOffsetCalculation,
                        false,
                        Modeler.OffsetCurveGapType.Round,
                        chainsToOffset,
                        imprintPlane);
                if (offsetIntersectionCurves.Count >= 1)
                {
                    intersectionCurvesToKeep = offsetIntersectionCurves;
                }
            }

            return intersectionCurvesToKeep;
        }

        #endregion
        #region Task Delay
        private System.Threading.Tasks.Task Delay(int milliseconds)
        {
            TaskCompletionSource<bool> tcs =
                new TaskCompletionSource<bool>();

            var timer = new System.Timers.Timer();
            timer.Elapsed +=
                (obj, args) => tcs.TrySetResult(true);
            timer.Interval = milliseconds;
            timer.AutoReset = false;
            timer.Start();

            return tcs.Task;
        }
        #endregion Task Delay
        #region Imprint Plane - Creation Stuff
        /// <summary>
        /// Creates the imprint plane through the axis of the selected face.  Sends back the plane if successful.
        /// </summary>
        /// <param name="newImprintPlane">The new imprint plane.</param>
        /// <returns>True, the plane is created.</returns>
        private bool CreateImprintPlane(out OblaLio.Geometry.IPlane newImprintPlane)
        {
            newImprintPlane = null;

            // Like the other generation steps, the plane is based on the current preselection;
            // without a nominal face there, no plane is made.
            INominalFace selectedFace = ((IHasSelection)this.CurrentContext).Preselection as
                INominalFace;

            if (selectedFace == (INominalFace)null)
            {
                return false;
            }

            ILine axis = GetAxis(selectedFace);

            if (axis == null)
            {
                return false;
            }

            var selectedCoordinateSystem = userSelectedCoordinateSystem;

            // Each coordinate system axis is compared with the face axis as a line through the
            // system's origin. A match with X gives the plane spanned by the face axis and DirY, a
            // match with Y uses DirZ, and a match with Z uses DirX. For example, a face axis lying
            // on the Z line gives the plane through the face axis that contains DirX. When more
            // than one comparison matches, the later switch overwrites the earlier plane.
            if (selectedCoordinateSystem != null)
            {
                GeometryComparison comp1 =
                    Line.CompareLines(axis, new Line(selectedCoordinateSystem.Origin,
                        selectedCoordinateSystem.DirX));
                GeometryComparison comp2 =
                    Line.CompareLines(axis, new Line(selectedCoordinateSystem.Origin,
                        selectedCoordinateSystem.DirY));
                GeometryComparison comp3 =
                    Line.CompareLines(axis, new Line(selectedCoordinateSystem.Origin,
                        selectedCoordinateSystem.DirZ));

                switch (comp1)
                {
                    case GeometryComparison.Coincident:
                    case GeometryComparison.Opposite:
                    case GeometryComparison.Subset:
                        newImprintPlane = new OblaLio.Geometry.Plane(axis.Origin, axis.Direction,
                            selectedCoordinateSystem.DirY);
                        break;
                }

                switch (comp2)
                {
                    case GeometryComparison.Coincident:
                    case GeometryComparison.Opposite:
                    case GeometryComparison.Subset:
                        newImprintPlane = new OblaLio.Geometry.Plane(axis.Origin, axis.Direction,
                            selectedCoordinateSystem.DirZ);
                        break;
                }

                switch (comp3)
                {
                    case GeometryComparison.Coincident:
                    case GeometryComparison.Opposite:
                    case GeometryComparison.Subset:
                        newImprintPlane = new OblaLio.Geometry.Plane(axis.Origin, axis.Direction,
                            selectedCoordinateSystem.DirX);
                        break;
                }
            }

            // With no coordinate system, or no axis match, TurnProfileCommand.CreateSlicePlane
            // builds the plane from the axis and the approximate point where the preselection was
            // hit.
            if (newImprintPlane == (Plane)null)
            {
                newImprintPlane = TurnProfileCommand.CreateSlicePlane(axis,
                    ((IHasSelection)this.CurrentContext).PreselectionHit
                        .ApproximatePoint);
            }

            if (newImprintPlane != (Plane)null)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Creates the imprint plane on a cylinder, cone, torus or sphere.
        /// </summary>
        private bool CreateImprintPlaneOld(out Plane imprintPlane)
        {
            imprintPlane = null;

            INominalFace selectedFace =
                ((IHasSelection)this.CurrentContext).Preselection as INominalFace;
            if (selectedFace == (INominalFace)null)
            {
                return false;
            }

            ICylinder cylinder = ((IGeometric)selectedFace).GetGeometry<ICylinder>();
            ICone cone = ((IGeometric)selectedFace).GetGeometry<ICone>();
            ITorus torus = ((IGeometric)selectedFace).GetGeometry<ITorus>();
            ISphere sphere = ((IGeometric)selectedFace).GetGeometry<ISphere>();

            if (((IGeometric)selectedFace).GetGeometry<IHasAxisGeometry>() != (IHasAxisGeometry)null)
            {
                if (cylinder != null)
                {
                    imprintPlane = new OblaLio.Geometry.Plane(cylinder.Origin,
                        Direction.DirX);
                    return true;
                }

                if (cone != null)
                {
                    imprintPlane = new OblaLio.Geometry.Plane(cone.Origin, Direction.DirX);
                    return true;
                }

                if (torus != null)
                {
                    imprintPlane = new OblaLio.Geometry.Plane(torus.Origin, Direction.DirX);
                    return true;
                }

                if (sphere != null)
                {
                    imprintPlane = new OblaLio.Geometry.Plane(sphere.Origin, Direction.DirX);
                    return true;
                }
            }

            return false;
        }


        #endregion
        #region Public Properties

        /// <summary>
        /// Written by GenerateTurnProfileCurve and SelectionChanged, read by ExecuteCommand before
        /// it builds the command.
        /// </summary>
        public ICollection<ITrimmedCurve> TurnProfileCurves { get => turnProfileCurves; set => turnProfileCurves = value; }
        public Point3D PointToUseForOffsetCalculation { get => pointToUseForOffsetCalculation; set => pointToUseForOffsetCalculation = value; }
        #endregion
        #region Method Overrides
        public static Direction SetPlaneNormalInPositiveDirection(Direction perpendicularDirection)
        {
            // Flips the direction so that its largest component, by absolute value, is positive;
            // the magnitude is unchanged. For example, (0.2, -0.9, 0.4) has Y as its largest
            // component with a negative dot product, so it becomes (-0.2, 0.9, -0.4). When two
            // components tie for the largest, no comparison is strictly greater, so the direction
            // comes back unflipped; (-0.6, -0.6, 0.3) is one such case.
            var directionDotX = Math.Abs(Vector.Dot(perpendicularDirection, Direction.DirX));
            var directionDotY = Math.Abs(Vector.Dot(perpendicularDirection, Direction.DirY));
            var directionDotZ = Math.Abs(Vector.Dot(perpendicularDirection, Direction.DirZ));

            if ((directionDotX > directionDotY) && (directionDotX > directionDotZ))
            {
                if (Vector.Dot(perpendicularDirection, Direction.DirX) < 0.0)
                {
                    perpendicularDirection = -perpendicularDirection;
                }
            }
            else
            {
                if (directionDotY > directionDotZ && directionDotY > directionDotX)
                {
                    if (Vector.Dot(perpendicularDirection, Direction.DirY) < 0.0)
                    {
                        perpendicularDirection = -perpendicularDirection;
                    }
                }

                if (directionDotZ > directionDotX && directionDotZ > directionDotY)
                {
                    if (Vector.Dot(perpendicularDirection, Direction.DirZ) < 0.0)
                    {
                        perpendicularDirection = -perpendicularDirection;
                    }
                }
            }

            return perpendicularDirection;
        }
        #endregion
        public DynamicPropertyList[] Properties
        {
            get
            {
                // Rebuilds the array on every read before returning it.
                UpdatePropertyPage();

                return this.proxyProperties;
            }
        }

        public event EventHandler PropertiesChanged;

        public virtual void OnPropertiesChanged(EventArgs e)
        {
            // Raises PropertiesChanged with this tool as sender; with no handler attached, nothing
            // happens.
            if (PropertiesChanged != (EventHandler)null)
            {
                PropertiesChanged(this, e);
            }
        }

        private void UpdatePropertyPage()
        {
            // The list gets no entries, so the array is always empty.
            List<DynamicPropertyList> listProxies = new List<DynamicPropertyList>();

            this.proxyProperties = listProxies.ToArray();
        }

        public bool Ignore
        {
            get
            {
                return false;
            }
        }

        public bool HandlePropertiesChanged(
            IList<Pair<PropertyData, object>> delegateList)
        {
            return false;
        }

        public SelectionBucket NextSelectionBucket
        {
            get
            {
                // All picks go into the primary selection bucket.
                return SelectionBucket.Primary;
            }
        }

        public bool? ControlSelection
        {
            get
            {
                // True in SelectAnyFace mode or while Control is held, false otherwise; it never
                // returns null.
                var buttonSelect = (Mode == ToolMode.SelectAnyFace) ||
                    ModifierKeyHelper.IsPressed(Keys.Control);

                return buttonSelect;
            }
        }

        #region Debug Tools

        /// <summary>
        /// Because of the Conditional attribute, calls to this method are compiled only when DEBUG
        /// is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebugCuttingSurfaces(
            INominalBody nomBodyOcc,
            ICollection<ISurface> cuttingSurfaces)
        {
            Box body_BB = nomBodyOcc.GetBoundingBox(Matrix.Identity);
            Matrix mat = TransformOcc.GetTransformFromMaster(nomBodyOcc);

            foreach (ISurface sf_OCC in cuttingSurfaces)
            {
                {
                    IPlane plane_OCC = sf_OCC as IPlane;

                    if (plane_OCC != (IPlane)null)
                    {
                        IPlane plane_WS1 = plane_OCC.CreateTransformedCopy(mat);
                        BoxUV uvBox = BoxUV.Empty;

                        foreach (Point3D pt in body_BB.Corners)
                        {
                            BoxUV bb = new BoxUV(plane_WS1.ProjectPoint(pt).Param);

                            uvBox = BoxUV.Unite(uvBox, bb);
                        }
                    }
                }
            }
        }
        #endregion

        #region IHasToolOptions Members

        /// <summary>
        /// The tool options group for this tool.
        /// </summary>
        private TurnProfileToolOptionsGroup optionsGroup;

        /// <summary>
        /// Creates or removes the tool options group on the tool options panel for this tool.
        /// </summary>
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // Enabling creates a new group, subscribes to it and then refreshes the panel through
            // UpdateInputs. Disabling unsubscribes and disposes the group made by the last enable,
            // so a disable must follow an enable.
            if (enable)
            {
                optionsGroup = new TurnProfileToolOptionsGroup(optionsPanel, this);
            }

            if (enable)
            {
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else
            {
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }

            if (!enable)
            {
                optionsGroup.Dispose();
            }

            if (enable)
            {
                optionsGroup.UpdateInputs();
            }
        }

        void optionsGroup_ValueChanged(object sender, System.EventArgs e)
        {
            // Any option change regenerates the profile for the current preselection, and scenes
            // are redrawn only when that succeeds.
            if (GenerateTurnProfileForRendering())
            {
                Window.UpdateScenes();
            }
        }

        /// <summary>
        /// Dynamic tool option groups that are shared between tools cannot support multiple instances.
        /// </summary>
        public bool Locked
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Occurs when the settings need to be reset the to defaults
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Propagates the Reset event.
        /// </summary>
        public void ResetToolGuide()
        {
            // Raises Reset with an empty argument only when a handler is attached.
            if (Reset != (EventHandler)null)
            {
                this.Reset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// A control to be used in place of the tool options.
        /// </summary>
        UserControl IHasToolOptions.OptionsPanel
        {
            get
            {
                // No replacement control is supplied, so the tool uses the options group built in
                // InitializeToolOptions.
                return null;
            }
        }

        /// <summary>
        /// The name of the options panel to use.
        /// </summary>
        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return (string)string.Empty;
            }
        }

        /// <summary>
        /// Occurs when the panel instance is changed.
        /// </summary>
        public event EventHandler PanelChanged;

        /// <summary>
        /// Propagates the PanelChanged event.
        /// </summary>
        private void OnPanelChanged(EventArgs e)
        {
            // Raises PanelChanged with this tool as sender only when a handler is attached.
            if (PanelChanged != (EventHandler)null)
            {
                this.PanelChanged(this, e);
            }
        }

        /// <summary>
        /// A dynamic tool options group for the TurnProfileTool.
        /// </summary>
        private sealed partial class TurnProfileToolOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            /// <summary>
            /// The option for considering spun protrusions.
            /// </summary>
            private readonly ICheckBoxOption considerSpunProtrusions;

            /// <summary>
            /// Panel the group was built on, kept so UpdateInputs can refresh it.
            /// </summary>
            private readonly IDynamicToolOptionsPanel panel;

            public TurnProfileToolOptionsGroup(IDynamicToolOptionsPanel panel, TurnProfileTool tool)
                : base(panel)
            {
                this.panel = panel;
                // The checkbox is created from its key name and added to the group's sub-items, so
                // it appears under this group's header.
                this.considerSpunProtrusions = CreateCheckBox("TurnProfileToolConsiderSpunProtrusions");
                SubItems.Add(this.considerSpunProtrusions);
            }

            public void UpdateInputs()
            {
                // Refreshes the whole panel this group was built on, not just this group.
                this.panel.Refresh();
            }

            protected override string HeaderText
            {
                get
                {
                    return OblaLio.Properties.Resources.TurnProfileToolOptionsGroupHeader;
                }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return OblaLio.Properties.ImageResources.ToolOptionsHeader16;
                }
            }
        }
        #endregion
    }
}
