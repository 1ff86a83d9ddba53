#region Using
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;

#endregion

namespace OblaLio.UserInterface
{

    public partial class DimensionTool
    {
        /// <summary>
        /// Class that handles all of the Workflow Data for Creating Dimensions.
        /// </summary>
        public partial class DimensionWorkflowManager : AbstractMouseInteractionHandler, ICustomRender, IDimensionWorkflowManager
        {
            /// <summary>
            /// Current and previous states of the workflow; MoveToState keeps both up to date.
            /// </summary>
            private IDimensionStateHandle currentState;
            private IDimensionStateHandle previousState;

            /// <summary>
            /// Curves derived from the first and second picked references.
            /// </summary>
            private IDerivedProjectedTrimmedCurve firstReference;
            private IDerivedProjectedTrimmedCurve secondReference;

            // dragging a note on dimension curve
            private OblaLio.Annotations.INote draggedNote;

            // pool of first curve references
            private ICollection<DerivedGeometryPickResult> firstPool;
            // pool of second curve references
            private ICollection<DerivedGeometryPickResult> secondPool;

            // referenced bodies
            private IEvaluation firstPickedEvaluation;
            private IEvaluation secondPickedEvaluation;

            // these are for shoulder note
            private IGeneralNoteShoulderHandleBox shoulderHandle;
            private Point3D anchorPointForDragging;
            private IDimensionCurveHandle dimensionCurveHandle;
            private IDimensionExtensionLineHandle dimensionExtensionPointHandle;
            private IDimensionExtensionCurveHandle dimensionExtensionLineHandle;

            /// <summary>
            /// Part that was active before SetActivePartRootPart, so RestoreActivePart can put it
            /// back.
            /// </summary>
            private IPart saveCurrentPart;

            // boolean for if the camera has been called
            private bool calledAutoScale;

            // dimension context for this new dimension
            private DimensionUIContext dimensionContext;

            private IDimensionPresentation dimensionPresentation;

            // owning tool
            private DimensionTool tool;

            // THESE NEED TO BE SAVED AND USED DURING DRAGS
            // The whole dimension needs to move together. 
            // We need to do some work to figure out what the dimension thinks it moved by then update for others

            // for the case where we drag the extension point handle
            private IVirtualSharpExtensionPointHandle virtualSharpExtensionHandle;

            // for the case where we drag the extension jog handle
            private IDimensionExtensionLineJogHandle dimensionJogPoint;

            // When dragging a segment, hold onto it for highlighting
            private IDimensionExtensionCurveHandle draggedJogSegment;

            // Nullable LineSegmentPicked, LineSegment typically picked by evaluations instead
            private Nullable<DerivedGeometryPickResult> lineSegmentPickRes;

            // pick result for picked linesegment
            private Nullable<DerivedGeometryPickResult> pickedLineSegmentPickRes;

            // preview segments for virtual dimension framework
            private LineSegment[] previewVirtualSegments;

            // Keep this around to check if we are between jog points
            private int draggedSegmentEndPointIndex = -1;

            private Point3D firstCursorPosition;
            private Point3D secondCursorPosition;

            ///<summary>Keep local to state that processed ZigZag drags</summary>
            private IDimensionBreakZigZagHandle draggedZigZagHandle;

            /// <summary>
            /// Exposed to journal validation through TryGetJournalValidateClass on the tool.
            /// </summary>
            private CreateDimensionCommand mostRecentCreateDimensionCommand;

            // same as dimension orientation, but keep until the end of the dimension creation
            private Nullable<OblaLio.AlignmentDirection> dimensionOrientation;
            /// <summary>
            /// Orientation flags for each reference; null means not yet decided.
            /// </summary>
            private Nullable<bool> firstRefOrientation;
            private Nullable<bool> secondRefOrientation;

            #region Properties

            public IDimensionBreakZigZagHandle DraggedZigZagHandle
            {
                get
                {
                    return draggedZigZagHandle;
                }
                set
                {
                    draggedZigZagHandle = value;
                }
            }

            public Point3D FirstCursorPosition
            {
                get
                {
                    return firstCursorPosition;
                }
                set
                {
                    firstCursorPosition = value;
                }
            }

            public Point3D SecondCursorPosition
            {
                get
                {
                    return secondCursorPosition;
                }
                set
                {
                    secondCursorPosition = value;
                }
            }

            public CreateDimensionCommand MostRecentCreateDimensionCommand
            {
                get
                {
                    return mostRecentCreateDimensionCommand;
                }
                set
                {
                    mostRecentCreateDimensionCommand = value;
                }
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

                    // Disabling always exits the current state, so CurrentState must be non-null
                    // by the time the manager is disabled.
                    if (value == false)
                    {
                        // Exit the current state
                        CurrentState.Exit(this);
                    }

                    // If the workflow manager is enabled
                    if (value == true && calledAutoScale == false)
                    {
                        // Autoscale runs only on the first enable; the flag stops later enables
                        // from moving the camera again.
                        Autoscale3DWindowCommand.JournalInvoke(Window);
                        calledAutoScale = true;
                    }
                }
            }
            public DimensionWorkflowManager(IInteractionWindow window, DimensionTool tool) : base(window)
            {
                this.tool = tool;
            }

            /// <summary>
            /// Builds a manager that drags a dimension text note; returns null when there is no
            /// note, no preselection hit, or the note is not dimension text.
            /// </summary>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, INote note)
            {
                if (window == null || note == null)
                {
                    return null;
                }

                // The drag begins where the preselection hit lies, so it cannot start without a
                // non-empty hit.
                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                // make sure we aren't dragging around the incorrect note.
                // we don't know very much about who called this TryCreate, so we have to double check the note here.
                if( !DimensionTextHelper.IsDimensionTextNote( note ) )
                {
                    return null;
                }

                return new DimensionWorkflowManager(window, note, currentPreselectionHit);
            }

            private DimensionWorkflowManager(IInteractionWindow window, INote note, SelectionHit currentPreselectionHit)
                : base(window)
            {
                // The note is set before MoveToState, so the drag state can read it when it is
                // entered.
                DraggedNote = note;

                FirstProjectedPickPoint = currentPreselectionHit.ApproximatePoint;

                MoveToState(new DimensionToolDragNoteState(window));
            }

            /// <summary>
            /// Builds a manager that drags a dimension break zigzag handle; null without a handle
            /// or a preselection hit.
            /// </summary>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IDimensionBreakZigZagHandle zigzagHandle)
            {
                if (window == null || zigzagHandle == null)
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                return new DimensionWorkflowManager(window, zigzagHandle, currentPreselectionHit);
            }

            private DimensionWorkflowManager(IInteractionWindow window, IDimensionBreakZigZagHandle zigzagHandle, SelectionHit currentPreselectionHit)
                : base(window)
            {
                // The handle and pick point are set before the state is entered, since Enter may
                // read them.
                DraggedZigZagHandle = zigzagHandle;

                FirstProjectedPickPoint = currentPreselectionHit.ApproximatePoint;

                MoveToState(new DimensionToolDragZigZagHandleState(window));
            }

            /// <summary>
            /// Builds a manager that drags a note shoulder; the cursor ray is projected into the
            /// note's own plane to give the start point.
            /// </summary>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IGeneralNoteShoulderHandleBox shoulderHandle, ILine currentCursorRay)
            {
                if (window == null || shoulderHandle == null || currentCursorRay == null)
                {
                    return null;
                }

                INote dimensionNote = shoulderHandle.Note;
                if (dimensionNote == null || dimensionNote.Frame == null)
                {
                    return null;
                }
                // The note plane is built from the note frame's origin and X and Y axes.
                IPlane notePlane = new Plane(dimensionNote.Frame.Origin, dimensionNote.Frame.DirX, dimensionNote.Frame.DirY);
                Point3D ptInNotePlane;
                // Fails when the ray does not meet the note plane, for example when it runs
                // parallel to it.
                if (!notePlane.TryGetPointInPlane(currentCursorRay, out ptInNotePlane))
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                // Passes both the point in the note plane and the approximate point of the
                // preselection hit.
                return new DimensionWorkflowManager(window, shoulderHandle, dimensionNote, ptInNotePlane, currentPreselectionHit.ApproximatePoint);
            }

            ///<summary>
            ///Dragging a dimension curve to another location in dynamic datum space
            ///</summary>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IDimensionCurveHandle dimensionCurveHandle)
            {
                if (window == null || dimensionCurveHandle == null)
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                return new DimensionWorkflowManager(window, dimensionCurveHandle, currentPreselectionHit.ApproximatePoint);
            }

            /// <summary>
            /// A note shoulder dragged in its note's plane: the drag moves from the cursor's point in
            /// that plane.
            /// </summary>
            private DimensionWorkflowManager(IInteractionWindow window, IGeneralNoteShoulderHandleBox shoulderHandle, INote dimensionNote, Point3D ptInNotePlane, Point3D approximatePoint) : base(window)
            {
                ShoulderHandle = shoulderHandle;
                DraggedNote = dimensionNote;
                AnchorPointForDragging = ptInNotePlane;

                FirstProjectedPickPoint = approximatePoint;

                MoveToState(new DimensionToolDragDimensionShoulderState(window));
            }

            private DimensionWorkflowManager(IInteractionWindow window, IDimensionCurveHandle dimensionCurveHandle, Point3D approximatePoint) : base(window)
            {
                this.DimensionCurveHandle = dimensionCurveHandle;

                FirstProjectedPickPoint = approximatePoint;

                MoveToState(new DimensionToolDragDimensionCurveState(window));
            }

            ///<summary>
            ///Dragging the extension point handle around to a new location
            ///</summary>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IDimensionExtensionLineHandle dimensionExtensionPointHandle)
            {
                if (window == null || dimensionExtensionPointHandle == null)
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                // Every handle-drag factory follows the same pattern: null checks, a non-empty
                // preselection hit, then a private constructor that enters the matching drag
                // state.
                return new DimensionWorkflowManager(window, dimensionExtensionPointHandle, currentPreselectionHit.ApproximatePoint);
            }

            private DimensionWorkflowManager(IInteractionWindow window, IDimensionExtensionLineHandle dimensionExtensionPointHandle, Point3D approximatePoint) : base(window)
            {
                DimensionExtensionPointHandle = dimensionExtensionPointHandle;

                FirstProjectedPickPoint = approximatePoint;

                MoveToState(new DimensionToolDragDimensionExtensionLineState(window));
            }

            /// <summary>
            /// TryCreate a manager from a given jog handle.
            /// </summary>
            /// <param name="window">window</param>
            /// <param name="jogHandle">jog handle to be manipulated</param>
            /// <returns>return a manager for processing the jog handle manipulation</returns>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IDimensionExtensionLineJogHandle jogHandle)
            {
                if (window == null || jogHandle == null)
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                return new DimensionWorkflowManager(window, jogHandle, currentPreselectionHit.ApproximatePoint);
            }

            private DimensionWorkflowManager(IInteractionWindow window, IDimensionExtensionLineJogHandle jogHandle, Point3D approximatePoint) : base(window)
            {
                DimensionJogPoint = jogHandle;

                FirstProjectedPickPoint = approximatePoint;

                MoveToState(new DimensionToolDragDimensionJogPointState(window));
            }

            /// <summary>
            /// TryCreate a manager from a given virtual sharp extension point handle.
            /// </summary>
            /// <param name="window">window</param>
            /// <param name="virtualSharpExtensionPointHandle">virtual sharp extension point handle to be manipulated</param>
            /// <returns>return a manager for processing the handle manipulation</returns>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IVirtualSharpExtensionPointHandle virtualSharpExtensionPointHandle)
            {
                if (window == null || virtualSharpExtensionPointHandle == null)
                {
                    return null;
                }

                SelectionHit currentPreselectionHit = window.RootContext.PreselectionHit;
                if (currentPreselectionHit == null || currentPreselectionHit.IsEmpty)
                {
                    return null;
                }

                return new DimensionWorkflowManager(window, virtualSharpExtensionPointHandle, currentPreselectionHit.ApproximatePoint);
            }

            private DimensionWorkflowManager(IInteractionWindow window, IVirtualSharpExtensionPointHandle virtualSharpExtensionPointHandle, Point3D approximatePoint) : base(window)
            {
                VirtualSharpExtensionPointHandle = virtualSharpExtensionPointHandle;

                FirstProjectedPickPoint = approximatePoint;

                MoveToState(new DimensionToolDragVirtualSharpExtensionLineState(window));
            }

            #region Line Segment LineSegment Picking

            /// <summary>
            /// An extension line segment dragged between its jogs: the segment state starts from the
            /// press ray (its point on the annotation plane is the first pick point) and then takes
            /// the current ray, as the note leader's segment drag starts.
            /// </summary>
            private DimensionWorkflowManager(IInteractionWindow window, IDimensionExtensionCurveHandle wholeExtensionLine, ILine ray, ILine firstRay, Point3D projectedPickPoint, int pickedSegmentIndex) : base(window)
            {
                DraggedJogSegment = wholeExtensionLine;
                DraggedSegmentEndPointIndex = pickedSegmentIndex;

                FirstProjectedPickPoint = projectedPickPoint;

                MoveToState(new DimensionToolDragDimensionSegmentState(window));
                ((IInteractionHandler)CurrentState).MouseDown(firstRay);
                ((IInteractionHandler)CurrentState).MouseMoved(ray);
            }


            /// <summary>
            /// For when we hover over a jog handle, this tells us if we are also hoving over a segment to activate
            /// two-point manipulation behavior for when we drag a jog handle where its existing neighbours make the wedge.
            /// </summary>
            /// <param name="window">host window active</param>
            /// <param name="wholeExtensionLine">A whole extension composed of the unsplit virtual points</param>
            /// <param name="ray">aperature piloted along the N - 1 bisector of extension curve points per N jog points </param>
            /// <param name="firstRay">original ray of hit to use as base for distance only</param>
            /// <returns>Whether we hit 2 line segments, meaning we should activate the State , 1 would mean we won't and the main DimensionWorkflowFramework will handle it</returns>
            public static DimensionWorkflowManager TryCreate(IInteractionWindow window, IDimensionExtensionCurveHandle wholeExtensionLine, ILine ray, ILine firstRay)
            {
                // Returns a segment drag manager only when the first ray hits a segment of the
                // whole extension line chain; otherwise null, and the other handle logic takes
                // over.
                if (window == null || wholeExtensionLine == null || ray == null || firstRay == null)
                    return null;

                GraphicsScene activeView = window.ActiveView;
                if (activeView == null)
                    return null;

                IDimensionGraphics dimensionGraphics = wholeExtensionLine.Parent;
                if (dimensionGraphics == null)
                    return null;

                // need the dimension plane to project stuff onto it
                IPlane plane = LeaderHelper.GetAnnotationPlaneFromEvaluation(dimensionGraphics.Parent);

                if (plane == null)
                    return null;

                // center point of click. Need for lots

                Point3D projectedPickPoint;
                // The pick point is projected into the dimension's annotation plane; with no
                // intersection there is nothing to drag.
                if (!plane.TryGetPointInPlane(firstRay, out projectedPickPoint))
                    return null; // nothing to do if we weren't able to get a point in the annotation place


                // half line width of default dimension curve line width for screen size
                double hitRadius = activeView.CalculateHitRadius(firstRay);

                // lineWeight for dimension curve in map presentation
                double lineWidth;
                Nullable<double> weightAsPixels;
                double defaultWeightSize;
                // Reads the effective thin line weight of the dimension in this view, which sets
                // the selection width.
                OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, dimensionGraphics.Parent, activeView == null ? null : activeView.VisualOverrides, null, false, out lineWidth, out weightAsPixels, out defaultWeightSize);
                Nullable<double> selectionWidth = lineWidth;
                // A zero line width turns into a null selection width, so only the hit radius
                // counts for the pick.
                if (Accuracy.LengthIsZero(lineWidth))
                    selectionWidth = null;

                Point3D[] extensionLinePolyChainPoints;
                if (!wholeExtensionLine.TryGetExtensionLineChains(out extensionLinePolyChainPoints))
                    return null;

                // try to get the segment based on the points we were provided
                int pickedSegmentIndex;
                Point3D segmentPickPoint;
                // Sends the unsplit chain points, so a hit finds the whole segment between jog
                // points and not the split wedge corners.
                if (NoteLeaderTool.TryGetPolylineSegmentInformation(firstRay, activeView.ScreenDirZ, hitRadius, selectionWidth, plane,
                    // IMPORTANT: Here we send the point chains that don't have split corners for wedge, or two-point ease of use
                    extensionLinePolyChainPoints, out pickedSegmentIndex, out segmentPickPoint))
                {
                    // we hit two line segments (say goodbye to the outside virtual control framework)
                    return new DimensionWorkflowManager(window, wholeExtensionLine, ray, firstRay, projectedPickPoint, pickedSegmentIndex);
                }
                return null;
            }

            public Nullable<OblaLio.AlignmentDirection> DimensionOrientation 
            { 
                get
                {
                    return dimensionOrientation;
                }

                set
                {
                    dimensionOrientation = value;
                }
            }
            public Nullable<bool> FirstRefOrientation
            {
                get
                {
                    return firstRefOrientation;
                }
                set
                {
                    firstRefOrientation = value;
                }
            }
            public Nullable<bool> SecondRefOrientation
            {
                get
                {
                    return secondRefOrientation;
                }
                set
                {
                    secondRefOrientation = value;
                }
            }
            public LineSegment[] PreviewVirtualSegments 
            {
                get
                {
                    // Created on first use with four slots, so callers can fill slots by index
                    // without a null check.
                    if (this.previewVirtualSegments == null)
                        previewVirtualSegments = new LineSegment[4];
                    return previewVirtualSegments; 
                }
            }

            /// <summary>
            /// if the line segment pick info is nonnull, return true. this is a convenience wrapper for it.
            /// </summary>
            public bool TwoPointLineAvailable
            {
                get
                {
                    return LineSegmentPickRes != null;
                }
            }

            /// <summary>
            /// Whenever a two-point line pick is present, the next apply command is skipped.
            /// </summary>
            public bool SkipNextApplyCommand
            {
                get
                {
                    return TwoPointLineAvailable;
                }
            }

            /// <summary>Pick res of users current hovered over line</summary>
            public Nullable<DerivedGeometryPickResult> PickedLineSegmentPickRes { get => pickedLineSegmentPickRes; set => pickedLineSegmentPickRes = value; }

            /// <summary>pick info obtained from line segment</summary>
            public Nullable<DerivedGeometryPickResult> LineSegmentPickRes { get => lineSegmentPickRes; set => lineSegmentPickRes = value; }

            /// <summary>
            /// The segment we hover over when we are hitting two handles, one implying the segment jog wedge, the other the two-point operation
            /// </summary>
            public IDimensionExtensionCurveHandle DraggedJogSegment { get => draggedJogSegment; set => draggedJogSegment = value; }
            /// <summary>
            /// -1 means no segment end point has been recorded.
            /// </summary>
            public int DraggedSegmentEndPointIndex { get => draggedSegmentEndPointIndex; set => draggedSegmentEndPointIndex = value; }

            #endregion
            public IDimensionExtensionLineJogHandle DimensionJogPoint
            {
                get
                {
                    return dimensionJogPoint;
                }

                set
                {
                    dimensionJogPoint = value;
                }
            }

            public IVirtualSharpExtensionPointHandle VirtualSharpExtensionPointHandle
            {
                get
                {
                    return virtualSharpExtensionHandle;
                }

                set
                {
                    virtualSharpExtensionHandle = value;
                }
            }

            /// <summary>
            /// IDimensionWorkflowManager function that returns the tool that owns this manager.
            /// </summary>
            public DimensionTool Tool
            {
                get
                {
                    return tool;
                }
            }

            /// <summary>
            /// The dimensions made from the first and second reference by the current create
            /// command, with the picks recorded for journaling them.
            /// </summary>
            public IDimension FirstDimension { get; set; }
            public IDimensionPresentation FirstDimensionPresentation { get; set; }
            public DerivedGeometryPickResult FirstPickForJournaling { get; set; }
            public IDimension SecondDimension { get; set; }
            public IDimensionPresentation SecondDimensionPresentation { get; set; }
            public DerivedGeometryPickResult SecondPickForJournaling { get; set; }

            /// <summary>
            /// True once a second reference has been found for the dimension being made.
            /// </summary>
            public bool HasSecondReference { get; set; }

            ///<summary>
            ///Dimension presentation that we created
            ///</summary>
            public IDimensionPresentation LastCreatedDimensionPresentation
            {
                get
                {
                    return this.dimensionPresentation;
                }
                set
                {
                    this.dimensionPresentation = value;
                }
            }

            /// <summary>
            /// Get the dimension context for this new dimension.
            /// </summary>
            public DimensionUIContext DimensionContext
            {
                get
                {
                    // Created on first use; the pick points and resolution instructions below are
                    // stored in this context.
                    if (dimensionContext == null)
                        dimensionContext = new DimensionUIContext();
                    return dimensionContext;
                }
            }

            public override bool UpdateSelectionFirst
            {
                get
                {
                    // Selection is updated before this handler runs.
                    return true;
                }
            }

            public ResolutionInstruction FirstResInstruction
            {
                get
                {
                    return DimensionContext.FirstResInstruction;
                }

                set
                {
                    DimensionContext.FirstResInstruction = value;
                }
            }

            public ResolutionInstruction SecondResInstruction
            {
                get
                {
                    return DimensionContext.SecondResInstruction;
                }

                set
                {
                    DimensionContext.SecondResInstruction = value;
                }
            }

            public Point3D FirstTicTacToePoint
            {
                get
                {
                    return DimensionContext.FirstTicTacToePoint;
                }
                set
                {
                    DimensionContext.FirstTicTacToePoint = value;
                }
            }

            public Point3D SecondTicTacToePoint
            {
                get
                {
                    return DimensionContext.SecondTicTacToePoint;
                }
                set
                {
                    DimensionContext.SecondTicTacToePoint = value;
                }
            }

            /// <summary>
            /// Put the root part of this window as the active component.
            /// </summary>
            public void SetActivePartRootPart()
            {
                // Keeps the part that was active in saveCurrentPart, so RestoreActivePart can undo
                // this.
                CurrentPartHelper.TrySetCurrentPartRootPart(Window, out saveCurrentPart);
            }

            /// <summary>
            /// Put back the part that was previously active on the window.
            /// </summary>
            public void RestoreActivePart()
            {
                // Does nothing if SetActivePartRootPart never stored a part.
                if (saveCurrentPart != null)
                {
                    CurrentPartHelper.SetCurrentPart(Window, saveCurrentPart);
                }
            }

            /// <summary>
            /// Getter the IDimensionExtensionPointHandle of the existing DimensionPresentation that we are maniuplating
            /// </summary>
            public IDimensionExtensionCurveHandle DimensionExtensionLineHandle
            {
                get
                {
                    return dimensionExtensionLineHandle;
                }
                set
                {
                    dimensionExtensionLineHandle = value;
                }
            }

            /// <summary>
            /// Getter the dimension extension point handle of the existing dimension we move
            /// </summary>
            public IDimensionExtensionLineHandle DimensionExtensionPointHandle
            {
                get
                {
                    return dimensionExtensionPointHandle;
                }
                set
                {
                    dimensionExtensionPointHandle = value;
                }
            }

            /// <summary>
            /// Getter the dimension curve handle of the existing dimension we move
            /// </summary>
            public IDimensionCurveHandle DimensionCurveHandle
            {
                get
                {
                    return dimensionCurveHandle;
                }
                set
                {
                    dimensionCurveHandle = value;
                }
            }

            /// <summary>
            /// Getter/Setter the evaluation for the second picked item
            /// </summary>
            public IEvaluation SecondPickedEvaluation
            {
                get
                {
                    return secondPickedEvaluation;
                }
                set
                {
                    secondPickedEvaluation = value;
                }
            }

            /// <summary>
            /// Getter/Setter the evaluation for the first picked item
            /// </summary>
            public IEvaluation FirstPickedEvaluation
            {
                get
                {
                    return firstPickedEvaluation;
                }
                set
                {
                    firstPickedEvaluation = value;
                }
            }

            /// <summary>
            /// Getter/Setter a collection of DerivedGeometryPickResults
            /// </summary>
            public ICollection<DerivedGeometryPickResult> FirstPool
            {
                get
                {
                    return firstPool;
                }
                set
                {
                    firstPool = value;
                }
            }

            /// <summary>
            /// Getter/Setter a  collection of DerivedGeometryPickResults
            /// </summary>
            public ICollection<DerivedGeometryPickResult> SecondPool
            {
                get
                {
                    return secondPool;
                }
                set
                {
                    secondPool = value;
                }
            }

            /// <summary>
            /// Getter the annotationPlane that the dimension is being created on.
            /// </summary>
            public IPlane AnnotationPlane
            {
                get
                {
                    // Always the global XY plane, whatever the window shows; TryGetAnnotationPlane
                    // queries the window instead.
                    return Plane.PlaneXY;
                }
            }

            /// <summary>
            /// Getter/Setter the anchor point for dragging the dimension and aligning to it elsewhere.
            /// </summary>
            public Point3D AnchorPointForDragging
            {
                get
                {
                    return this.anchorPointForDragging;
                }
                set
                {
                    this.anchorPointForDragging = value;
                }
            }

            /// <summary>
            /// Getter/Setter the first projected pick point from the mouse.
            /// </summary>
            public Point3D FirstProjectedPickPoint
            {
                get
                {
                    return DimensionContext.FirstProjectedPickPoint;
                }

                set
                {
                    DimensionContext.FirstProjectedPickPoint = value;

                }
            }

                /// <summary>
            /// Getter/Setter the second projected pick point from the mouse.
            /// </summary>
            public Point3D SecondProjectedPickPoint
            {
                get
                {
                    return DimensionContext.SecondProjectedPickPoint;
                }
                set
                {
                    DimensionContext.SecondProjectedPickPoint = value;
                }
            }

            /// <summary>
            /// forward from a state to the Click function
            /// </summary>
            public override void Click(ILine cursorRay)
            {
                // Every forwarded mouse call first checks the annotation plane; if the check fails
                // the state has already been told and the call is dropped.
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IClickInteractionHandler)CurrentState).Click(cursorRay);
            }

            /// <summary>
            /// forward from a state to the StartClick function
            /// </summary>
            public override void StartClick(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IClickInteractionHandler)CurrentState).StartClick(cursorRay);
            }

            /// <summary>
            /// forward from a state to the MouseDown function
            /// </summary>
            public override void MouseDown(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IInteractionHandler)CurrentState).MouseDown(cursorRay);
            }

            /// <summary>
            /// forward from a state to the AbortMouseOperation function
            /// </summary>
            public override bool AbortMouseOperation()
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                return ((IInteractionHandler)CurrentState).AbortMouseOperation();
            }

            /// <summary>
            /// forward from a state to the EndDrag function
            /// </summary>
            public override void EndDrag(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IInteractionHandler)CurrentState).EndDrag(cursorRay);
            }

            /// <summary>
            /// forward from a state to the MouseMoved function
            /// </summary>
            public override bool MouseMoved(ILine cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                return ((IInteractionHandler)CurrentState).MouseMoved(cursorRay);
            }

            /// <summary>
            /// forward from a state to the DoubleClick function
            /// </summary>
            public override bool DoubleClick(MouseEventArgs e)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                // The base handler runs before the state, and the state's result is the one
                // returned.
                base.DoubleClick(e);
                return ((IMultipleClickInteractionHandler)CurrentState).DoubleClick(e);
            }

            /// <summary>
            /// forward from a state to the TripleClick function
            /// </summary>
            public override bool TripleClick(MouseEventArgs e)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return false;
                }

                base.TripleClick(e);
                return ((IMultipleClickInteractionHandler)CurrentState).TripleClick(e);
            }

            /// <summary>
            /// Getter/Setter the dragged note being dragged around the dimension curve.
            /// </summary>
            public INote DraggedNote
            {
                get
                {
                    return draggedNote;
                }
                set
                {
                    draggedNote = value;
                }
            }

            /// <summary>
            /// Getter/Setter the current state of the dimension tool.
            /// </summary>
            public IDimensionStateHandle CurrentState
            {
                get
                {
                    return currentState;
                }
                set
                {
                    currentState = value;
                }
            }

            /// <summary>
            /// Getter/Setter the previous state of the dimension tool.
            /// </summary>
            public IDimensionStateHandle PreviousState
            {
                get
                {
                    return previousState;
                }
                set
                {
                    previousState = value;
                }
            }

            /// <summary>
            /// Setup the selection filters
            /// </summary>
            public void FilterOnEnter(IDimensionStateHandle state)
            {
                // For SSDimensionTool the tool itself is the post filter and is pushed only when
                // it is not already on top, so repeated state changes do not stack it.
                if(Tool is SSDimensionTool)
                {
                    if (Window.CurrentSelectionPostFilter != (Tool as SSDimensionTool))
                        Window.PushSelectionPostFilter((Tool as SSDimensionTool), true);
                }
                else
                    Window.PushSelectionPostFilter(state, true);
            }

            /// <summary>
            /// Setup the selection filters
            /// </summary>
            public void FilterOnExit(IDimensionStateHandle state)
            {
                // Pops the tool's filter only when it is on top, mirroring FilterOnEnter.
                if( Tool is SSDimensionTool )
                {
                    if (Window.CurrentSelectionPostFilter == Tool as SSDimensionTool)
                        Window.PopSelectionPostFilter(Tool as SSDimensionTool, true);
                }
                else
                    Window.PopSelectionPostFilter(state, true);
            }

            /// <summary>
            /// Forward the exit and enter methods to the correct states of the dimension workflow state machine.
            /// </summary>
            public void MoveToState(IDimensionStateHandle newState)
            {
                // Exit Current State
                if (CurrentState != null)
                    CurrentState.Exit(this);

                // Set Previous State Back
                PreviousState = CurrentState;

                // Now we change the current state
                CurrentState = newState;

                // Now we enter the new state
                newState.Enter(this);
            }

            /// <summary>
            /// Forward ProcessEscape call from the tool options UI to the state that we are currently in.
            /// </summary>
            public override bool ProcessEscape()
            {
                // The plane check runs after escape, because escaping may change the state that
                // decides whether protection is needed.
                bool res = CurrentState.ProcessEscape();
                CheckAnnotationPlaneAndParentAvailable();
                return res;
            }

            /// <summary>
            /// Forward the OnMouseMove function to the current state
            /// </summary>
            public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                // if the middle mouse button is down, abort all mouse moves.
                if (eventArgs != null && eventArgs.Button == MouseButtons.Middle)
                {
                    return;
                }

                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    return;
                }

                ((IMouseHandler)CurrentState).OnMouseMove(eventArgs, cursorRay);
            }

            /// <summary>
            /// Forward the OnMouseDown function to the current state.
            /// </summary>
            public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
            {
                if (!CheckAnnotationPlaneAndParentAvailable())
                {
                    // could not ensure that there is a frame to attach onto.
                    return;
                }

                // autoscaling here to improve the user experience
                Autoscale3DWindowCommand.Execute(Window);

                ((IMouseHandler)CurrentState).OnMouseDown(eventArgs, cursorRay);
            }

            /// <summary>
            /// Forward the render function to the state that we are in
            /// </summary>
            public bool Render(IGraphics render, double pixelSize, bool highLight)
            {
                return ((ICustomRender)CurrentState).Render(render, pixelSize, highLight);
            }

            /// <summary>
            /// Getter/Setter the first selection reference
            /// </summary>
            public IDerivedProjectedTrimmedCurve FirstReference
            {
                get
                {
                    return firstReference;
                }
                set
                {
                    firstReference = value;
                }
            }

            /// <summary>
            /// Getter/Setter the second selection reference
            /// </summary>
            public IDerivedProjectedTrimmedCurve SecondReference
            {
                get
                {
                    return secondReference;
                }
                set
                {
                    secondReference = value;
                }
            }

            public bool AnnotationPlaneAndParentAvailable
            {
                get
                {
                    IFramedEvaluation annotationParentEvaluation;
                    IPlane annotationPlane;
                    return TryGetAnnotationPlaneAndParent(Window, out annotationParentEvaluation, out annotationPlane);
                }
            }

            public bool CheckAnnotationPlaneAndParentAvailable()
            {
                // Fails only when the plane is missing and the current state asks for protection;
                // states that do not ask keep getting input.
                if (!AnnotationPlaneAndParentAvailable && CurrentState.NeedsProtectionFromDisappearingPlane)
                {
                    CurrentState.OnAnnotationPlaneAndParentGone();
                    return false;
                }

                return true;
            }

            public IFramedEvaluation TryGetAnnotationParent()
            {
                return GetAnnotationParentAsFramed(Window, true);
            }

            public IPlane TryGetAnnotationPlane()
            {
                IPlane plane = GetAnnotationPlane(Window);
                if (plane == null)
                {
                    // Falls back to the global XY plane when the window gives no annotation plane,
                    // so callers never get null.
                    return Plane.PlaneXY;
                }
                return plane;
            }

            /// <summary>
            /// Getter/Setter the shoulder Handle
            /// </summary>
            public IGeneralNoteShoulderHandleBox ShoulderHandle
            {
                get
                {
                    return shoulderHandle;
                }
                set
                {
                    shoulderHandle = value;
                }
            }
        }

        #endregion
    }

#pragma warning restore 1591
}
