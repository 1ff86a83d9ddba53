/*
 * Runs an interactive, step-by-step tool that builds feature control frame symbols on a model or
 * on a drawing sheet. Mouse-up clicks move the Step field through these stages: pick the
 * toleranced faces, pick up to three levels of datum references, choose an annotation plane, and
 * place the symbol. Each mouse move rebuilds a preview creation command from the state gathered so
 * far and applies it to the session. Completing or aborting resets everything through Init.
 * IsValid filters what may be preselected at each step, using IsSelectionValid overloads that
 * depend on the chosen characteristic symbol. Mouse-down and drag handling also lets existing
 * datum feature and FCF symbols be moved, and passes dimension text notes to a separate workflow
 * manager.
 */
using static OblaLio.UserInterface.DimensionTool;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    internal class FeatureControlFrameInteractionHandler : AbstractInteractionHandler, IMouseHandler, IKeyboardHandler, ICustomRender
    {
        /// <summary>
        /// Static, so it is shared by every handler instance. AbortFeatureControlFrameTool sets it
        /// while it cancels the tool, so a nested abort triggered by that cancellation returns
        /// early instead of running the abort again.
        /// </summary>
        private static bool abortFeatureControlFrameToolInProgress;

        /// <summary>
        /// Set once at construction. It chooses which of the three mode branches runs in
        /// OnMouseMove, OnMouseUp and IsValid: the full Normal workflow, adding a new symbol for an
        /// existing frame, or showing a size dimension.
        /// </summary>
        private readonly FeatureControlFrameToolMode featureControlFrameToolMode;
        /// <summary>
        /// Null when the window is not a drawing window. Many branches test it to decide between
        /// placing straight onto the sheet plane and first asking for an annotation plane in 3D.
        /// </summary>
        private readonly IPlanarEvaluation drawingSheet;

        /// <summary>
        /// Faces reads and writes go through this wrapper, so a read sees an empty list as soon as
        /// any stored face is no longer alive.
        /// </summary>
        private FacesList facesList = new FacesList();
        /// <summary>
        /// The preview command. OnMouseMove builds and applies it,
        /// CompleteCreateFeatureControlFrameSymbolCommand commits it, and
        /// AbortCreateFeatureControlFrameSymbolCommand rolls it back. Init sets it back to null.
        /// </summary>
        private Commands.CreateFeatureControlFrameSymbolCommand createFeatureControlFrameSymbolCommand;
        /// <summary>
        /// Lazily built cache of datums that may be chosen as annotation planes during
        /// PlaceAnnotationPlane. IsValid fills it on first use, and Init clears it.
        /// </summary>
        private List<IDatum> datums;
        /// <summary>
        /// Annotation plane for leaders and symbols. It comes from a clicked datum or from the
        /// parent plane of the last successfully applied preview, and it is passed to every new
        /// command.
        /// </summary>
        private Geometry.IPlane previousAnnotationPlane;
        /// <summary>
        /// Becomes true the first time an annotation plane is confirmed in a 3D window. The next
        /// click in PlaceAnnotationPlane then completes the symbol instead of computing the leader
        /// again.
        /// </summary>
        private bool annotationPlaneSet;
        /// <summary>
        /// Only the CreateNewFeatureControlFrameSymbolOnly branches read it. When it is null in
        /// that mode, the next mouse move aborts the whole tool.
        /// </summary>
        private IFeatureControlFrame selectedFeatureControlFrame;
        private IDatumFeature datumFeatureToAttach;
        private List<IFeatureControlFrame> featureControlFramesToAttach;
        /// <summary>
        /// Moves existing annotations while the left button is held. MouseDown creates it,
        /// MouseMoved feeds it offsets, and EndDrag completes its command and disposes it.
        /// </summary>
        private IVectorDragger dragger;
        /// <summary>
        /// Becomes true once a drag has moved by a non-zero length. While it is set together with a
        /// dragger, OnMouseMove and OnMouseUp ignore the event so no preview or selection step
        /// interferes with the drag.
        /// </summary>
        private bool dragged;
        /// <summary>
        /// Cursor hit on the dragged symbol's plane at mouse down. MouseMoved measures every delta
        /// from this fixed point, so each Drag call receives the total offset since the press, not
        /// the increment since the last move.
        /// </summary>
        private Geometry.Point3D startPoint;
        private Geometry.Point3D endPoint;
        private Annotations.IDatumFeatureSymbol draggedDatumFeatureSymbol;
        private Annotations.IFeatureControlFrameSymbol draggedFeatureControlFrameSymbol;
        /// <summary>
        /// Non-null while a dimension text note is being dragged. During that time mouse moves,
        /// mouse ups and EndDrag are forwarded to it instead of driving the tool.
        /// </summary>
        private DimensionWorkflowManager dimensionHandler;

        /// <summary>
        /// Point on the toleranced face where the symbol's leader attaches. It is computed by
        /// TryGetLeaderEndPointGeometry or DerivedPointGeometryFactory and passed into each preview
        /// command.
        /// </summary>
        private IDerivedPointGeometry leaderEndPointGeometry;

        /// <summary>
        /// Where the cursor ray met the plane of the first picked planar face, or the sheet plane
        /// if that missed. It is used later as the base point for projecting the leader end onto
        /// the annotation plane.
        /// </summary>
        private Geometry.Point3D? planarFaceSelectionPoint;
        /// <summary>
        /// Copy of planarFaceSelectionPoint that is set only while it is still null, so later picks
        /// do not overwrite it. It is the fallback when planarFaceSelectionPoint is null, and
        /// IsControlPressed saves and restores it around step changes.
        /// </summary>
        private Geometry.Point3D? firstPlanarFaceSelectionPoint;
        /// <summary>
        /// Pattern of the selected feature. In the face branch it is kept only for spherical or
        /// cylindrical faces. It is passed to the command and restricts which pattern members
        /// IsValid accepts.
        /// </summary>
        private IPattern pattern;
        /// <summary>
        /// Existing symbol picked through its characteristic handle. While it is set, the preview
        /// adds to that symbol, and the Step setter may redirect PlaceSymbol back to SelectFeature.
        /// </summary>
        private Annotations.IFeatureControlFrameSymbol featureControlFrameSymbol;
        /// <summary>
        /// Existing datum feature symbol picked in SelectFeature. Like featureControlFrameSymbol,
        /// it makes the preview reuse an annotation, and it feeds the leader end point search in
        /// OnMouseMove.
        /// </summary>
        private Annotations.IDatumFeatureSymbol selectedDatumFeatureSymbol;
        /// <summary>
        /// Datum features for the first reference level. Init and the Init*Reference methods
        /// replace these three lists, and IsSelectionValid for a datum reference frame temporarily
        /// swaps them out.
        /// </summary>
        private List<IDatumFeature> primaryReference;
        private List<IDatumFeature> secondaryReference;
        private List<IDatumFeature> tertiaryReference;
        /// <summary>
        /// Face chosen as leader target in the two secondary modes. It is either a picked pattern
        /// member or the face derived in PlaceAnnotationPlane, and once set it is reused instead of
        /// being derived again.
        /// </summary>
        private INominalFace selectedFace;
        /// <summary>
        /// Snapshot of the preselection taken on each mouse move. It is kept because OnMouseUp
        /// clears the context preselection, and later clicks still need the last hovered object and
        /// its approximate point.
        /// </summary>
        private IEvaluation lastPreselection;
        private Geometry.Point3D? lastPreselectionPoint;
        /// <summary>
        /// Datum reference frame picked as a whole. It is passed to the command together with the
        /// three reference lists copied from it.
        /// </summary>
        private IDatumReferenceFrameEval selectedDRF;

        /// <summary>
        /// The tolerance type being created. It decides which faces, datums and frames are
        /// acceptable and how many reference levels are asked for. Init does not reset it, but
        /// changing it through the property resets everything else.
        /// </summary>
        private GeometricCharacteristicSymbol geometricCharacteristicSymbol;
        private IDimensionRepresentation selectedDimensionRepresentation;

        /// <summary>
        /// Screen position of the previous mouse up, used to skip a repeated click. The sentinel
        /// Int32.MaxValue / 2 is 1073741823, so any real coordinate differs from it by far more
        /// than 5, and halving keeps the subtraction inside int range.
        /// </summary>
        private int lastMouseUpX;
        private int lastMouseUpY;
        /// <summary>
        /// Ctrl state seen on the previous IsControlPressed read. Comparing the live state with
        /// this value is how that getter detects presses and releases and moves Step accordingly.
        /// </summary>
        private bool controlPressed;

        /// <summary>
        /// Backing field for Step. Init and IsSelectionValid write it directly to bypass the
        /// setter's resets and idle event, and the setter itself writes it again when it redirects
        /// PlaceSymbol.
        /// </summary>
        private FeatureControlFrameToolStep step;

        /// <summary>
        /// Getting returns FacesList's own list, so Add and AddRange mutate the stored selection
        /// directly. Setting copies the given faces in.
        /// </summary>
        private List<INominalFace> Faces { get => facesList.Selection; set => facesList.Selection = value; }

        /// <summary>
        /// The sheet of a drawing window is the plane symbols are placed on; in a 3D window there is
        /// none and the annotation plane is picked instead.
        /// </summary>
        public FeatureControlFrameInteractionHandler(IInteractionWindow window, FeatureControlFrameToolMode featureControlFrameToolMode, List<IEvaluation> selection)
            : base(window)
        {
            // Store the mode before Init because the handler reads it on every event. Init resets
            // the working state to the SelectFeature step.
            this.featureControlFrameToolMode = featureControlFrameToolMode;
            drawingSheet = Drawing.DrawingWindowHelper.TryGetSheet(window);
            Init();
        }

        /// <summary>
        /// Puts the tool back at SelectFeature with no picks, references, preview, drag or leader
        /// point. It is called by the Step setter when entering SelectFeature, by
        /// FinishCreateFeatureControlFrameSymbolCommand, and by the GeometricCharacteristicSymbol
        /// setter. It writes step directly, so it does not call the setter again. It leaves
        /// geometricCharacteristicSymbol, AttachmentTechnique, selectedDimensionRepresentation, the
        /// mouse-up position and the Ctrl flags untouched.
        /// </summary>
        private void Init()
        {
            step = FeatureControlFrameToolStep.SelectFeature;
            createFeatureControlFrameSymbolCommand = null;
            datums = null;
            previousAnnotationPlane = null;
            annotationPlaneSet = false;
            selectedFeatureControlFrame = null;
            datumFeatureToAttach = null;
            featureControlFramesToAttach = null;
            dragger = null;
            dragged = false;
            startPoint = Point3D.Origin;
            endPoint = Point3D.Origin;
            draggedDatumFeatureSymbol = null;
            draggedFeatureControlFrameSymbol = null;
            dimensionHandler = null;
            leaderEndPointGeometry = null;
            planarFaceSelectionPoint = null;
            firstPlanarFaceSelectionPoint = null;
            // Setting an empty list through FacesList clears the stored list. The reference lists
            // below are replaced with fresh instances.
            Faces = new List<INominalFace>();
            pattern = null;
            featureControlFrameSymbol = null;
            selectedDatumFeatureSymbol = null;
            primaryReference = new List<IDatumFeature>();
            secondaryReference = new List<IDatumFeature>();
            tertiaryReference = new List<IDatumFeature>();
            selectedFace = null;
            lastPreselection = null;
            lastPreselectionPoint = null;
            selectedDRF = null;
        }

        private void InitSelectFeature()
        {
        }

        /// <summary>
        /// Each Init*Reference method clears its own level and every level below it, and drops any
        /// datum reference frame. The Step setter calls them when a reference step is entered
        /// without Ctrl held, so a new pick starts that level afresh. For example, entering
        /// SelectSecondaryReference keeps primary and empties secondary and tertiary.
        /// </summary>
        private void InitPrimaryReference()
        {
            primaryReference = new List<IDatumFeature>();
            secondaryReference = new List<IDatumFeature>();
            tertiaryReference = new List<IDatumFeature>();
            selectedDRF = null;
        }

        private void InitSecondaryReference()
        {
            secondaryReference = new List<IDatumFeature>();
            tertiaryReference = new List<IDatumFeature>();
            selectedDRF = null;
        }

        private void InitTertiaryReference()
        {
            tertiaryReference = new List<IDatumFeature>();
            selectedDRF = null;
        }

        /// <summary>
        /// Scans the part's datum features in order and returns the first one whose pattern is the
        /// very same instance as pattern, compared by reference. Returns false with a null out
        /// value when none matches, or when every candidate fails TryGetPattern.
        /// </summary>
        public static bool TryGetDatumFeatureForSamePattern(IPart part, IPattern pattern, out IDatumFeature datumFeature)
        {
            datumFeature = null;

            bool result = false;
            foreach (IDatumFeature currentDatumFeature in part.GetChildren<IDatumFeature>())
            {
                IPattern currentPattern;
                if (currentDatumFeature.TryGetPattern(out currentPattern) && ReferenceEquals(pattern, currentPattern))
                {
                    datumFeature = currentDatumFeature;
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Collects every frame of the part whose pattern is the same instance. The list is created
        /// only on the first match, so false always comes with null and true always comes with a
        /// non-empty list.
        /// </summary>
        public static bool TryGetFeatureControlFramesForSamePattern(IPart part, IPattern pattern, out List<IFeatureControlFrame> featureControlFrames)
        {
            featureControlFrames = null;

            bool result = false;
            foreach (IFeatureControlFrame currentFeatureControlFrame in part.GetChildren<IFeatureControlFrame>())
            {
                IPattern currentPattern;
                if (currentFeatureControlFrame.TryGetPattern(out currentPattern) && ReferenceEquals(pattern, currentPattern))
                {
                    if (featureControlFrames == null)
                    {
                        featureControlFrames = new List<IFeatureControlFrame>();
                        result = true;
                    }

                    featureControlFrames.Add(currentFeatureControlFrame);
                }
            }
            return result;
        }

        /// <summary>
        /// Matches on set equality, so order and duplicates in nominalFaces do not matter. For
        /// example, faces {A, B, A} match a datum feature with determinants {B, A}. An empty
        /// collection matches a datum feature with no determinants. The first match in child order
        /// wins.
        /// </summary>
        public static bool TryGetDatumFeatureForSameNominalFaces(IPart part, ICollection<INominalFace> nominalFaces, out IDatumFeature datumFeature)
        {
            datumFeature = null;

            bool result = false;

            HashSet<INominalFace> nominalFaceSet = new HashSet<INominalFace>(nominalFaces);
            foreach (IDatumFeature currentDatumFeature in part.GetChildren<IDatumFeature>())
            {
                if (nominalFaceSet.SetEquals(currentDatumFeature.Determinants))
                {
                    datumFeature = currentDatumFeature;
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Same set comparison as TryGetDatumFeatureForSameNominalFaces, but against each frame's
        /// NominalFaces, and every match is collected. The out list is null unless at least one
        /// frame matched.
        /// </summary>
        public static bool TryGetFeatureControlFramesForSameNominalFaces(IPart part, ICollection<INominalFace> nominalFaces, out List<IFeatureControlFrame> featureControlFrames)
        {
            featureControlFrames = null;

            bool result = false;

            HashSet<INominalFace> nominalFaceSet = new HashSet<INominalFace>(nominalFaces);
            foreach (IFeatureControlFrame currentFeatureControlFrame in part.GetChildren<IFeatureControlFrame>())
            {
                if (nominalFaceSet.SetEquals(currentFeatureControlFrame.NominalFaces))
                {
                    if (featureControlFrames == null)
                    {
                        featureControlFrames = new List<IFeatureControlFrame>();
                        result = true;
                    }

                    featureControlFrames.Add(currentFeatureControlFrame);
                }
            }

            return result;
        }

        /// <summary>
        /// Only acts in the SelectFeature step and for a left press. During journal playback it
        /// checks the recorded button, otherwise the live button state. A preselected datum feature
        /// symbol, or a handle inside an FCF symbol, starts a drag. A dimension text note instead
        /// starts the separate dimension workflow.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            if (Step != FeatureControlFrameToolStep.SelectFeature)
                return;

            // Drop any dragger left over from a previous press before deciding what this press
            // does.
            Disposable.DisposeIfPossible(dragger);
            dragger = null;
            dragged = false;

            if (JournalManager.Instance.IsJournalRunning)
            {
                if (ButtonHelper.LastJournalMouseButtonDown != MouseButtons.Left)
                    return;
            }
            else
            {
                if (!ButtonHelper.IsPressed(MouseButtons.Left))
                    return;
            }

            if (NominalHelper.IsAlive(CurrentContextPreselection))
            {
                draggedDatumFeatureSymbol = CurrentContextPreselection as Annotations.IDatumFeatureSymbol;

                if (NominalHelper.IsAlive(draggedDatumFeatureSymbol))
                {
                    // The start point lies on the symbol's own plane, through its frame origin and
                    // normal to its model Z direction, so later cursor hits on that plane give
                    // in-plane drag offsets.
                    if (TryGetPointFromCursorUsingDatumFeatureSymbol(cursorRay, draggedDatumFeatureSymbol, out startPoint))
                    {
                        dragger = new AnnotationDragger(Window, new Annotations.IDatumFeatureSymbol[] { draggedDatumFeatureSymbol }, null, null);
                    }

                    if (dragger != null)
                    {
                        AbortCreateFeatureControlFrameSymbolCommand();
                    }

                    return;
                }
                else
                {
                    // Handles are children of an FCF symbol, so the symbol to drag is the handle's
                    // parent.
                    if (CurrentContextPreselection is IFeatureControlFrameSymbolElementHandle)
                    {
                        draggedFeatureControlFrameSymbol = CurrentContextPreselection.Parent as Annotations.IFeatureControlFrameSymbol;

                        if (draggedFeatureControlFrameSymbol != null)
                        {
                            if (TryGetPointFromCursorUsingIFeatureControlFrameSymbol(cursorRay, draggedFeatureControlFrameSymbol, out startPoint))
                            {
                                dragger = new AnnotationDragger(Window, new Annotations.IFeatureControlFrameSymbol[] { CurrentContextPreselection.Parent as Annotations.IFeatureControlFrameSymbol }, null, null);
                            }

                            if (dragger != null)
                            {
                                AbortCreateFeatureControlFrameSymbolCommand();
                            }

                            return;
                        }
                    }
                }
            }

            Annotations.INote note = CurrentContextPreselection as Annotations.INote;
            // Only one dimension workflow can run at a time; a second press while one is active is
            // ignored here.
            if (NominalHelper.IsAlive(note) && dimensionHandler == null && Annotations.DimensionTextHelper.IsDimensionTextNote(note))
            {
                // The abort runs Init, which nulls dimensionHandler, so the new handler has to be
                // created after it and not before.
                AbortCreateFeatureControlFrameSymbolCommand();

                dimensionHandler = DimensionWorkflowManager.TryCreate(Window, note);
                if (dimensionHandler != null)
                {
                    dimensionHandler.MouseDown(cursorRay);
                }

                return;
            }
        }

        /// <summary>
        /// Returns true when the move was consumed. Each helper returns false for a null symbol, so
        /// only the helper for the symbol actually being dragged produces a point. A zero-length
        /// delta, judged by Accuracy.LengthIsZero, applies nothing and leaves dragged false.
        /// Otherwise dimension note drags are forwarded.
        /// </summary>
        public override bool MouseMoved(ILine cursorRay)
        {
            if (dragger is AnnotationDragger)
            {
                if (TryGetPointFromCursorUsingDatumFeatureSymbol(cursorRay, draggedDatumFeatureSymbol, out endPoint))
                {
                    Vector delta = endPoint - startPoint;
                    if (!Accuracy.LengthIsZero(delta.Magnitude))
                    {
                        dragged = true;
                        Window.Session.ApplyCommand(dragger.Drag(delta));
                        return true;
                    }
                }

                if (TryGetPointFromCursorUsingIFeatureControlFrameSymbol(cursorRay, draggedFeatureControlFrameSymbol, out endPoint))
                {
                    Vector delta = endPoint - startPoint;
                    if (!Accuracy.LengthIsZero(delta.Magnitude))
                    {
                        dragged = true;
                        Window.Session.ApplyCommand(dragger.Drag(delta));
                        return true;
                    }
                }
            }
            else if (dimensionHandler != null)
            {
                dimensionHandler.MouseMoved(cursorRay);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finishes whichever interaction MouseDown started. A symbol drag completes its session
        /// command and clears every drag field. A dimension drag ends the handler and disables it
        /// so later events go back to the tool.
        /// </summary>
        public override void EndDrag(ILine cursorRay)
        {
            if (dragger != null)
            {
                Window.Session.CompleteCommand(false, false);
                Disposable.DisposeIfPossible(dragger);
                dragger = null;
                dragged = false;
                draggedDatumFeatureSymbol = null;
                draggedFeatureControlFrameSymbol = null;
            }
            else
            {
                if (dimensionHandler != null)
                {
                    dimensionHandler.EndDrag(cursorRay);
                    dimensionHandler.IsEnabled = false;
                    dimensionHandler = null;
                }
            }
        }

        /// <summary>
        /// Resets the repeat-click position to the sentinel, so the first mouse up after a fresh
        /// press is never skipped as a duplicate.
        /// </summary>
        public void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            lastMouseUpX = Int32.MaxValue / 2;
            lastMouseUpY = Int32.MaxValue / 2;
        }

        /// <summary>
        /// Rebuilds the live preview. In every mode it records the preselection and then constructs
        /// a CreateFeatureControlFrameSymbolCommand from the accumulated state. It applies the
        /// command and inspects the result, which may complete, abort, or record the annotation
        /// plane. The finally block keeps the context selection showing the collected faces while
        /// still in SelectFeature.
        /// </summary>
        public void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // A simulated Ctrl press set in OnMouseUp, when a median-plane pair was picked, is
            // released on the next move.
            if (CtrlSet)
            {
                ModifierKeyHelper.SetCtrl(false);
                CtrlSet = false;
            }

            try
            {
                // While a symbol is really being dragged, or a dimension workflow runs, the
                // preview must not be rebuilt over it.
                if (dragger != null && dragged || dimensionHandler != null)
                    return;

                // Kept because OnMouseUp clears CurrentContext.Preselection before using it, and
                // later clicks still need the last hovered object and point.
                if (NominalHelper.IsAlive(CurrentContextPreselection))
                {
                    lastPreselection = CurrentContextPreselection;
                    lastPreselectionPoint = CurrentContextPreselectionApproximatePoint;
                }
                else
                {
                    lastPreselection = null;
                    lastPreselectionPoint = null;
                }

                if (featureControlFrameToolMode == FeatureControlFrameToolMode.Normal)
                {
                    // If the session aborted the preview from outside, reset the tool instead of
                    // applying a dead command.
                    if (createFeatureControlFrameSymbolCommand != null && createFeatureControlFrameSymbolCommand.IsAborted)
                    {
                        AbortCreateFeatureControlFrameSymbolCommand();
                        return;
                    }

                    // Reading IsControlPressed can itself change Step. While Ctrl is held the user
                    // is adding picks, so no preview is built.
                    if (IsControlPressed)
                        return;

                    // The Normal mode shows a preview only in the two placement steps.
                    if (Step != FeatureControlFrameToolStep.PlaceAnnotationPlane && Step != FeatureControlFrameToolStep.PlaceSymbol)
                        return;

                    Annotations.IAnnotation previousAnnotation = null;
                    if (featureControlFrameSymbol != null)
                    {
                        previousAnnotation = featureControlFrameSymbol;
                    }
                    else if (selectedDatumFeatureSymbol != null)
                    {
                        previousAnnotation = selectedDatumFeatureSymbol;
                    }

                    if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                    {
                        // On a sheet there is no plane to pick, so the step goes straight to
                        // PlaceSymbol and the leader is computed on the sheet plane. In 3D the
                        // last known annotation plane is used, if any. Leader failures are ignored
                        // here.
                        if (Faces.Count > 0)
                        {
                            if (drawingSheet != null)
                            {
                                Step = FeatureControlFrameToolStep.PlaceSymbol;
                                TryGetLeaderEndPointGeometry(Faces[0], planarFaceSelectionPoint ?? firstPlanarFaceSelectionPoint, drawingSheet.Plane, cursorRay.Ray, out leaderEndPointGeometry, false);
                            }
                            else if (previousAnnotationPlane != null)
                            {
                                TryGetLeaderEndPointGeometry(Faces[0], planarFaceSelectionPoint ?? firstPlanarFaceSelectionPoint, previousAnnotationPlane, cursorRay.Ray, out leaderEndPointGeometry, false);
                            }
                        }

                        // Picking an existing symbol also skips plane selection. For a datum
                        // feature symbol without a master, the leader end is moved onto one of the
                        // faces.
                        if (previousAnnotation != null)
                        {
                            Step = FeatureControlFrameToolStep.PlaceSymbol;

                            Annotations.IAnnotation master;
                            if (!previousAnnotation.TryGetMaster(out master) && selectedDatumFeatureSymbol != null && Faces.Count > 0)
                            {
                                Point3D? leaderEndPoint = null;
                                Point3D leaderLineEndPoint = selectedDatumFeatureSymbol.Presentation.Leader.EndPoint;
                                // Leader end point fallbacks, in order: the existing leader end if
                                // it projects inside some face's parameter domain; otherwise the
                                // extension line start computed for the datum feature; otherwise
                                // the raw leader end.
                                foreach (INominalFace currentFace in Faces)
                                {
                                    ParamUV param = currentFace.ModelerFace.ProjectPointToSurface(leaderLineEndPoint).Param;
                                    if (currentFace.ModelerFace.ContainsParam(param))
                                    {
                                        leaderEndPoint = leaderLineEndPoint;
                                        break;
                                    }
                                }
                                if (!leaderEndPoint.HasValue)
                                {
                                    leaderEndPoint = DatumFeatureSymbolLeader.GetExtensionLineStartPoint(selectedDatumFeatureSymbol.DatumFeature, selectedDatumFeatureSymbol.Frame, leaderLineEndPoint, false);
                                }
                                if (!leaderEndPoint.HasValue)
                                {
                                    leaderEndPoint = leaderLineEndPoint;
                                }

                                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(Faces[0], leaderEndPoint.Value);
                            }
                        }
                    }

                    // Primary is always passed, even when empty. Secondary is added only if it is
                    // non-empty, and tertiary only if secondary was added. For example, primary
                    // {A}, secondary {}, tertiary {C} gives [[A]], dropping C.
                    var references = new List<List<IDatumFeature>>();
                    references.Add(primaryReference);
                    if (secondaryReference.Count > 0)
                    {
                        references.Add(secondaryReference);
                        if (tertiaryReference.Count > 0)
                        {
                            references.Add(tertiaryReference);
                        }
                    }

                    // A new preview is built only once at least one face is collected.
                    if (Faces.Count > 0)
                    {
                        createFeatureControlFrameSymbolCommand = new Commands.CreateFeatureControlFrameSymbolCommand(Window, lastPreselection, lastPreselectionPoint, geometricCharacteristicSymbol, Faces, pattern, references, featureControlFrameSymbol, selectedDatumFeatureSymbol, leaderEndPointGeometry, cursorRay, previousAnnotationPlane, annotationPlaneSet, drawingSheet, null, AttachmentTechnique, selectedDRF);
                    }
                }
                else if (featureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly)
                {
                    // Without a frame to add a symbol to, this mode has nothing to do, so the tool
                    // closes.
                    if (selectedFeatureControlFrame == null)
                    {
                        AbortFeatureControlFrameTool();
                        return;
                    }

                    // While the user picks a leader position, no preview is rebuilt.
                    if (Step == FeatureControlFrameToolStep.SelectLeaderPosition)
                        return;

                    // The final flag tells the command whether a pattern member is still being
                    // chosen.
                    createFeatureControlFrameSymbolCommand = new Commands.CreateFeatureControlFrameSymbolCommand(Window, lastPreselection, lastPreselectionPoint, selectedFeatureControlFrame, selectedFace, leaderEndPointGeometry, datumFeatureToAttach, featureControlFramesToAttach, cursorRay, previousAnnotationPlane, annotationPlaneSet, drawingSheet, null, AttachmentTechnique, Step == FeatureControlFrameToolStep.SelectPatternMember, selectedDRF);
                }
                else if (featureControlFrameToolMode == FeatureControlFrameToolMode.ShowSizeDimensionOnly)
                {
                    if (selectedDimensionRepresentation == null)
                    {
                        AbortFeatureControlFrameTool();
                        return;
                    }

                    // In the size-dimension mode the picked pattern member face joins Faces before
                    // the command is built.
                    if (pattern != null && selectedFace != null)
                    {
                        Faces.Add(selectedFace);
                    }

                    createFeatureControlFrameSymbolCommand = new Commands.CreateFeatureControlFrameSymbolCommand(Window, lastPreselection, lastPreselectionPoint, selectedDimensionRepresentation, Faces, leaderEndPointGeometry, datumFeatureToAttach, featureControlFramesToAttach, cursorRay, previousAnnotationPlane, annotationPlaneSet, drawingSheet, null, AttachmentTechnique, Step == FeatureControlFrameToolStep.SelectPatternMember, selectedDRF);
                }

                // The SetSelectionCommand.SuspendValidation flag is set for this whole block while
                // the preview is applied.
                using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
                {
                    Window.Session.ApplyCommand(createFeatureControlFrameSymbolCommand);
                    // Picking an existing symbol in SelectFeature commits at once; there is no
                    // placement step for it.
                    if (Step == FeatureControlFrameToolStep.SelectFeature)
                    {
                        if ((featureControlFrameSymbol != null || selectedDatumFeatureSymbol != null))
                        {
                            CompleteCreateFeatureControlFrameSymbolCommand();
                            return;
                        }
                    }
                    // A failed preview resets the Normal workflow. The other two modes keep their
                    // state and retry on the next move.
                    if (createFeatureControlFrameSymbolCommand.Result == false)
                    {
                        if (featureControlFrameToolMode == FeatureControlFrameToolMode.Normal)
                        {
                            AbortCreateFeatureControlFrameSymbolCommand();
                            return;
                        }
                    }
                    else
                    {
                        // The plane of the symbol's parent becomes the annotation plane for later
                        // leaders and symbols.
                        if (createFeatureControlFrameSymbolCommand.FeatureControlFrameSymbolParent != null)
                        {
                            previousAnnotationPlane = createFeatureControlFrameSymbolCommand.FeatureControlFrameSymbolParent.Plane;
                        }
                    }
                }
            }
            finally
            {
                // Only the counts are compared: when the context selection size differs from the
                // collected faces, it is rewritten to exactly those faces, with validation
                // suspended.
                if (Step == FeatureControlFrameToolStep.SelectFeature && Faces.Count > 0 && CurrentContext.Selection.Count != Faces.Count)
                {
                    using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
                    {
                        CurrentContext.Selection = new List<IEvaluation>(Faces);
                    }
                }
            }
        }

        /// <summary>
        /// Advances the workflow on a left click. It filters repeat clicks, drags and handle
        /// clicks, clears the preselection, then branches on mode and Step: it collects faces or
        /// existing annotations, fills datum reference levels, fixes the annotation plane and
        /// leader point, or completes the symbol. Most branches end by setting Step, whose setter
        /// resets the dependent state.
        /// </summary>
        public void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // Repeat-click filter: a mouse up closer than 5 pixels on both axes to the previous
            // one is ignored. For example, after (100, 200), a release at (103, 198) has
            // differences 3 and 2 and is skipped, while (105, 200) has difference 5 and is
            // processed.
            bool skipDueToRecentMouseClick = Math.Abs(lastMouseUpX - eventArgs.X) < 5
                                             && Math.Abs(lastMouseUpY - eventArgs.Y) < 5;
            // A cursor point at exactly (0, 0) disables the filter for this click and stores the
            // sentinel instead of a position.
            if (cursorRay.CursorPoint.X == 0 && cursorRay.CursorPoint.Y == 0)
            {
                skipDueToRecentMouseClick = false;
                lastMouseUpX = Int32.MaxValue / 2;
                lastMouseUpY = Int32.MaxValue / 2;
            }
            else
            {
                lastMouseUpX = eventArgs.X;
                lastMouseUpY = eventArgs.Y;
            }

            if (dragger != null && dragged || cursorRay == null)
                return;

            // A mouse up ends the dimension note drag through EndDrag and does nothing else.
            if (dimensionHandler != null)
            {
                EndDrag(cursorRay.Ray);
                return;
            }

            // Only a plain left click counts: not while any other button is still down, and not
            // when it was filtered as a repeat.
            if (eventArgs.Button != MouseButtons.Left || ((CursorRay)cursorRay).View.IsAnyMouseButtonDown || skipDueToRecentMouseClick)
                return;

            IEvaluation currentPreselection = CurrentContextPreselection;

            // Clicks on tolerance value handles, modifier handles and notes are left alone so they
            // can be edited; the tool state stays as it is.
            if (NominalHelper.IsAlive(currentPreselection) &&
                (currentPreselection is IToleranceValueElementHandle || currentPreselection is IToleranceValueHandle || currentPreselection is IDatumFeatureWithModifierHandle
                || currentPreselection is Annotations.INote))
            {
                return;
            }

            // reset the selection to clear the boundary before creating the FeatureControlFrame
            CurrentContext.Preselection = null;

            // Read before any face is added. IsControlPressed reports false while Faces is empty,
            // and reading it can move Step.
            bool forceControlPressed = IsControlPressed;

            if (featureControlFrameToolMode == FeatureControlFrameToolMode.Normal)
            {
                if (Step == FeatureControlFrameToolStep.SelectFeature)
                {
                    INominalFace face = currentPreselection as INominalFace;
                    if (face != null)
                    {
                        // A face that is already collected is ignored.
                        if (Faces.Contains(face))
                            return;

                        if (Faces.Count == 0)
                        {
                            // For a first planar face, remember where the ray hit it, or the sheet
                            // plane if the face plane was missed. For a non-planar face, look for
                            // a pattern instead.
                            Geometry.IPlane currentPlane = face.GetGeometry<Geometry.IPlane>();
                            if (currentPlane != null)
                            {
                                Point3D point;
                                if (currentPlane.TryGetPointInPlane(cursorRay.Ray, out point))
                                {
                                    planarFaceSelectionPoint = point;
                                }
                                else if (drawingSheet != null && drawingSheet.Plane.TryGetPointInPlane(cursorRay.Ray, out point))
                                {
                                    planarFaceSelectionPoint = point;
                                }
                            }
                            else
                            {
                                if (Pattern.TryGetPattern(face, out pattern))
                                {
                                    // we only support cylindrical and spherical features for non-planar patterns
                                    if (face.GetGeometry<ISphere>() == null && face.GetGeometry<ICylinder>() == null)
                                    {
                                        pattern = null;
                                    }
                                }
                            }

                            // Only the first value is kept, so later picks cannot replace the
                            // original hit point.
                            if (firstPlanarFaceSelectionPoint == null)
                            {
                                firstPlanarFaceSelectionPoint = planarFaceSelectionPoint;
                            }
                            Faces.Add(face);

                            // For flatness, Ctrl is read again now that a face exists, because the
                            // earlier read saw an empty face list and returned false.
                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                            {
                                forceControlPressed = IsControlPressed;
                            }
                            // For position and symmetry, a non-planar face without Ctrl goes
                            // straight to the primary reference. A planar face stays in
                            // SelectFeature for its opposite face, as the hint for this case asks.
                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY)
                            {
                                if (currentPlane == null && !forceControlPressed)
                                {
                                    Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                    return;
                                }
                            }
                            else
                            {
                                // For other symbols, without Ctrl or for a non-planar face, form
                                // tolerances skip datums and go to plane placement; others ask for
                                // the primary reference. A planar face with Ctrl held stays for
                                // more faces.
                                if (forceControlPressed == false || currentPlane == null)
                                {
                                    if (geometricCharacteristicSymbol.IsForm())
                                    {
                                        Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                                        return;
                                    }
                                    Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                }
                            }
                        }
                        else
                        {
                            // Extra faces are accepted only without a pattern: any face for
                            // profile and flatness; faces with coincident axes for runout,
                            // location and orientation; or a second face forming a median plane
                            // with the first.
                            if (pattern == null)
                            {
                                Geometry.ILine axis1, axis2;
                                bool coincident = face.TryGetAxis(out axis1) && Faces[0].TryGetAxis(out axis2) && Line.Coincident(axis1, axis2);
                                if (geometricCharacteristicSymbol.IsProfile() || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                                {
                                    Faces.Add(face);
                                }
                                else if (coincident && (geometricCharacteristicSymbol.IsRunout() || geometricCharacteristicSymbol.IsLocation() || geometricCharacteristicSymbol.IsOrientation()))
                                {
                                    Faces.Add(face);
                                }
                                else if (Faces.Count == 1 && Faces[0].HasMedianPlaneWith(face))
                                {
                                    Faces.Add(face);
                                    // A median-plane pair counts as a Ctrl selection: Ctrl is
                                    // simulated through ModifierKeyHelper and CtrlSet records it,
                                    // so the next OnMouseMove releases it.
                                    if (!ModifierKeyHelper.IsPressed(Keys.Control))
                                    {
                                        ModifierKeyHelper.SetCtrl(true);
                                        CtrlSet = true;
                                    }
                                    if (geometricCharacteristicSymbol.IsForm())
                                    {
                                        Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                                        return;
                                    }
                                    Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                }
                            }
                        }
                    }
                    else if (currentPreselection != null)
                    {
                        // A characteristic handle yields its parent symbol; otherwise the
                        // preselection may be a bare frame. Either way the toleranced faces are
                        // copied from the frame, or taken from its pattern when it has no faces.
                        IFeatureControlFrame currentFeatureControlFrame = null;
                        if (currentPreselection is IGeometricCharacteristicSymbolHandle)
                        {
                            featureControlFrameSymbol = currentPreselection.Parent as Annotations.IFeatureControlFrameSymbol;
                        }
                        else
                        {
                            featureControlFrameSymbol = null;
                            currentFeatureControlFrame = currentPreselection as IFeatureControlFrame;
                        }

                        if (featureControlFrameSymbol != null || currentFeatureControlFrame != null)
                        {
                            bool setFaces = false;
                            if (currentFeatureControlFrame == null)
                            {
                                currentFeatureControlFrame = featureControlFrameSymbol.FeatureControlFrame;
                            }

                            if (!IsSelectionValid(currentFeatureControlFrame))
                                return;

                            if (currentFeatureControlFrame.NominalFaces.Count > 0)
                            {
                                Faces.AddRange(currentFeatureControlFrame.NominalFaces);
                                setFaces = true;
                            }
                            else
                            {
                                if (currentFeatureControlFrame.TryGetPattern(out pattern))
                                {
                                    Faces.AddRange(pattern.GetPatternFaces());
                                    setFaces = true;
                                }
                            }

                            if (setFaces)
                            {
                                if (geometricCharacteristicSymbol.IsForm())
                                {
                                    Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                                    return;
                                }
                                Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                            }
                        }
                        else
                        {
                            bool setFaces = false;
                            IDatumFeature datumFeature = currentPreselection as IDatumFeature;
                            // A datum feature, or a datum feature symbol leading to one, supplies
                            // faces the same way: determinants first, pattern faces otherwise.
                            selectedDatumFeatureSymbol = currentPreselection as Annotations.IDatumFeatureSymbol;
                            if (selectedDatumFeatureSymbol != null || datumFeature != null)
                            {
                                if (datumFeature == null)
                                {
                                    datumFeature = selectedDatumFeatureSymbol.DatumFeature;
                                }
                                if (!IsSelectionValid(datumFeature))
                                    return;

                                if (datumFeature.Determinants.Count > 0)
                                {
                                    Faces.AddRange(datumFeature.Determinants);
                                    setFaces = true;
                                }
                                else
                                {
                                    if (datumFeature.TryGetPattern(out pattern))
                                    {
                                        Faces.AddRange(pattern.GetPatternFaces());
                                        setFaces = true;
                                    }
                                }

                                if (setFaces)
                                {
                                    if (geometricCharacteristicSymbol.IsForm())
                                    {
                                        Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                                        return;
                                    }
                                    Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                }
                            }
                            else
                            {
                                // Any other feature is used directly, with its nominal faces or
                                // its pattern faces.
                                var feature = currentPreselection as IFeature;
                                if (feature != null)
                                {
                                    if (!IsSelectionValid(feature))
                                        return;

                                    if (feature.NominalFacesCount > 0)
                                    {
                                        Faces.AddRange(feature.NominalFaces);
                                        setFaces = true;
                                    }
                                    else
                                    {
                                        if (feature.TryGetPattern(out pattern))
                                        {
                                            Faces.AddRange(pattern.GetPatternFaces());
                                            setFaces = true;
                                        }
                                    }

                                    if (setFaces)
                                    {
                                        if (geometricCharacteristicSymbol.IsForm())
                                        {
                                            Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                                            return;
                                        }
                                        Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Step == FeatureControlFrameToolStep.SelectPrimaryReference || Step == FeatureControlFrameToolStep.SelectSecondaryReference || Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                {
                    // A whole datum reference frame, if valid for the current symbol, fills all
                    // three levels at once and jumps to plane placement.
                    IDatumReferenceFrame datumReferenceFrame = currentPreselection as IDatumReferenceFrame;
                    if (IsSelectionValid(datumReferenceFrame))
                    {
                        selectedDRF = datumReferenceFrame as IDatumReferenceFrameEval;

                        primaryReference.Clear();
                        primaryReference.AddRange(datumReferenceFrame.Primary);

                        secondaryReference.Clear();
                        secondaryReference.AddRange(datumReferenceFrame.Secondary);

                        tertiaryReference.Clear();
                        tertiaryReference.AddRange(datumReferenceFrame.Tertiary);

                        Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                        return;
                    }

                    IDatumFeature datumFeature = currentPreselection as IDatumFeature;
                    if (datumFeature == null)
                    {
                        Annotations.IDatumFeatureSymbol datumFeatureSymbol = currentPreselection as Annotations.IDatumFeatureSymbol;
                        if (datumFeatureSymbol != null)
                        {
                            datumFeature = datumFeatureSymbol.DatumFeature;
                        }
                    }

                    // The symbol decides how many levels are asked for: symmetry and concentricity
                    // stop after primary; perpendicularity, parallelism and runout stop after
                    // secondary; the rest go to tertiary. With Ctrl held the step stays, so more
                    // features join the same level. Features already used at this or a higher
                    // level are ignored.
                    if (IsSelectionValid(datumFeature))
                    {
                        if (Step == FeatureControlFrameToolStep.SelectPrimaryReference)
                        {
                            if (primaryReference.Contains(datumFeature))
                                return;

                            primaryReference.Add(datumFeature);

                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.CONCENTRICITY)
                            {
                                Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                            }
                            else if (!forceControlPressed)
                            {
                                Step = FeatureControlFrameToolStep.SelectSecondaryReference;
                            }
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectSecondaryReference)
                        {
                            if (primaryReference.Contains(datumFeature) || secondaryReference.Contains(datumFeature))
                                return;

                            secondaryReference.Add(datumFeature);

                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PERPENDICULARITY || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PARALLELISM || geometricCharacteristicSymbol.IsRunout())
                            {
                                Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                            }
                            else if (!forceControlPressed)
                            {
                                Step = FeatureControlFrameToolStep.SelectTertiaryReference;
                            }
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                        {
                            if (primaryReference.Contains(datumFeature) || secondaryReference.Contains(datumFeature) || tertiaryReference.Contains(datumFeature))
                                return;

                            tertiaryReference.Add(datumFeature);

                            if (!forceControlPressed)
                            {
                                Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                            }
                        }
                    }
                }
                else if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                {
                    // Clicking a datum sets its plane as the annotation plane. Without any plane,
                    // the click does nothing.
                    if (currentPreselection is IDatum)
                    {
                        IDatum datum = currentPreselection as IDatum;
                        previousAnnotationPlane = datum.Plane;
                    }

                    if (previousAnnotationPlane != null)
                    {
                        Step = FeatureControlFrameToolStep.PlaceSymbol;
                        // The first confirmation in a 3D window fixes the plane and computes the
                        // leader point. A later click, or any click on a sheet, completes the
                        // symbol.
                        if (drawingSheet == null && !annotationPlaneSet)
                        {
                            annotationPlaneSet = true;
                            if (firstPlanarFaceSelectionPoint != null)
                            {
                                // Profile and flatness, with a recorded hit point, use that first
                                // hit point on the first face.
                                if (geometricCharacteristicSymbol.IsProfile() || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                                {
                                    TryGetLeaderEndPointGeometry(Faces[0], firstPlanarFaceSelectionPoint, previousAnnotationPlane, cursorRay.Ray, out leaderEndPointGeometry, false);
                                    return;
                                }
                            }
                            // For a planar hit point, a listed surface type, or a directed leader
                            // on a single face, the leader is computed from the current planar hit
                            // point. If none of these applies, the method ends with nothing
                            // computed.
                            if (planarFaceSelectionPoint != null || Faces[0].GetGeometry<IProceduralSurface>() != null || Faces[0].GetGeometry<INurbsSurface>() != null || Faces[0].GetGeometry<ICone>() != null || Faces[0].GetGeometry<ITorus>() != null || Faces[0].GetGeometry<ICylinder>() != null || Faces[0].GetGeometry<IPlane>() != null || (AttachmentTechnique == AttachmentTechnique.DirectedLeader && Faces.Count == 1))
                            {
                                TryGetLeaderEndPointGeometry(Faces[0], planarFaceSelectionPoint, previousAnnotationPlane, cursorRay.Ray, out leaderEndPointGeometry, false);
                                return;
                            }
                        }
                        else
                        {
                            CompleteCreateFeatureControlFrameSymbolCommand();
                            return;
                        }
                    }
                }
                else if (Step == FeatureControlFrameToolStep.PlaceSymbol)
                {
                    CompleteCreateFeatureControlFrameSymbolCommand();
                    return;
                }
            }
            else if (featureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly)
            {
                INominalFace face = null;

                // The clicked face must belong to the same pattern instance that was recorded for
                // the frame. Comparing interface references with != tests identity.
                if (Step == FeatureControlFrameToolStep.SelectPatternMember)
                {
                    face = currentPreselection as INominalFace;
                    if (face == null)
                        return;

                    IPattern currentPattern;
                    if (!Pattern.TryGetPattern(face, out currentPattern) || currentPattern != pattern)
                        return;

                    selectedFace = face;

                    // On a sheet the leader must be computable, with the sheet plane enforced, or
                    // the click is ignored. In 3D the plane is still to be chosen.
                    if (drawingSheet != null && lastPreselectionPoint.HasValue && !TryGetLeaderEndPointGeometry(face, lastPreselectionPoint, drawingSheet.Plane, cursorRay.Ray, out leaderEndPointGeometry, true))
                        return;

                    Step = drawingSheet == null ? FeatureControlFrameToolStep.PlaceAnnotationPlane : FeatureControlFrameToolStep.PlaceSymbol;

                    return;
                }
                else if (Step == FeatureControlFrameToolStep.SelectLeaderPosition)
                {
                    // A leader position needs a face under the cursor and its approximate point,
                    // and the leader must fit on the sheet plane.
                    face = currentPreselection as INominalFace;

                    if (face == null || !lastPreselectionPoint.HasValue) return;

                    if (!TryGetLeaderEndPointGeometry(face, lastPreselectionPoint, drawingSheet.Plane, cursorRay.Ray, out leaderEndPointGeometry, true)) return;

                    Step = FeatureControlFrameToolStep.PlaceSymbol;

                    return;
                }
                else if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                {
                    if (previousAnnotationPlane != null)
                    {
                        // Work out the leader face once: the frame's single face if it is planar,
                        // else the clicked face; for a pattern, its first face.
                        if (selectedFace == null)
                        {
                            if (pattern == null)
                            {
                                INominalFace currentFace = null;

                                if (selectedFeatureControlFrame.NominalFaces.Count == 1)
                                {
                                    currentFace = selectedFeatureControlFrame.NominalFaces.First();

                                    if (currentFace.GetGeometry<IPlane>() == null)
                                    {
                                        currentFace = null;
                                    }
                                }

                                face = currentFace ?? currentPreselection as INominalFace;

                                if (face == null)
                                    return;
                            }
                            else
                            {
                                if (!pattern.TryGetFirstPatternFace(out face))
                                    return;
                            }

                            selectedFace = face;
                        }
                        else
                        {
                            face = selectedFace;
                        }

                        Step = FeatureControlFrameToolStep.PlaceSymbol;
                        if (drawingSheet == null && !annotationPlaneSet)
                        {
                            annotationPlaneSet = true;

                            // The leader end is the ray's hit on the annotation plane, projected
                            // onto the line where the face plane meets the annotation plane. If
                            // the factory rejects that point, the recorded planar hit point is
                            // tried instead.
                            Point3D point;
                            bool foundPlanePoint = previousAnnotationPlane.TryGetPointInPlane(cursorRay.Ray, out point);
                            if (!foundPlanePoint && drawingSheet != null)
                            {
                                foundPlanePoint = drawingSheet.Plane.TryGetPointInPlane(cursorRay.Ray, out point);
                            }
                            if (foundPlanePoint)
                            {
                                Geometry.IPlane facePlane = face.GetGeometry<Geometry.IPlane>();
                                if (facePlane != null)
                                {
                                    var leaderEndPoint = facePlane.Intersect(previousAnnotationPlane).ProjectPoint(point).Point;
                                    leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(face, leaderEndPoint);
                                    if (leaderEndPointGeometry == null)
                                    {
                                        leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(face, planarFaceSelectionPoint.Value);
                                    }
                                }
                                else if (face.GetGeometry<IProceduralSurface>() != null || face.GetGeometry<INurbsSurface>() != null || face.GetGeometry<ICone>() != null || face.GetGeometry<ITorus>() != null || face.GetGeometry<ICylinder>() != null || (AttachmentTechnique == AttachmentTechnique.DirectedLeader && Faces.Count == 1))
                                {
                                    TryGetLeaderEndPointGeometry(face, planarFaceSelectionPoint, previousAnnotationPlane, cursorRay.Ray, out leaderEndPointGeometry, false);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            CompleteCreateFeatureControlFrameSymbolCommand();
                            return;
                        }
                    }
                }
                else if (Step == FeatureControlFrameToolStep.PlaceSymbol)
                {
                    // In this mode the tool closes after a single symbol is placed.
                    CompleteCreateFeatureControlFrameSymbolCommand();
                    if (featureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly)
                    {
                        AbortFeatureControlFrameTool();
                        return;
                    }
                }
            }
            else if (featureControlFrameToolMode == FeatureControlFrameToolMode.ShowSizeDimensionOnly)
            {
                // Size-dimension mode follows the same steps as the branch above, except that its
                // single-face test checks the collected Faces count.
                INominalFace face = null;

                if (Step == FeatureControlFrameToolStep.SelectPatternMember)
                {
                    face = currentPreselection as INominalFace;
                    if (face == null)
                        return;

                    IPattern currentPattern;
                    if (!Pattern.TryGetPattern(face, out currentPattern) || currentPattern != pattern)
                        return;

                    selectedFace = face;

                    if (drawingSheet != null && lastPreselectionPoint.HasValue && !TryGetLeaderEndPointGeometry(face, lastPreselectionPoint, drawingSheet.Plane, cursorRay.Ray, out leaderEndPointGeometry, true))
                        return;

                    Step = drawingSheet == null ? FeatureControlFrameToolStep.PlaceAnnotationPlane : FeatureControlFrameToolStep.PlaceSymbol;

                    return;
                }
                else if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                {
                    if (previousAnnotationPlane != null)
                    {
                        if (selectedFace == null)
                        {
                            if (pattern == null)
                            {
                                INominalFace currentFace = null;

                                if (Faces.Count == 1)
                                {
                                    currentFace = selectedFeatureControlFrame.NominalFaces.First();

                                    if (currentFace.GetGeometry<IPlane>() == null)
                                    {
                                        currentFace = null;
                                    }
                                }

                                face = currentFace ?? currentPreselection as INominalFace;

                                if (face == null)
                                    return;
                            }
                            else
                            {
                                if (!pattern.TryGetFirstPatternFace(out face))
                                    return;
                            }

                            selectedFace = face;
                        }
                        else
                        {
                            face = selectedFace;
                        }

                        Step = FeatureControlFrameToolStep.PlaceSymbol;
                        if (drawingSheet == null && !annotationPlaneSet)
                        {
                            annotationPlaneSet = true;

                            Point3D point;
                            bool foundPlanePoint = previousAnnotationPlane.TryGetPointInPlane(cursorRay.Ray, out point);
                            if (!foundPlanePoint && drawingSheet != null)
                            {
                                foundPlanePoint = drawingSheet.Plane.TryGetPointInPlane(cursorRay.Ray, out point);
                            }
                            if (foundPlanePoint)
                            {
                                Geometry.IPlane facePlane = face.GetGeometry<Geometry.IPlane>();
                                if (facePlane != null)
                                {
                                    var leaderEndPoint = facePlane.Intersect(previousAnnotationPlane).ProjectPoint(point).Point;
                                    leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(face, leaderEndPoint);
                                    if (leaderEndPointGeometry == null)
                                    {
                                        leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(face, planarFaceSelectionPoint.Value);
                                    }
                                }
                                else if (face.GetGeometry<IProceduralSurface>() != null || face.GetGeometry<INurbsSurface>() != null || face.GetGeometry<ICone>() != null || face.GetGeometry<ITorus>() != null || face.GetGeometry<ICylinder>() != null || (AttachmentTechnique == AttachmentTechnique.DirectedLeader && Faces.Count == 1))
                                {
                                    TryGetLeaderEndPointGeometry(face, planarFaceSelectionPoint, previousAnnotationPlane, cursorRay.Ray, out leaderEndPointGeometry, false);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            CompleteCreateFeatureControlFrameSymbolCommand();
                            return;
                        }
                    }
                }
                else if (Step == FeatureControlFrameToolStep.PlaceSymbol)
                {
                    // Both secondary modes close the tool after the symbol is committed.
                    CompleteCreateFeatureControlFrameSymbolCommand();
                    if (featureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly || featureControlFrameToolMode == FeatureControlFrameToolMode.ShowSizeDimensionOnly)
                    {
                        AbortFeatureControlFrameTool();
                    }
                }
            }
        }

        public bool UpdateSelectionFirst => true;

        /// <summary>
        /// A getter with side effects. When the Ctrl state changes, it moves Step. A press steps
        /// back one stage, and a release moves on. Example: in SelectSecondaryReference, pressing
        /// Ctrl gives SelectPrimaryReference with the references kept, since controlPressed is
        /// already true. Releasing then gives SelectSecondaryReference, and because controlPressed
        /// is false, that level is cleared again.
        /// </summary>
        private bool IsControlPressed
        {
            get
            {
                // With no faces collected, Ctrl never counts and the remembered state is reset.
                if (Faces.Count == 0)
                {
                    controlPressed = false;
                }
                else
                {
                    bool currentControlPressed = ModifierKeyHelper.IsPressed(Keys.Control);
                    if (controlPressed != currentControlPressed)
                    {
                        controlPressed = currentControlPressed;
                        if (controlPressed)
                        {
                            // HACK: for position FCF based on symmetrical non-planar faces, we use the first ctrl for both the second and third/final face!
                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION && Step == FeatureControlFrameToolStep.SelectPrimaryReference && Faces.Count == 2 && Faces[0].HasMedianPlaneWith(Faces[1]))
                            {
                                return true;
                            }

                            if (Faces.Count > 0)
                            {
                                // Copies are needed because stepping back to SelectFeature runs
                                // Init, which clears Faces and the first hit point. Both are
                                // restored after the step change.
                                var currentFaces = new List<INominalFace>(Faces);
                                // this needs to get set/reset here, in case something changed with the view or selection
                                var currentFirstPlanarFaceSelectionPoint = firstPlanarFaceSelectionPoint;

                                if (Step == FeatureControlFrameToolStep.SelectPrimaryReference)
                                {
                                    // From the primary reference, Ctrl returns to face picking for
                                    // runout on a face with an axis, or for a planar or
                                    // cylindrical first face, or for profile. Otherwise the step
                                    // stays.
                                    if (geometricCharacteristicSymbol.IsRunout() && Faces[0].HasAxis())
                                    {
                                        Step = FeatureControlFrameToolStep.SelectFeature;
                                    }
                                    else if (Faces[0].GetGeometry<Geometry.IPlane>() != null || Faces[0].GetGeometry<Geometry.ICylinder>() != null || geometricCharacteristicSymbol.IsProfile())
                                    {
                                        Step = FeatureControlFrameToolStep.SelectFeature;
                                    }
                                }
                                else if (Step == FeatureControlFrameToolStep.SelectSecondaryReference)
                                {
                                    Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                                }
                                else if (Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                                {
                                    Step = FeatureControlFrameToolStep.SelectSecondaryReference;
                                }
                                else if (((drawingSheet == null && Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                                        || (drawingSheet != null && Step == FeatureControlFrameToolStep.PlaceSymbol)))
                                {
                                    // In the placement step for flatness on a planar face, the
                                    // preview is aborted and face picking resumes. The faces are
                                    // reselected and the computed leader point is put back.
                                    if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS && Faces[0].GetGeometry<Geometry.IPlane>() != null)
                                    {
                                        IDerivedPointGeometry currentLeaderEndPointGeometry = leaderEndPointGeometry;
                                        AbortCreateFeatureControlFrameSymbolCommand();
                                        Step = FeatureControlFrameToolStep.SelectFeature;

                                        using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
                                        {
                                            CurrentContext.Selection = new List<IEvaluation>(currentFaces);
                                        }
                                        leaderEndPointGeometry = currentLeaderEndPointGeometry;
                                    }
                                    else if (tertiaryReference.Count > 0)
                                    {
                                        Step = FeatureControlFrameToolStep.SelectTertiaryReference;
                                    }
                                }
                                Faces = currentFaces;
                                firstPlanarFaceSelectionPoint = currentFirstPlanarFaceSelectionPoint;
                            }
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectFeature && Faces.Count > 0)
                        {
                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                            {
                                Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                            }
                            else
                            {
                                Step = FeatureControlFrameToolStep.SelectPrimaryReference;
                            }
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectPrimaryReference && primaryReference.Count > 0)
                        {
                            Step = FeatureControlFrameToolStep.SelectSecondaryReference;
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectSecondaryReference)
                        {
                            Step = FeatureControlFrameToolStep.SelectTertiaryReference;
                        }
                        else if (Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                        {
                            Step = FeatureControlFrameToolStep.PlaceAnnotationPlane;
                        }
                    }
                }

                return controlPressed;
            }
        }

        /// <summary>
        /// Escape aborts the whole tool. Every key, including Escape, returns true.
        /// </summary>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                AbortFeatureControlFrameTool();
            }

            return true;
        }

        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            return true;
        }

        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return true;
        }

        /// <summary>
        /// The tool draws nothing of its own and returns false.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            return false;
        }

        internal FeatureControlFrameToolStep Step
        {
            get
            {
                return step;
            }
            // Side effects run only when the value actually changes. PlaceSymbol falls back to
            // SelectFeature, written directly so no reset runs, when the chosen symbol has a
            // master or already has any leader. SelectFeature runs Init. Reference steps clear
            // their level and those below unless Ctrl is held. Every change raises the Idle event.
            set
            {
                if (step != value)
                {
                    step = value;

                    if (step == FeatureControlFrameToolStep.PlaceSymbol)
                    {
                        Annotations.IAnnotation annotation = null;
                        if (featureControlFrameSymbol != null)
                        {
                            annotation = featureControlFrameSymbol;
                        }
                        else if (selectedDatumFeatureSymbol != null)
                        {
                            annotation = selectedDatumFeatureSymbol;
                        }

                        if (annotation != null)
                        {
                            Annotations.IAnnotation parent;
                            if (annotation.TryGetMaster(out parent))
                            {
                                step = FeatureControlFrameToolStep.SelectFeature;
                            }
                            else
                            {
                                foreach (Annotations.ILeader leader in annotation.GetChildren<Annotations.ILeader>())
                                {
                                    step = FeatureControlFrameToolStep.SelectFeature;
                                    break;
                                }
                            }
                        }
                    }
                    else if (step == FeatureControlFrameToolStep.SelectFeature)
                    {
                        Init();
                    }
                    else if (step == FeatureControlFrameToolStep.SelectPrimaryReference && !controlPressed)
                    {
                        InitPrimaryReference();
                    }
                    else if (step == FeatureControlFrameToolStep.SelectSecondaryReference && !controlPressed)
                    {
                        InitSecondaryReference();
                    }
                    else if (step == FeatureControlFrameToolStep.SelectTertiaryReference && !controlPressed)
                    {
                        InitTertiaryReference();
                    }

                    System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Resource text for the current step. Some steps have variants: an opposed-face hint,
        /// "another" datum wording when a level already has features, and size-dimension wording.
        /// Any other step yields "?".
        /// </summary>
        internal string Hint
        {
            get
            {
                if (Step == FeatureControlFrameToolStep.SelectFeature)
                {
                    if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY)
                    {
                        if (Faces.Count == 1 && Faces[0].GetGeometry<IPlane>() != null)
                        {
                            return Properties.Resources.FeatureControlFrameSelectOpposedParallelPlanarFaceHint;
                        }
                    }
                    return Properties.Resources.FeatureControlFrameSelectFaceHint;
                }
                else if (Step == FeatureControlFrameToolStep.SelectPrimaryReference)
                {
                    if (primaryReference.Count > 0)
                    {
                        return Properties.Resources.SelectAnotherPrimaryDatumFeatureReferenceHint;
                    }
                    return Properties.Resources.SelectPrimaryDatumFeatureReferenceHint;
                }
                else if (Step == FeatureControlFrameToolStep.SelectSecondaryReference)
                {
                    if (secondaryReference.Count > 0)
                    {
                        return Properties.Resources.SelectAnotherSecondaryDatumFeatureReferenceHint;
                    }
                    return Properties.Resources.SelectSecondaryDatumFeatureReferenceHint;
                }
                else if (Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                {
                    if (tertiaryReference.Count > 0)
                    {
                        return Properties.Resources.SelectAnotherTertiaryDatumFeatureReferenceHint;
                    }
                    return Properties.Resources.SelectTertiaryDatumFeatureReferenceHint;
                }
                else if (Step == FeatureControlFrameToolStep.SelectPatternMember)
                {
                    return Properties.Resources.FeatureControlFrameSelectPatternMemberHint;
                }
                else if (Step == FeatureControlFrameToolStep.SelectLeaderPosition)
                {
                    return Properties.Resources.FeatureControlFrameSelectLeaderPositionHint;
                }
                else if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
                {
                    if (drawingSheet != null)
                    {
                        if (selectedDimensionRepresentation != null)
                        {
                            return Properties.Resources.FeatureControlFramePlacePlaceSizeDimensionHint;
                        }
                        return Properties.Resources.FeatureControlFramePlaceSymbolHint;
                    }
                    return Properties.Resources.FeatureControlFrameSelectOrPlaceAnnotationPlaneHint;
                }
                else if (Step == FeatureControlFrameToolStep.PlaceSymbol)
                {
                    if (selectedDimensionRepresentation != null)
                    {
                        return Properties.Resources.FeatureControlFramePlacePlaceSizeDimensionHint;
                    }
                    return Properties.Resources.FeatureControlFramePlaceSymbolHint;
                }
                return "?";
            }
        }

        /// <summary>
        /// Decides whether target may be preselected. Dead objects are never valid. In
        /// SelectFeature, faces go through IsSelectionValid, and other objects are judged only
        /// while nothing is collected. Reference steps accept valid datum features, symbols or
        /// frames not already used. Faces and pattern members are then judged per mode, notes and
        /// datum symbols outside PlaceSymbol are accepted, and datums qualify as annotation planes.
        /// </summary>
        internal bool IsValid(IEvaluation target, bool preselection)
        {
            if (!NominalHelper.IsAlive(target))
                return false;

            if (step == FeatureControlFrameToolStep.SelectFeature)
            {
                INominalFace face = target as INominalFace;
                if (face != null)
                {
                    return IsSelectionValid(face);
                }
                else
                {
                    if (Faces.Count == 0)
                    {
                        // Pattern members, notes and tolerance value handles are accepted without
                        // further checks. Datum features, frames and features are checked against
                        // the current symbol.
                        if (target is IPatternMember || target is Annotations.INote)
                        {
                            return true;
                        }
                        if (target is IDatumFeature || target is Annotations.IDatumFeatureSymbol)
                        {
                            IDatumFeature datumFeature = target as IDatumFeature;
                            if (datumFeature == null)
                            {
                                Annotations.IDatumFeatureSymbol datumFeatureSymbol = target as Annotations.IDatumFeatureSymbol;
                                if (datumFeatureSymbol != null)
                                {
                                    datumFeature = datumFeatureSymbol.DatumFeature;
                                }
                            }
                            return IsSelectionValid(datumFeature);
                        }
                        else if (target is IFeatureControlFrame || target.Parent is Annotations.IFeatureControlFrameSymbol)
                        {
                            IFeatureControlFrame featureControlFrame = target as IFeatureControlFrame;
                            if (featureControlFrame == null)
                            {
                                Annotations.IFeatureControlFrameSymbol featureControlFrameSymbol = target.Parent as Annotations.IFeatureControlFrameSymbol;
                                if (featureControlFrameSymbol != null)
                                {
                                    featureControlFrame = featureControlFrameSymbol.FeatureControlFrame;
                                }
                            }

                            return IsSelectionValid(featureControlFrame);
                        }
                        else if (target is IToleranceValueElementHandle || target is IToleranceValueHandle)
                        {
                            return true;
                        }
                        else
                        {
                            IFeature feature = target as IFeature;
                            return IsSelectionValid(feature);
                        }
                    }
                    return false;
                }
            }
            else if (step == FeatureControlFrameToolStep.SelectPrimaryReference || step == FeatureControlFrameToolStep.SelectSecondaryReference || step == FeatureControlFrameToolStep.SelectTertiaryReference)
            {
                // Only datum features, datum feature symbols and datum reference frames can act as
                // references.
                if (!(target is IDatumFeature) && !(target is Annotations.IDatumFeatureSymbol) && !(target is IDatumReferenceFrame))
                {
                    return false;
                }

                IDatumReferenceFrame datumReferenceFrame = target as IDatumReferenceFrame;
                if (datumReferenceFrame != null)
                {
                    return IsSelectionValid(datumReferenceFrame);
                }

                IDatumFeature datumFeature = target as IDatumFeature;
                if (datumFeature == null)
                {
                    datumFeature = (target as Annotations.IDatumFeatureSymbol).DatumFeature;
                }

                if (datumFeature == null || !IsSelectionValid(datumFeature))
                    return false;

                // Comparing masters rejects an occurrence of a datum feature that is already used
                // at this or a higher level, not just the same instance.
                datumFeature = Occurrence.GetMaster(datumFeature);

                if (step == FeatureControlFrameToolStep.SelectPrimaryReference)
                {
                    return !Occurrence.GetMasters(primaryReference).Contains(datumFeature);
                }
                else if (step == FeatureControlFrameToolStep.SelectSecondaryReference)
                {
                    return !Occurrence.GetMasters(primaryReference).Contains(datumFeature) && !Occurrence.GetMasters(secondaryReference).Contains(datumFeature);
                }
                else if (step == FeatureControlFrameToolStep.SelectTertiaryReference)
                {
                    return (!Occurrence.GetMasters(primaryReference).Contains(datumFeature) && !Occurrence.GetMasters(secondaryReference).Contains(datumFeature) && !Occurrence.GetMasters(tertiaryReference).Contains(datumFeature));
                }
            }
            else if (step == FeatureControlFrameToolStep.PlaceSymbol)
            {
                // In 3D, nothing can be preselected while placing the symbol. On a sheet the
                // checks below still run.
                if (drawingSheet == null)
                {
                    return false;
                }
            }

            if (target is INominalFace || target is IPatternMember)
            {
                if (featureControlFrameToolMode == FeatureControlFrameToolMode.Normal)
                {
                    // After the first face, a non-planar first face admits only itself, and a
                    // planar one admits only further planar faces.
                    if (Faces.Count > 0)
                    {
                        if (Faces[0].GetGeometry<IPlane>() == null)
                            return Faces[0] == target;

                        INominalFace face = target as INominalFace;
                        if (face == null)
                            return false;
                        if (face.GetGeometry<IPlane>() == null)
                            return false;
                    }

                    return true;
                }
                else if (featureControlFrameToolMode == FeatureControlFrameToolMode.CreateNewFeatureControlFrameSymbolOnly)
                {
                    // Pattern members themselves are valid, and their faces only when cylindrical
                    // or spherical. Anything outside the recorded pattern is not.
                    if (Step == FeatureControlFrameToolStep.SelectPatternMember)
                    {
                        foreach (IPatternMember currentPatternMember in pattern.Members)
                        {
                            if (currentPatternMember == target)
                                return true;

                            foreach (INominalFace face in currentPatternMember.Faces)
                            {
                                if (face == target)
                                    return (face.GetGeometry<ICylinder>() != null || face.GetGeometry<ISphere>() != null);
                            }
                        }

                        return false;
                    }
                    else if (Step == FeatureControlFrameToolStep.SelectLeaderPosition)
                    {
                        // When picking a leader position, several profile or flatness faces may be
                        // used; otherwise only the chosen face.
                        if (Faces.Count > 1)
                        {
                            if (geometricCharacteristicSymbol.IsProfile() || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                            {
                                return Faces.Contains(target as INominalFace);
                            }
                        }

                        return selectedFace == target;
                    }

                    if (selectedFeatureControlFrame.Determinants.Count == 0)
                    {
                        return false;
                    }

                    // A frame whose first face is non-planar admits only that face; a planar one
                    // admits any planar face.
                    if (pattern == null)
                    {
                        var firstDeterminent = selectedFeatureControlFrame.NominalFaces.First();
                        if (firstDeterminent.GetGeometry<IPlane>() == null)
                        {
                            return firstDeterminent == target;
                        }
                    }
                    else
                    {
                        foreach (IPatternMember currentPatternMember in pattern.Members)
                        {
                            if (currentPatternMember == target)
                                return true;

                            foreach (INominalFace face in currentPatternMember.Faces)
                            {
                                if (face == target)
                                    return (face.GetGeometry<ICylinder>() != null || face.GetGeometry<ISphere>() != null);
                            }
                        }

                        return false;
                    }

                    INominalFace face1 = target as INominalFace;
                    if (face1 == null)
                        return false;
                    if (face1.GetGeometry<IPlane>() == null)
                        return false;

                    return true;
                }
                else if (featureControlFrameToolMode == FeatureControlFrameToolMode.ShowSizeDimensionOnly)
                {
                    // In size-dimension mode, without a pattern, only the dimension's own nominal
                    // face is valid, and only if its feature has faces.
                    IFeature feature = selectedDimensionRepresentation.Parent;

                    if (Step == FeatureControlFrameToolStep.SelectPatternMember)
                    {
                        foreach (IPatternMember currentPatternMember in pattern.Members)
                        {
                            if (currentPatternMember == target)
                                return true;

                            foreach (INominalFace face in currentPatternMember.Faces)
                            {
                                if (face == target)
                                    return (face.GetGeometry<ICylinder>() != null || face.GetGeometry<ISphere>() != null);
                            }
                        }

                        return false;
                    }
                    else if (pattern != null)
                    {
                        foreach (IPatternMember currentPatternMember in pattern.Members)
                        {
                            if (currentPatternMember == target)
                                return true;

                            foreach (INominalFace face in currentPatternMember.Faces)
                            {
                                if (face == target)
                                    return (face.GetGeometry<ICylinder>() != null || face.GetGeometry<ISphere>() != null);
                            }
                        }

                        return false;
                    }
                    else
                    {
                        if (feature.NominalFacesCount == 0)
                            return false;

                        INominalFace primaryDeterminant;
                        if (!selectedDimensionRepresentation.TryGetNominalFace(out primaryDeterminant))
                            return false;

                        if (pattern == null)
                        {
                            return primaryDeterminant == target;
                        }
                        else
                        {
                            foreach (IPatternMember currentPatternMember in pattern.Members)
                            {
                                if (currentPatternMember == target)
                                    return true;

                                foreach (INominalFace face in currentPatternMember.Faces)
                                {
                                    if (face == target)
                                        return (face.GetGeometry<ICylinder>() != null || face.GetGeometry<ISphere>() != null);
                                }
                            }

                            return false;
                        }
                    }
                }
            }
            else
            {
                // Datum symbols and notes stay preselectable in every step except PlaceSymbol.
                if (step != FeatureControlFrameToolStep.PlaceSymbol && (target is Annotations.IDatumFeatureSymbol || target is Annotations.INote))
                {
                    return true;
                }
            }

            if (Step == FeatureControlFrameToolStep.PlaceAnnotationPlane)
            {
                // The cache skips the datum that is the preview symbol's own parent, and it
                // persists until Init. A listed datum is valid only if the preview command can use
                // its plane.
                if (datums == null)
                {
                    datums = new List<IDatum>();
                    foreach (IDatum datum in Design.GetDesign(Window.EvalContext).RootPart.GetChildren<IDatum>())
                    {
                        if (createFeatureControlFrameSymbolCommand == null || createFeatureControlFrameSymbolCommand.FeatureControlFrameSymbolParent != datum)
                        {
                            datums.Add(datum);
                        }
                    }
                }

                IDatum currentDatum = target as IDatum;
                if (currentDatum != null && datums.Contains(currentDatum))
                {
                    if (createFeatureControlFrameSymbolCommand != null && createFeatureControlFrameSymbolCommand.CanUse(currentDatum.Plane))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The highlight list is cleared even when a nested call returns early. The guard flag is
        /// reset in finally even if cancelling the tool throws.
        /// </summary>
        private void AbortFeatureControlFrameTool()
        {
            if (Window == null)
                return;

            Window.ActiveView.ApplyCommandHighlightList.Clear();

            if (abortFeatureControlFrameToolInProgress || InteractionWindow.ActiveWindow == null)
                return;

            try
            {
                abortFeatureControlFrameToolInProgress = true;

                if (dimensionHandler != null)
                {
                    dimensionHandler.IsEnabled = false;
                    dimensionHandler = null;
                }

                AbortCreateFeatureControlFrameSymbolCommand();

                if (InteractionWindow.ActiveWindow != null && Window != null)
                {
                    ToolManager.Instance.CancelTool(Window.ActiveTool, Window);
                }
            }
            finally
            {
                abortFeatureControlFrameToolInProgress = false;
            }
        }

        /// <summary>
        /// Rolls back the session command only when a preview exists, but always resets the tool
        /// state and clears the selection.
        /// </summary>
        private void AbortCreateFeatureControlFrameSymbolCommand()
        {
            if (createFeatureControlFrameSymbolCommand != null)
            {
                Window.Session.AbortCommand(false, false);
            }
            FinishCreateFeatureControlFrameSymbolCommand();
        }

        /// <summary>
        /// Reads the new symbol before FinishCreateFeatureControlFrameSymbolCommand runs Init,
        /// which nulls the command. The new symbol is read only in the Normal mode. Afterwards its
        /// tolerance value handle becomes both the preselection and the selection.
        /// </summary>
        private void CompleteCreateFeatureControlFrameSymbolCommand()
        {
            Annotations.IFeatureControlFrameSymbol newFeatureControlFrameSymbol = null;
            if (featureControlFrameToolMode == FeatureControlFrameToolMode.Normal)
            {
                if (createFeatureControlFrameSymbolCommand != null)
                {
                    newFeatureControlFrameSymbol = createFeatureControlFrameSymbolCommand.NewFeatureControlFrameSymbol;
                }
            }

            if (createFeatureControlFrameSymbolCommand != null)
            {
                Window.Session.CompleteCommand(false, false);
            }
            FinishCreateFeatureControlFrameSymbolCommand();

            if (NominalHelper.IsAlive(newFeatureControlFrameSymbol))
            {
                IToleranceValueHandle toleranceValueHandle = newFeatureControlFrameSymbol.Presentation.ToleranceValueHandle;
                CurrentContext.Preselection = toleranceValueHandle;
                CurrentContext.Selection = CollectionHelper.CreateNonNull<IEvaluation>(toleranceValueHandle);
            }
        }

        private void FinishCreateFeatureControlFrameSymbolCommand()
        {
            // Init runs first, then the context selection is cleared with validation suspended.
            Init();

            using (new SetFlag(Commands.SetSelectionCommand.SuspendValidation, true, true))
            {
                CurrentContext.ClearSelection();
            }
        }

        /// <summary>
        /// Null when the window's active tool is not a FeatureControlFrameTool.
        /// </summary>
        private FeatureControlFrameTool FeatureControlFrameTool => Window.ActiveTool as FeatureControlFrameTool;

        /// <summary>
        /// Hits the ray on the plane through the symbol's frame origin, normal to its model Z.
        /// False for a null or deleted symbol, or when TryGetPointInPlane fails; the point is then
        /// the origin.
        /// </summary>
        private bool TryGetPointFromCursorUsingDatumFeatureSymbol(ILine ray, Annotations.IDatumFeatureSymbol datumFeatureSymbol, out Point3D point)
        {
            point = Point3D.Origin;
            return datumFeatureSymbol != null
                && !datumFeatureSymbol.IsDeleted
                && new Geometry.Plane(datumFeatureSymbol.Frame.Origin, datumFeatureSymbol.TransformToModel.DirZ).TryGetPointInPlane(ray, out point);
        }

        private bool TryGetPointFromCursorUsingIFeatureControlFrameSymbol(ILine ray, Annotations.IFeatureControlFrameSymbol featureControlFrameSymbol, out Point3D point)
        {
            point = Point3D.Origin;
            return featureControlFrameSymbol != null
                && !featureControlFrameSymbol.IsDeleted
                && new Geometry.Plane(featureControlFrameSymbol.Frame.Origin, featureControlFrameSymbol.TransformToModel.DirZ).TryGetPointInPlane(ray, out point);
        }

        internal GeometricCharacteristicSymbol GeometricCharacteristicSymbol
        {
            get
            {
                return geometricCharacteristicSymbol;
            }
            // Setting the same value does nothing. A change aborts the preview (which already runs
            // Init), resets again, and only then stores the value, because Init leaves this field
            // alone.
            set
            {
                if (geometricCharacteristicSymbol == value)
                    return;

                AbortCreateFeatureControlFrameSymbolCommand();
                Init();
                geometricCharacteristicSymbol = value;
            }
        }

        internal FeatureControlFrameToolMode FeatureControlFrameToolMode => featureControlFrameToolMode;

        /// <summary>
        /// Finds where a leader meets the face. The base point is the given face point projected
        /// onto plane, or else the ray's hit with plane. The first matching face geometry then
        /// decides the projection, checked in this order: plane, cylinder, sphere, procedural
        /// surface, NURBS, cone, torus. Returns false when the base point is missing, the geometry
        /// is none of these, or the factory gives null.
        /// </summary>
        private static bool TryGetLeaderEndPointGeometry(INominalFace selectedFace, Point3D? faceSelectionPoint, Geometry.IPlane plane, ILine cursorRay, out IDerivedPointGeometry leaderEndPointGeometry, bool enforcePlane = false)
        {
            leaderEndPointGeometry = null;

            Point3D point;
            if (faceSelectionPoint.HasValue)
            {
                point = plane.ProjectPoint(faceSelectionPoint.Value).Point;
            }
            else if (!plane.TryGetPointInPlane(cursorRay, out point))
            {
                return false;
            }

            Geometry.IPlane facePlane = selectedFace.GetGeometry<Geometry.IPlane>();
            if (facePlane != null)
            {
                Point3D leaderEndPoint;
                // The leader end is taken on the line where the face plane meets the annotation
                // plane. When the two planes do not intersect, the point is projected onto the
                // face plane instead.
                Geometry.ILine intersectionLine = facePlane.Intersect(plane);
                if (intersectionLine != null)
                {
                    leaderEndPoint = intersectionLine.ProjectPoint(point).Point;
                }
                else
                {
                    leaderEndPoint = facePlane.ProjectPoint(point).Point;
                }
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<ICylinder>() is Geometry.ICylinder cylinder)
            {
                Point3D leaderEndPoint;
                // When the cylinder does not meet the plane, the point is projected onto the
                // cylinder. It is then replaced by the midpoint of whichever intersection curve of
                // the real face with the plane lies nearest. For example, midpoints at distances 4
                // and 1.5 give the 1.5 one.
                Geometry.ICurve intersectionCurve = cylinder.Intersect(plane);
                if (intersectionCurve != null)
                {
                    leaderEndPoint = intersectionCurve.ProjectPoint(point).Point;
                }
                else
                {
                    leaderEndPoint = cylinder.ProjectPoint(point).Point;
                    Geometry.ISurfaceSurfaceIntersection surfaceIntersection = selectedFace.ModelerFace.IntersectSurface((Geometry.ISurface)plane);
                    if (surfaceIntersection != null)
                    {
                        double closestDistance = double.MaxValue;
                        foreach (Geometry.SurfaceIntersectionCurve currentCurve in surfaceIntersection.IntersectionCurves)
                        {
                            Point3D midPoint = currentCurve.Curve.MidPoint;
                            double distance = (midPoint - point).Magnitude;
                            if (closestDistance > distance)
                            {
                                closestDistance = distance;
                                leaderEndPoint = midPoint;
                            }
                        }
                    }
                }
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<ISphere>() is Geometry.ISphere sphere)
            {
                // Unless enforcePlane is set, the sphere's center must lie in the plane. The point
                // is projected onto a circle centered on the sphere, with the plane's normal and
                // the sphere's radius.
                if (!enforcePlane && !plane.ContainsPoint(sphere.Origin))
                    return false;

                Point3D leaderEndPoint = new Geometry.Circle(sphere.Origin, plane.DirZ, sphere.Radius).ProjectPoint(point).Point;
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<IProceduralSurface>() is Geometry.IProceduralSurface proceduralSurface)
            {
                Point3D leaderEndPoint = proceduralSurface.ProjectPoint(point).Point;
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<INurbsSurface>() is Geometry.INurbsSurface nurbsSurface)
            {
                Point3D leaderEndPoint = nurbsSurface.ProjectPoint(point).Point;
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<ICone>() is Geometry.ICone cone)
            {
                Point3D leaderEndPoint = cone.ProjectPoint(point).Point;
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            if (selectedFace.GetGeometry<ITorus>() is Geometry.ITorus torus)
            {
                Point3D leaderEndPoint = torus.ProjectPoint(point).Point;
                leaderEndPointGeometry = DerivedPointGeometryFactory.TryCreatePointGeometry(selectedFace, leaderEndPoint);
                return leaderEndPointGeometry != null;
            }

            return false;
        }

        internal AttachmentTechnique AttachmentTechnique { get; set; }

        internal bool CtrlSet { get; set; }

        /// <summary>
        /// With no faces collected, checks the face type the symbol can tolerate. For later faces,
        /// it requires the same parent-of-parent master as the first face, a master not already
        /// collected, and a symbol-specific relation such as coincident axes or a median plane.
        /// </summary>
        private bool IsSelectionValid(INominalFace face)
        {
            if (!NominalHelper.IsAlive(face))
                return false;

            if (Faces.Count == 0)
            {
                if (geometricCharacteristicSymbol.IsOrientation())
                    return face.GetGeometry<Geometry.IPlane>() != null || face.GetGeometry<Geometry.ICylinder>() != null || face.GetGeometry<Geometry.ICone>() != null;

                switch (geometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                        return face.GetGeometry<Geometry.IPlane>() != null || face.GetGeometry<Geometry.ICylinder>() != null || face.GetGeometry<Geometry.ICone>() != null;
                    case GeometricCharacteristicSymbol.FLATNESS:
                        return face.GetGeometry<Geometry.IPlane>() != null;
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                        // A face with neither an axis nor a sphere still qualifies for circularity
                        // when it has exactly two edges and both are circles.
                        if (face.GetGeometry<IHasAxisGeometry>() == null && face.GetGeometry<ISphere>() == null)
                        {
                            if (face.Edges.Count == 2)
                            {
                                return face.Edges.All(e => e.GetGeometry<Geometry.ICircle>() != null);
                            }
                            return false;
                        }
                        return true;
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        return face.GetGeometry<Geometry.ICylinder>() != null;
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                        return face.GetGeometry<IHasAxisGeometry>() != null || face.GetGeometry<Geometry.ISphere>() != null;
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        return face.GetGeometry<Geometry.IPlane>() != null;
                    default:
                        // Any other symbol accepts every first face, except runout, which needs a
                        // face with an axis.
                        return !geometricCharacteristicSymbol.IsRunout() || face.HasAxis();
                }
            }
            else
            {
                if (!NominalHelper.IsAlive(Faces[0]) || Faces[0].Parent.Parent.GetMaster() != face.Parent.Parent.GetMaster())
                    return false;

                var faceMaster = face.GetMaster();
                if (Faces.TrueForAll(f => faceMaster != f.GetMaster()) == false)
                    return false;

                Geometry.ILine axis1, axis2;
                bool coincident = face.TryGetAxis(out axis1) && Faces[0].TryGetAxis(out axis2) && Line.Coincident(axis1, axis2);
                if (geometricCharacteristicSymbol.IsRunout())
                {
                    return coincident;
                }
                else if (geometricCharacteristicSymbol.IsProfile())
                {
                    return true;
                }
                else if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.FLATNESS)
                {
                    // A second flatness face must be planar and form a planar set with the first,
                    // or, while only one face is collected, a median plane with it.
                    if (face.GetGeometry<Geometry.IPlane>() != null && Faces[0].GetGeometry<Geometry.IPlane>() != null)
                    {
                        if (NominalFaceHelper.IsPlanarSet(new[] { faceMaster.ModelerFace, ((INominalFace)Faces[0].GetMaster()).ModelerFace }))
                        {
                            return true;
                        }

                        if (Faces.Count == 1 && Faces[0].HasMedianPlaneWith(faceMaster))
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else if (Faces.Count == 1 && Faces[0].GetGeometry<Geometry.IPlane>() != null)
                {
                    return Faces[0].HasMedianPlaneWith(faceMaster);
                }

                if (geometricCharacteristicSymbol.IsLocation() || geometricCharacteristicSymbol.IsOrientation())
                {
                    return coincident;
                }
            }

            return false;
        }

        /// <summary>
        /// Judges a datum feature in one of two roles. In the reference steps it is checked as a
        /// datum for the collected faces, with symbol-specific geometric relations. In other steps
        /// it is checked as the toleranced feature itself, and only while no faces are collected.
        /// </summary>
        private bool IsSelectionValid(IDatumFeature datumFeature)
        {
            if (!NominalHelper.IsAlive(datumFeature) || !datumFeature.IsValid)
                return false;

            if (step == FeatureControlFrameToolStep.SelectPrimaryReference || step == FeatureControlFrameToolStep.SelectSecondaryReference || step == FeatureControlFrameToolStep.SelectTertiaryReference)
            {
                if (Faces.Count == 0)
                    return false;

                IDatumFeature faceDatumFeature;
                // Except for runout, a datum feature whose master matches the collected faces' own
                // datum feature cannot reference itself.
                if (!geometricCharacteristicSymbol.IsRunout() && DatumFeature.TryGetDatumFeature(Faces, out faceDatumFeature, false) && datumFeature.GetMaster() == faceDatumFeature.GetMaster())
                {
                    return false;
                }

                switch (geometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    case GeometricCharacteristicSymbol.FLATNESS:
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        // Form tolerances take no datum references.
                        return false;
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                        return true;
                    case GeometricCharacteristicSymbol.ANGULARITY:
                    case GeometricCharacteristicSymbol.PERPENDICULARITY:
                        {
                            Geometry.ILine axis;
                            Geometry.IPlane plane;
                            Faces[0].TryGetAxis(out axis);
                            plane = Faces[0].GetGeometry<Geometry.IPlane>();

                            if (axis == null && plane == null)
                                return false;

                            // A face that has both an axis and a plane is treated as planar.
                            if (axis != null && plane != null)
                            {
                                axis = null;
                            }

                            if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.ANGULARITY)
                            {
                                return true;
                            }

                            // Perpendicularity at primary requires, for a planar face, that the
                            // datum is parallel to the plane's direction, and for an axis, that it
                            // is perpendicular to it. At secondary either relation is accepted. A
                            // tertiary level is never valid.
                            if (step == FeatureControlFrameToolStep.SelectPrimaryReference)
                            {
                                if (axis == null)
                                {
                                    return datumFeature.IsParallelTo(plane.Direction);
                                }
                                else
                                {
                                    return datumFeature.IsPerpendicularTo(axis.Direction);
                                }
                            }
                            else if (step == FeatureControlFrameToolStep.SelectSecondaryReference)
                            {
                                if (axis != null)
                                {
                                    return datumFeature.IsPerpendicularTo(axis.Direction) || datumFeature.IsParallelTo(axis.Direction);
                                }
                                else
                                {
                                    return datumFeature.IsPerpendicularTo(plane.Direction) || datumFeature.IsParallelTo(plane.Direction);
                                }
                            }
                            return false;
                        }
                    case GeometricCharacteristicSymbol.PARALLELISM:
                        return datumFeature.IsParallelTo(Faces[0]);
                    case GeometricCharacteristicSymbol.POSITION:
                        return true;
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                        {
                            Geometry.ILine datumFeatureAxis;
                            Geometry.ILine firstFaceAxis;
                            // For an axial face, the axis of the datum's first determinant must
                            // coincide with the face axis. For a spherical datum feature, its
                            // simulated sphere must share the face sphere's origin.
                            if (Faces[0].GetGeometry<IHasAxisGeometry>() != null)
                            {
                                if (!datumFeature.Determinants.First().TryGetAxis(out datumFeatureAxis) ||
                                    !Faces[0].TryGetAxis(out firstFaceAxis))
                                {
                                    return false;
                                }

                                return Line.Coincident(datumFeatureAxis, firstFaceAxis);
                            }
                            else if (datumFeature is ISphericalSurfaceDatumFeature)
                            {
                                Geometry.ISphere determinentSphere = Faces[0].GetGeometry<Geometry.ISphere>();
                                if (determinentSphere != null &&
                                    datumFeature.TryGetSimulatedDatum(out Geometry.IGeometry simulatedDatum))
                                {
                                    return (simulatedDatum as Geometry.ISphere).Origin == determinentSphere.Origin;
                                }
                            }

                            return false;
                        }
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        {
                            Geometry.IPlane planeDatum;
                            // Symmetry needs exactly two faces with a median plane, and a datum
                            // whose simulated geometry is a Plane. That datum must be
                            // perpendicular to the median plane's direction, and its origin must
                            // lie in the median plane.
                            if (Faces.Count != 2 || !Faces[0].TryGetMedianPlane(Faces[1], out planeDatum))
                            {
                                return false;
                            }

                            if (!datumFeature.TryGetSimulatedDatum(out Geometry.IGeometry datumGeometry))
                                return false;

                            var datumPlane = datumGeometry as Geometry.Plane;
                            if (datumPlane == null)
                            {
                                return false;
                            }

                            return datumFeature.IsPerpendicularTo(planeDatum.Direction) && planeDatum.ContainsPoint(datumPlane.Origin);
                        }
                    case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                        {
                            Geometry.ILine datumFeatureAxis;
                            Geometry.ILine firstFaceAxis;
                            // Runout datums must share the first face's axis, checked through the
                            // datum's first determinant.
                            if (!datumFeature.Determinants.First().TryGetAxis(out datumFeatureAxis) ||
                                !Faces[0].TryGetAxis(out firstFaceAxis))
                            {
                                return false;
                            }

                            return Line.Coincident(datumFeatureAxis, firstFaceAxis);
                        }

                    default:
                        return false;
                }
            }
            else
            {
                // As a toleranced feature, a datum feature is acceptable only while nothing else
                // is collected.
                if (Faces.Count != 0)
                    return false;

                var determinants = new List<INominalFace>(datumFeature.Determinants);
                INominalFace determinant = determinants.Count > 0 ? determinants[0] : null;
                // A datum feature without determinants must come from a pattern and have an axis.
                // It is then accepted for orientation, profile, straightness, circularity,
                // cylindricity and position.
                if (determinant == null)
                {
                    IPattern pattern;
                    if (!datumFeature.TryGetPattern(out pattern))
                        return false;

                    Geometry.ILine axis;
                    if (!datumFeature.Feature.TryGetAxis(out axis))
                        return false;

                    if (geometricCharacteristicSymbol.IsOrientation() || geometricCharacteristicSymbol.IsProfile())
                    {
                        return true;
                    }

                    switch (geometricCharacteristicSymbol)
                    {
                        case GeometricCharacteristicSymbol.STRAIGHTNESS:
                            return true;
                        case GeometricCharacteristicSymbol.FLATNESS:
                            return false;
                        case GeometricCharacteristicSymbol.CIRCULARITY:
                            return true;
                        case GeometricCharacteristicSymbol.CYLINDRICITY:
                            return true;
                        case GeometricCharacteristicSymbol.POSITION:
                            return true;
                        case GeometricCharacteristicSymbol.CONCENTRICITY:
                        case GeometricCharacteristicSymbol.SYMMETRY:
                            return false;
                        case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                        case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                            return false;
                        default:
                            return false;
                    }
                }

                // Orientation accepts one planar, cylindrical or conical face, a median-plane
                // pair, or a planar set.
                if (geometricCharacteristicSymbol.IsOrientation())
                {
                    if (determinants.Count == 1)
                    {
                        return determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null;
                    }
                    else if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                    {
                        return true;
                    }
                    else
                    {
                        return NominalFaceHelper.IsPlanarSet(determinants);
                    }
                }

                switch (geometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                        {
                            return determinants.Count == 1 && (determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null);
                        }
                    case GeometricCharacteristicSymbol.FLATNESS:
                        {
                            if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                            {
                                return true;
                            }
                            return NominalFaceHelper.IsPlanarSet(determinants);
                        }
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                        return determinants.Count == 1 && (determinant.GetGeometry<IHasAxisGeometry>() != null || determinant.GetGeometry<Geometry.ISphere>() != null);
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        return determinants.Count == 1 && determinant.GetGeometry<Geometry.ICylinder>() != null;
                    case GeometricCharacteristicSymbol.POSITION:
                        // Position excludes planar surface datum features; symmetry needs a width
                        // datum feature; runout needs a cylindrical one.
                        return !(datumFeature is IPlanarSurfaceDatumFeature);
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_LINE:
                    case GeometricCharacteristicSymbol.PROFILE_OF_A_SURFACE:
                        return true;
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                        return determinant.GetGeometry<IHasAxisGeometry>() != null;
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        return datumFeature is IWidthDatumFeature;
                    case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                        return datumFeature is ICylindricalSurfaceDatumFeature;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Same rules as a datum feature used as the toleranced feature, with two differences.
        /// Position rejects frames whose feature is a planar surface feature, and symmetry asks the
        /// frame for a median plane. Also, multi-face orientation frames pass when every face
        /// shares the first face's axis.
        /// </summary>
        private bool IsSelectionValid(IFeatureControlFrame featureControlFrame)
        {
            if (Faces.Count != 0)
                return false;

            if (!NominalHelper.IsAlive(featureControlFrame) || !NominalHelper.IsAlive(featureControlFrame.Feature))
                return false;

            var determinants = new List<INominalFace>(featureControlFrame.NominalFaces);
            INominalFace determinant = determinants.Count > 0 ? determinants[0] : null;
            if (determinant == null)
            {
                IPattern pattern;
                if (!featureControlFrame.TryGetPattern(out pattern))
                    return false;

                Geometry.ILine axis;
                if (!featureControlFrame.Feature.TryGetAxis(out axis))
                    return false;

                if (geometricCharacteristicSymbol.IsOrientation() || geometricCharacteristicSymbol.IsProfile())
                {
                    return true;
                }

                switch (geometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                        return true;
                    case GeometricCharacteristicSymbol.FLATNESS:
                        return false;
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                        return true;
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        return true;
                    case GeometricCharacteristicSymbol.POSITION:
                        return !(featureControlFrame.Feature is IPlanarSurfaceFeature);
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        return false;
                    case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                        return false;
                    default:
                        return false;
                }
            }

            if (geometricCharacteristicSymbol.IsOrientation())
            {
                if (determinants.Count == 1)
                {
                    return determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null;
                }
                else if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                {
                    return true;
                }
                else
                {
                    if (NominalFaceHelper.IsPlanarSet(determinants))
                    {
                        return true;
                    }

                    Geometry.ILine axis, firstAxis;
                    var firstFeatureControlFrameFace = determinants[0];
                    // Each face's axis is compared with the first face's axis. A face without an
                    // axis fails the whole check.
                    return determinants.All(f => f.TryGetAxis(out axis) && firstFeatureControlFrameFace.TryGetAxis(out firstAxis) && Line.Coincident(axis, firstAxis));
                }
            }

            if (geometricCharacteristicSymbol.IsProfile())
            {
                return true;
            }

            switch (geometricCharacteristicSymbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    {
                        return determinants.Count == 1 && (determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null);
                    }
                case GeometricCharacteristicSymbol.FLATNESS:
                    {
                        if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                        {
                            return true;
                        }
                        return NominalFaceHelper.IsPlanarSet(determinants);
                    }
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    return determinants.Count == 1 && (determinant.GetGeometry<IHasAxisGeometry>() != null || determinant.GetGeometry<Geometry.ISphere>() != null);
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    return determinants.Count == 1 && determinant.GetGeometry<Geometry.ICylinder>() != null;
                case GeometricCharacteristicSymbol.POSITION:
                    return !(featureControlFrame.Feature is IPlanarSurfaceFeature);
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    return determinant.GetGeometry<IHasAxisGeometry>() != null;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    return featureControlFrame.HasMedianPlane();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Mirrors the frame check for a plain feature, except that position is accepted for every
        /// feature that reaches it.
        /// </summary>
        private bool IsSelectionValid(IFeature feature)
        {
            if (Faces.Count != 0)
                return false;

            if (!NominalHelper.IsAlive(feature))
                return false;

            var determinants = new List<INominalFace>(feature.NominalFaces);
            INominalFace determinant = determinants.Count > 0 ? determinants[0] : null;
            if (determinant == null)
            {
                IPattern pattern;
                if (!feature.TryGetPattern(out pattern))
                    return false;

                Geometry.ILine axis;
                if (!feature.TryGetAxis(out axis))
                    return false;

                if (geometricCharacteristicSymbol.IsOrientation() || geometricCharacteristicSymbol.IsProfile())
                {
                    return true;
                }

                switch (geometricCharacteristicSymbol)
                {
                    case GeometricCharacteristicSymbol.STRAIGHTNESS:
                        return true;
                    case GeometricCharacteristicSymbol.FLATNESS:
                        return false;
                    case GeometricCharacteristicSymbol.CIRCULARITY:
                        return true;
                    case GeometricCharacteristicSymbol.CYLINDRICITY:
                        return true;
                    case GeometricCharacteristicSymbol.POSITION:
                        return true;
                    case GeometricCharacteristicSymbol.CONCENTRICITY:
                    case GeometricCharacteristicSymbol.SYMMETRY:
                        return false;
                    case GeometricCharacteristicSymbol.CIRCULAR_RUNOUT:
                    case GeometricCharacteristicSymbol.TOTAL_RUNOUT:
                        return false;
                    default:
                        return false;
                }
            }

            if (geometricCharacteristicSymbol.IsOrientation())
            {
                if (determinants.Count == 1)
                {
                    return determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null;
                }
                else if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                {
                    return true;
                }
                else
                {
                    return NominalFaceHelper.IsPlanarSet(determinants);
                }
            }

            if (geometricCharacteristicSymbol.IsProfile())
            {
                return true;
            }

            switch (geometricCharacteristicSymbol)
            {
                case GeometricCharacteristicSymbol.STRAIGHTNESS:
                    {
                        return determinants.Count == 1 && (determinant.GetGeometry<Geometry.IPlane>() != null || determinant.GetGeometry<Geometry.ICylinder>() != null || determinant.GetGeometry<Geometry.ICone>() != null);
                    }
                case GeometricCharacteristicSymbol.FLATNESS:
                    {
                        if (determinants.Count == 2 && determinants[0].HasMedianPlaneWith(determinants[1]))
                        {
                            return true;
                        }
                        return NominalFaceHelper.IsPlanarSet(determinants);
                    }
                case GeometricCharacteristicSymbol.CIRCULARITY:
                    return determinants.Count == 1 && (determinant.GetGeometry<IHasAxisGeometry>() != null || determinant.GetGeometry<Geometry.ISphere>() != null);
                case GeometricCharacteristicSymbol.CYLINDRICITY:
                    return determinants.Count == 1 && determinant.GetGeometry<Geometry.ICylinder>() != null;
                case GeometricCharacteristicSymbol.POSITION:
                    return true;
                case GeometricCharacteristicSymbol.CONCENTRICITY:
                    return determinant.GetGeometry<IHasAxisGeometry>() != null;
                case GeometricCharacteristicSymbol.SYMMETRY:
                    return feature.HasMedianPlane();
                default:
                    return false;
            }
        }

        /// <summary>
        /// Simulates picking the frame level by level. It sets step and the reference lists as if
        /// each level were chosen in turn, and checks only the first feature of each level through
        /// the datum feature overload. The finally block puts back the previous step and copies of
        /// the previous lists. Writing step directly avoids the setter's resets and idle event.
        /// </summary>
        private bool IsSelectionValid(IDatumReferenceFrame datumReferenceFrame)
        {
            if (datumReferenceFrame == null)
                return false;

            var prevStep = step;
            var prevPrimary = new List<IDatumFeature>(primaryReference);
            var prevSecond = new List<IDatumFeature>(secondaryReference);
            var prevTertiary = new List<IDatumFeature>(tertiaryReference);

            step = FeatureControlFrameToolStep.SelectPrimaryReference;
            primaryReference.Clear();
            secondaryReference.Clear();
            tertiaryReference.Clear();

            try
            {
                var primaryFeatures = new List<IDatumFeature>(datumReferenceFrame.Primary);
                var secondaryFeatures = new List<IDatumFeature>(datumReferenceFrame.Secondary);
                var tertiaryFeatures = new List<IDatumFeature>(datumReferenceFrame.Tertiary);

                // Parallelism, symmetry and concentricity allow only a primary level, and
                // perpendicularity and runout allow at most two. For example, a perpendicularity
                // check against a frame with tertiary features fails immediately.
                if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PARALLELISM
                    || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.SYMMETRY
                    || geometricCharacteristicSymbol == GeometricCharacteristicSymbol.CONCENTRICITY)
                {
                    if (secondaryFeatures.Count > 0)
                        return false;
                }
                else if (geometricCharacteristicSymbol == GeometricCharacteristicSymbol.PERPENDICULARITY || geometricCharacteristicSymbol.IsRunout())
                {
                    if (tertiaryFeatures.Count > 0)
                        return false;
                }

                if (primaryFeatures.Count > 0)
                {
                    if (!NominalHelper.IsAlive(primaryFeatures[0]) || !IsSelectionValid(primaryFeatures[0]))
                        return false;

                    primaryReference.AddRange(primaryFeatures);

                    step = FeatureControlFrameToolStep.SelectSecondaryReference;

                    if (secondaryFeatures.Count > 0)
                    {
                        if (!NominalHelper.IsAlive(secondaryFeatures[0]) || !IsSelectionValid(secondaryFeatures[0]))
                            return false;

                        secondaryReference.AddRange(secondaryFeatures);

                        step = FeatureControlFrameToolStep.SelectTertiaryReference;

                        if (tertiaryFeatures.Count > 0)
                        {
                            if (!NominalHelper.IsAlive(tertiaryFeatures[0]) || !IsSelectionValid(tertiaryFeatures[0]))
                                return false;
                        }
                    }
                }
            }
            finally
            {
                step = prevStep;
                primaryReference = prevPrimary;
                secondaryReference = prevSecond;
                tertiaryReference = prevTertiary;
            }

            return true;
        }

        /// <summary>
        /// Allows the user to finish early: at the secondary or tertiary level, at primary for
        /// profile, or at primary for position when more than one face is collected, all
        /// cylindrical with coincident axes. For example, two coaxial cylinders pass, while a plane
        /// among the faces fails.
        /// </summary>
        internal bool IsOKButtonAllowed
        {
            get
            {
                if (Step == FeatureControlFrameToolStep.SelectSecondaryReference)
                    return true;

                if (Step == FeatureControlFrameToolStep.SelectTertiaryReference)
                    return true;

                if (Step == FeatureControlFrameToolStep.SelectPrimaryReference && this.GeometricCharacteristicSymbol.IsProfile())
                    return true;

                // Symmetrical non-planar positional FCF
                if (this.GeometricCharacteristicSymbol == GeometricCharacteristicSymbol.POSITION
                    && Step == FeatureControlFrameToolStep.SelectPrimaryReference
                    && Faces.Count > 1)
                {
                    Geometry.ILine firstAxis = null;
                    foreach (INominalFace currentFace in Faces)
                    {
                        if (currentFace.GetGeometry<ICylinder>() == null)
                            return false;

                        if (firstAxis == null && !currentFace.TryGetAxis(out firstAxis))
                            return false;

                        if (!currentFace.TryGetAxis(out Geometry.ILine axis) || !Line.Coincident(axis, firstAxis))
                            return false;
                    }
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Preselection snapshot that the mouse handlers read instead of the live context.
        /// </summary>
        internal IEvaluation CurrentContextPreselection { get; set; }

        internal Point3D? CurrentContextPreselectionApproximatePoint { get; set; }

        /// <summary>
        /// Holds the collected faces. Reading discards the whole list as soon as any face has died.
        /// Writing null clears it. Writing any list that contains a dead face leaves it empty, and
        /// otherwise copies the given faces in.
        /// </summary>
        private class FacesList
        {
            private readonly List<INominalFace> facesList = new List<INominalFace>();

            internal List<INominalFace> Selection
            {
                get
                {
                    foreach (INominalFace face in facesList)
                    {
                        if (!NominalHelper.IsAlive(face))
                        {
                            facesList.Clear();
                            break;
                        }
                    }
                    return facesList;
                }
                set
                {
                    if (value == null)
                    {
                        facesList.Clear();
                        return;
                    }
                    facesList.Clear();
                    foreach (INominalFace face in value)
                    {
                        if (!NominalHelper.IsAlive(face))
                            return;
                    }
                    facesList.AddRange(value);
                }
            }
        }
    }
}
