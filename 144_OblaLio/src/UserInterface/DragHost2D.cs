/*
 * Keeps the list of draggers for one interaction window and keeps the on-screen UI dimensions in
 * step with what is being dragged. SetupDraggers reads the root context's preselection and
 * selection and fills the dragger list; GetDragger maps one picked evaluation to a dragger by
 * testing interface types in a fixed order. Drag runs every dragger once per step and collects the
 * commands they return, and RemoveDragHandles disposes and clears them. UpdateDimensions removes
 * and recreates informational and modification dimensions for a curve, point or curve group, and
 * caches the last evaluation in dimensionEval so hovering does not rebuild them. Render passes
 * drawing on to the draggers that draw themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio.Collections;
using OblaLio.Modeler;
using OblaLio.Annotations;
using RefImage2DLock = OblaLio.RefImageLock;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds only the window id, the 3D flag, the dragger list and the cached dimension evaluation;
    /// selection, preselection, sketching plane and snap manager are read from the window's root
    /// context each time they are needed.
    /// </summary>
    internal class DragHost2D : IDragHost, ICustomRender
    {
        /// window ID of the interaction window
        readonly int windowId;

        /// The draggers for the new drag.
        readonly List<IDragger> dragHandles = new List<IDragger>();

        /// Whether dimensions are in x, y space or 3d space
        readonly bool modify3D;

        /// The evaluation we are currently displaying dimensions for
        IEvaluation dimensionEval;

        public DragHost2D(IInteractionWindow window, bool modify3D)
        {
            // Only the id is kept, and the Window property resolves it again on each access, so
            // the host never holds the window object itself.
            windowId = ((IHostWindow)window).Id;
            this.modify3D = modify3D;
        }

        public IInteractionWindow Window
        {
            get { return InteractionWindow.FindWindow(windowId); }
        }

        IInteractionContext CurrentContext
        {
            // The cast throws InvalidCastException if the window does not implement
            // IHasRootContext.
            get { return ((IHasRootContext)Window).RootContext; }
        }

        public ICollection<ISnapProvider> SnapProviders
        {
            get
            {
                // Only SketchMultiDragger draggers contribute providers; with none of them in the
                // list the result is empty.
                LazyList<ISnapProvider> result = new LazyList<ISnapProvider>();
                foreach (SketchMultiDragger multiDragger in Walk.Filter<SketchMultiDragger>(dragHandles))
                    result.AddRange(multiDragger.SnapProviders);
                return result.List;
            }
        }

        public ICurvePoint SingleDraggedCurvePoint
        {
            get
            {
                // Shift-dimensioning to a single point applies only while the window shows a
                // section; otherwise the answer is always null.
                if (!Window.ShowSection)
                    return null;

                // A selection of exactly one item that is a curve point qualifies; two selected
                // points, or one selected curve, give null.
                var curvePoint = CurrentContext.Selection.Count == 1 ? CurrentContext.SingleSelection as ICurvePoint : null;
                if (curvePoint == null)
                    return null;
                foreach (SketchMultiDragger multiDragger in Walk.Filter<SketchMultiDragger>(dragHandles))
                {
                    // Any multi-dragger that handles the point but reports it unsuitable for shift
                    // dimensions vetoes the point.
                    if (multiDragger.HandledEntities.Contains(curvePoint) && !multiDragger.IsValidForShiftDimensions)
                        return null;
                }
                return curvePoint;
            }
        }

        public bool UsesSnapManager
        {
            get
            {
                // With no draggers the host reports that the snap manager is used. With draggers,
                // it returns true as soon as one non-null dragger uses it, and false only when
                // none does.
                if (dragHandles == null || dragHandles.Count < 1)
                    return true;
                foreach (IDragger dragger in dragHandles)
                {
                    if (dragger != null && dragger.UsesSnapManager)
                        return true;
                }
                return false;
            }
        }

        public bool RemoveDragHandles()
        {
            // Returning false tells the caller there was nothing to remove; no dimensions are
            // touched in that case.
            if (dragHandles.Count == 0)
                return false;

            // Draggers are disposed before the list is cleared, so each one can release what it
            // holds while it is still reachable.
            dragHandles.DisposeIfPossible();
            dragHandles.Clear();
            // Dimensions stay while the evaluation they describe is still selected; otherwise they
            // are cleared through UpdateDimensions(null).
            if (dimensionEval != null && !CurrentContext.Selection.Contains(dimensionEval))
                UpdateDimensions(null);
            return true;
        }

        public IDragger GetDragger(IEvaluation windowSpaceEval, ILine cursorRay)
        {
            // The type tests below run in a fixed order and the first match wins. Some of them
            // test the native evaluation and others the window-space one, so an object can match
            // in one form and not the other.
            if (windowSpaceEval == null)
                return null;

            // Converts the window-space evaluation into its counterpart in the native context, for
            // example the object that a drag handle describes.
            IEvaluation eval = NativeContextHelper.GetNativeEval(Window.RootContext, windowSpaceEval);

            if (eval is IDrawingViewExpanderHandle)
                return new DrawingViewExpanderHandle((IDrawingViewExpanderHandle)eval, cursorRay);

            // A selected drawing view drags the whole selection with it; an unselected one is
            // dragged alone.
            if (eval is IDrawingView)
            {
                if (CurrentContext.Selection.Contains(eval))
                    return new DrawingViewDragger(CurrentContext.Selection, cursorRay);
                else
                    return new DrawingViewDragger(new[] { eval }, cursorRay);
            }

            // After this swap the annotation test below sees the note itself rather than its
            // handle.
            if (eval is IWeldingSymbolElementHandle || eval is IFeatureControlFrameSymbolElementHandle)
                eval = eval.Parent; // treat handles as the notes themselves

            // The window-space evaluation is tried first, so an annotation picked directly keeps
            // its window-space form.
            IAnnotation annotation = windowSpaceEval as IAnnotation;
            if (annotation == null)
                annotation = eval as IAnnotation;
            if (annotation != null)
            {
                // The drag plane passes through the annotation frame's origin with the frame's Z
                // direction as its normal.
                IPlane plane = new Plane(annotation.Frame.Origin, annotation.Frame.DirZ);
                // These two note kinds drag their parent instead of themselves or the selection.
                if (annotation is ISurfaceFinishNote || annotation is IBlockInstanceNote)
                    return new AnnotationDragger(Window,
                        CollectionHelper.Create(new[] { eval.Parent }), plane, cursorRay);
                else if (CurrentContext.Selection.Contains(annotation))
                    return new AnnotationDragger(Window, CurrentContext.Selection, plane, cursorRay);
                else
                    return new AnnotationDragger(Window, new[] { annotation }, plane, cursorRay);
            }

            IHoleTableHandle holeTableHandle = eval as IHoleTableHandle;
            if (holeTableHandle != null)
            {
                // The plane comes from the hole table that owns the handle, not from the handle.
                IPlane plane = new Plane(holeTableHandle.Parent.Frame.Origin, holeTableHandle.Parent.Frame.DirZ);
                if (CurrentContext.Selection.Contains(eval))
                    return new HoleTableDragger(Window, CurrentContext.Selection, plane, cursorRay);
                else
                    return new HoleTableDragger(Window, new[] { eval }, plane, cursorRay);
            }

            IRefImage refImage = windowSpaceEval as IRefImage;
            // The bitwise test checks only the Resize flag, so an image with other lock flags set
            // can still be moved, while a Resize-locked image falls through to the tests below.
            if (refImage != null && (refImage.Lock & RefImage2DLock.Resize) != RefImage2DLock.Resize)
                return new RefImageDragger(Window, RefImage2DTransformType.Undefined, windowSpaceEval as IRefImage, cursorRay);

            IRefImage2DTransformHelper transformHelper = windowSpaceEval as IRefImage2DTransformHelper;
            if (transformHelper != null)
            {
                // The cases rely on the order of the enum values. Types after BoundingBoxEdge
                // rotate the parent image, BoundingBoxEdge itself moves it, and types between
                // Undefined and BoundingBoxEdge resize. Undefined, and anything ordered before it,
                // fall through with no dragger.
                if (transformHelper.Type > RefImage2DTransformType.Undefined)
                {
                    if (transformHelper.Type > RefImage2DTransformType.BoundingBoxEdge)
                        return new RefImageRotator(Window, transformHelper.Type, transformHelper.Parent, cursorRay);
                    else if (transformHelper.Type == RefImage2DTransformType.BoundingBoxEdge)
                        return new RefImageDragger(Window, transformHelper.Type, transformHelper.Parent, cursorRay);
                    else
                        return new RefImageResizer(Window, transformHelper.Type, cursorRay);
                }
            }

            IAnnotationSelectionHandle annotationHandle = windowSpaceEval as IAnnotationSelectionHandle;
            if (annotationHandle != null)
            {
                // Each factory returns null when it does not apply, so the first one that accepts
                // the handle wins. If all five return null, the method still returns null here and
                // never reaches the tests below.
                IDragger result = AnnotationRadiusChanger.Create(Window, annotationHandle, CurrentContext.Selection, cursorRay);
                if (result == null)
                {
                    result = AnnotationAnchorChanger.Create(Window, annotationHandle, CurrentContext.Selection, cursorRay);
                    if (result == null)
                    {
                        result = AnnotationDragger.Create(Window, annotationHandle, CurrentContext.Selection, cursorRay);
                        if (result == null)
                        {
                            result = AnnotationRotator.Create(Window, annotationHandle, CurrentContext.Selection, cursorRay);
                            if (result == null)
                            {
                                result = NoteResizer.Create(annotationHandle, CurrentContext.Selection, cursorRay);
                            }
                        }
                    }
                }
                return result;
            }

            // Handles whose nominal object is no longer alive get no dragger.
            if (windowSpaceEval is IDatumReferenceFrameAxisArrowHandle && NominalHelper.IsAlive(windowSpaceEval))
                return new DatumReferenceFrameAxisArrowDragger(Window, windowSpaceEval, cursorRay);

            if (windowSpaceEval is ITracelineHandle && NominalHelper.IsAlive(windowSpaceEval))
                return new TracelineDragger(Window, windowSpaceEval, cursorRay);

            // Nominal bodies, faces and datums are draggable only with this option on and the
            // section in sketch or sketch-edge mode. A face drags its parent body, and a datum is
            // dragged only when it has curves.
            if (IncubatorOptions.ValdanoMark)
            {
                if (Window.SectionMode == SectionMode.SketchEdge || Window.SectionMode == SectionMode.Sketch)
                {
                    INominalBody nominalBody = windowSpaceEval as INominalBody;
                    if (nominalBody != null)
                        return new NominalBodyDragger(Window, ListHelper.List(nominalBody), cursorRay, Window.SectionPlane, false);

                    INominalFace nominalFace = windowSpaceEval as INominalFace;
                    if (nominalFace != null)
                        return new NominalBodyDragger(Window, ListHelper.List(nominalFace.Parent), cursorRay, Window.SectionPlane, false);

                    IDatum datum = windowSpaceEval as IDatum;
                    if (datum.HasCurves())
                        return new DatumDragger(Window, ListHelper.List(datum), cursorRay, Window.SectionPlane);
                }
            }

            // Null tells callers that this evaluation cannot be dragged; SetupDraggers then skips
            // it.
            return null;
        }

        public void SetupDraggers(ILine cursorRay)
        {
            // Records every entity already covered by a dragger, so later steps do not give the
            // same entity a second dragger.
            Set<IEvaluation> dragEvaluations = new Set<IEvaluation>();

            // if there are multiple selections ensure that child selections (for instance of annotations)
            // will drag the entire note or datum and not just the selected child.
            if (CurrentContext.Selection.Count > 1
                && (CurrentContext.Preselection != null)
                && CurrentContext.Selection.Contains(CurrentContext.Preselection.Parent)
                && !(CurrentContext.Preselection is IRefImage2DTransformHelper)
                && !(CurrentContext.Preselection is IAnnotationSelectionHandle)
                && !(CurrentContext.Preselection is ILoopEdgesProxy)
                && !(CurrentContext.Preselection is IPhysicsConditionDisplay))
            {
                // This writes to the shared context, so the promoted parent stays the preselection
                // after setup. For example, with a note and a curve selected, hovering a child of
                // the note makes the note itself the preselection. The excluded types keep their
                // own handle behaviour.
                CurrentContext.Preselection = CurrentContext.Preselection.Parent;
            }

            IEvaluation eval = CurrentContext.Preselection;

            // An annotation handle under the cursor while sketch curves are selected enters the
            // selected-items branch, even though the handle itself is not selected.
            bool isUniqueDatum = IncubatorOptions.UniqueDatum
                                    && eval is IAnnotationSelectionHandle
                                    && CurrentContext.Selection.Any(e => e is ISketchCurve);

            if (CurrentContext.Selection.Contains(eval) ||
                isUniqueDatum)
            {
                var selectedSketchCurves = new List<IEvaluation>(CurrentContext.Selection.Count);
                // Curve groups are expanded into their member curves so that the sketch
                // multi-dragger sees individual curves; with the option off the selection is
                // copied as it is.
                if (IncubatorOptions.CurveGroups)
                {
                    foreach (var selectedCurve in CurrentContext.Selection)
                    {
                        if (selectedCurve is ISketchCurveGroup)
                            selectedSketchCurves.AddRange(((ISketchCurveGroup)selectedCurve).SketchCurves.Cast<IEvaluation>().ToList());
                        else
                            selectedSketchCurves.Add(selectedCurve);
                    }
                }
                else
                {
                    selectedSketchCurves = new List<IEvaluation>(CurrentContext.Selection);
                }

                // set up a drag for each curve that is currently selected
                foreach (IDragger curveDragger in SketchMultiDragger.GetSketchDraggers(Window, selectedSketchCurves, cursorRay))
                {
                    // Entities claimed here are skipped later when per-item draggers are added.
                    dragEvaluations.AddRange(curveDragger.HandledEntities);
                    dragHandles.Add(curveDragger);
                }

                // update dimensions for the preselected curve, point or curve group
                if (eval is ISketchCurve || eval is ICurvePoint || eval is ISketchCurveGroup)
                {
                    // Only these three kinds get dimensions; other preselected items leave the
                    // current dimensions in place.
                    UpdateDimensions(eval);
                }

                // set up a drag for each control point that is currently selected (on selected curves)
                foreach (IDragger controlPointDragger in ControlPointDragger.GetSketchDraggers(Window, CurrentContext.Selection, cursorRay))
                {
                    // Control points are gathered from the full selection, not from the expanded
                    // curve list.
                    dragEvaluations.AddRange(controlPointDragger.HandledEntities);
                    dragHandles.Add(controlPointDragger);
                }

                // sort them so that drawing views come first and curves come before points
                selectedSketchCurves.Sort((a, b) =>
                    a is IDrawingView && !(b is IDrawingView) ? -1 :
                    b is IDrawingView && !(a is IDrawingView) ? 1 :
                    a is ISketchCurve && b is ICurvePoint ? -1 :
                    b is ISketchCurve && a is ICurvePoint ? 1 :
                    0);

                // add draggers for each selected item
                foreach (IEvaluation selectedObject in selectedSketchCurves)
                {
                    // Items already moved by a sketch or control-point dragger are not dragged
                    // twice.
                    if (dragEvaluations.Contains(selectedObject))
                        continue;

                    IDragger dragger = GetDragger(selectedObject, cursorRay);
                    if (dragger == null) continue;

                    dragEvaluations.AddRange(dragger.HandledEntities);
                    // A dragger that refuses multi-drag replaces every dragger gathered so far,
                    // including the sketch draggers, and stops the loop, so it runs alone.
                    if (dragger.NoMultiDrag)
                    {
                        dragHandles.Clear();
                        dragHandles.Add(dragger);
                        break;
                    }
                    // When an annotation is dragged together with sketch curves, snapping is
                    // turned off both for it and for every sketch multi-dragger already in the
                    // list.
                    if (IncubatorOptions.UniqueDatum && dragger is AnnotationDragger annotationDragger)
                    {
                        annotationDragger.UsesSnapManager = false;
                        foreach (IDragger sketchDragger in dragHandles)
                            if (sketchDragger is SketchMultiDragger )
                                ((SketchMultiDragger)sketchDragger).UsesSnapManager = false;
                    }
                    dragHandles.Add(dragger);
                }
            }
            // if preselection is an unselected sketch curve group, drag that
            else if (eval is ISketchCurveGroup)
            {
                // An unselected curve group under the cursor drags all of its curves, and the
                // group gets dimensions.
                var curveGroupSketchCurves = ((ISketchCurveGroup)eval).SketchCurves.Cast<IEvaluation>().ToList();
                foreach (IDragger curveGroupDragger in SketchMultiDragger.GetSketchDraggers(Window, curveGroupSketchCurves, cursorRay))
                {
                    dragEvaluations.AddRange(curveGroupDragger.HandledEntities);
                    dragHandles.Add(curveGroupDragger);
                }
                UpdateDimensions(eval);
            }
            // drag unselected curves or curve points individually
            else
            {
                // These lists hold at most one entry each, taken from the preselection, and are
                // used to choose which dimensions to show.
                List<ISketchCurve> preselectedSketchCurves = new List<ISketchCurve>();
                List<ICurvePoint> preselectedCurvePoints = new List<ICurvePoint>();

                if (eval is ISketchCurve)
                    preselectedSketchCurves.Add((ISketchCurve)eval);
                else if (eval is ICurvePoint)
                    preselectedCurvePoints.Add((ICurvePoint)eval);

                // A lone midpoint shows dimensions for its parent curve. The draggers below are
                // still built from the original preselection, so only the dimension choice
                // changes.
                if (preselectedCurvePoints.Count == 1 && preselectedCurvePoints[0].Evaluation is MidPoint && preselectedSketchCurves.Count == 0)
                {
                    preselectedSketchCurves.Add(preselectedCurvePoints[0].Parent);
                    preselectedCurvePoints.Clear();
                }

                if (preselectedSketchCurves.Count > 0 || preselectedCurvePoints.Count > 0)
                {
                    // set up a drag for each preselected curve or point
                    foreach (IDragger curveDragger in SketchMultiDragger.GetSketchDraggers(Window, CollectionHelper.Create(new[] { eval }), cursorRay))
                    {
                        dragEvaluations.AddRange(curveDragger.HandledEntities);
                        dragHandles.Add(curveDragger);
                    }

                    // Items in the secondary selection, or the next-selection alternate state,
                    // clear the dimensions instead of showing new ones.
                    if (CurrentContext.SecondarySelection.Contains(eval) || Window.NextSelectionAlt)
                    {
                        UpdateDimensions(null);
                    }
                    else if (preselectedSketchCurves.Count == 1)
                    {
                        UpdateDimensions(preselectedSketchCurves[0]);
                    }
                    else if (preselectedCurvePoints.Count == 1)
                    {
                        UpdateDimensions(preselectedCurvePoints[0]);
                    }
                }
                else if (eval is ICurveControlPoint)
                {
                    // set up a drag for the preselected control point
                    foreach (IDragger controlPointDragger in ControlPointDragger.GetSketchDraggers(Window, CollectionHelper.Create(new[] { eval }), cursorRay))
                    {
                        dragEvaluations.AddRange(controlPointDragger.HandledEntities);
                        dragHandles.Add(controlPointDragger);
                    }
                }
                else
                {
                    // A fallback dragger from GetDragger is added without recording its handled
                    // entities, since nothing after this step reads them.
                    IDragger evalDragger = GetDragger(eval, cursorRay);
                    if (evalDragger != null) dragHandles.Add(evalDragger);
                }
            }
            // The snap-grid override is refreshed after setup, because the kinds of draggers may
            // have changed.
            DetermineAnnotationDragging();
        }

        public bool AllViewsLocked
        {
            get
            {
                // True only when exactly one dragger exists, it is a drawing-view dragger, and
                // that dragger reports all views locked.
                if (dragHandles == null) return false;
                if (dragHandles.Count != 1) return false;
                DrawingViewDragger viewDragger = dragHandles[0] as DrawingViewDragger;
                if (viewDragger == null) return false;
                return viewDragger.AllViewsLocked;
            }
        }

        public List<ICommand> Drag(ILine cursorRay)
        {
            List<ICommand> commands = new List<ICommand>();

            // find and run the dragger currently executing dragging
            IDragger offender = null;
            // The dragger that handles the preselection under the cursor runs first, so its
            // command leads the returned list.
            foreach (IDragger dragger in dragHandles)
            {
                if (dragger.HandledEntities.Contains(Window.RootContext.Preselection))
                {
                    offender = dragger;
                    ICommand command = dragger.Drag(cursorRay);
                    if (command != null) commands.Add(command);
                }
            }

            // run the other draggers
            foreach (IDragger dragger in dragHandles)
            {
                // Every other dragger then runs once with the same ray; a null command from any
                // dragger is left out.
                if (dragger != offender)
                {
                    ICommand command = dragger.Drag(cursorRay);
                    if (command != null) commands.Add(command);
                }
            }
            // Recomputed on every drag step so the grid override follows the current selection.
            DetermineAnnotationDragging();
            return commands;
        }

        void DetermineAnnotationDragging()
        {
            // Only with this option on and a concrete SnapManager. The grid override is set true
            // while an annotation dragger exists and the selection holds a sketch curve, and false
            // otherwise, so it also resets itself when either condition stops holding.
            if (IncubatorOptions.ValdanoMark)
            {
                SnapManager snapManager = CurrentContext.SnapManager as SnapManager;
                if (snapManager != null)
                {
                    bool annotationDrag = dragHandles.OfType<AnnotationDragger>().Any() &&
                                          CurrentContext.Selection.Any(e => e is ISketchCurve);
                    snapManager.SnapGridOverride = annotationDrag;
                }
            }
        }

        /// Have we got things to drag?
        public bool IsActive
        {
            get { return dragHandles.Count > 0; }
        }

        /// Are we modifying 3D geometry (or just the sketch plane)?
        public bool Modify3D
        {
            get
            {
                // With the old section modes, the flag given to the constructor decides. Otherwise
                // the section mode decides and the constructor flag is ignored: Sketch and
                // SketchCap give true, while SketchEdge and every other mode give false.
                if (!LegacyHelper.NewSectionModes)
                    return modify3D;

                // Allow cap to use same 3D behaviour as section sketch in space
                switch (Window.SectionMode)
                {
                    case SectionMode.SketchEdge:
                        return false;
                    case SectionMode.Sketch:
                    case SectionMode.SketchCap:
                        return true;
                    default:
                        return false;
                }
            }
        }

        ICollection<T> GetDimensions<T>()
            where T : UIDimension
        {
            // Copy into a list so we can remove members while iterating
            List<T> result = new List<T>(1);

            // The result is a snapshot, so callers can remove each returned dimension from
            // UIObjects while looping over it.
            foreach (T dimension in
                Walk.Filter<T>(Window.RootUIObject.UIObjects))
            {
                result.Add(dimension);
            }
            return result;
        }

        public void UpdateDimensions()
        {
            // The preselection counts only if it is also selected; hovering an unselected item
            // therefore clears the dimensions.
            IEvaluation eval = CurrentContext.Preselection;
            if (!CurrentContext.Selection.Contains(eval))
                eval = null;

            // With nothing selected under the cursor and no mouse operation running, the draggers
            // are dropped as well. RemoveDragHandles may already have cleared the dimensions, in
            // which case the call below returns at once through the cache.
            if (eval == null && Window.MouseOperation == MouseOperation.None)
                RemoveDragHandles();

            UpdateDimensions(eval);
        }

        void UpdateDimensions(IEvaluation eval)
        {
            // Don't want to be creating new UIDimensions every time we hover around.
            if (dimensionEval == eval)
                return;

            // If the cursor is over a drag handle, use the object that it describes
            eval = NativeContextHelper.GetNativeEval(Window.RootContext, eval);

            // Save off this evaluation even if we found null, so we won't retry the same null over and over.
            dimensionEval = eval;

            // Null removes both informational and modification dimensions.
            if (eval == null)
            {
                UpdateSketchInformationalDimensions(null);
                RemoveModificationDimensions();
            }
            else if (!SketchHelper.IsDCubed(eval))
            {
                var sketchCurve = eval as ISketchCurve;
                var curvePoint = eval as ICurvePoint;
                // A curve point gets its group's dimensions only when curve groups are enabled and
                // the point's parent curve belongs to a group.
                var parentCurveGroup = IncubatorOptions.CurveGroups && curvePoint != null ?
                                            SketchCurveGroup.GetSketchCurveGroup(curvePoint.Parent) : null;
                var curveGroup = eval as ISketchCurveGroup;

                if (sketchCurve != null)
                {
                    UpdateSketchInformationalDimensions(sketchCurve);
                    UpdateSketchModificationDimensions(sketchCurve);
                }
                else if (parentCurveGroup != null)
                {
                    // Storing the group means a following call with the group itself hits the
                    // cache and returns early.
                    dimensionEval = parentCurveGroup;
                    UpdateCurveGroupModificationDimensions(parentCurveGroup, curvePoint);
                }
                else if (curveGroup != null)
                {
                    UpdateCurveGroupModificationDimensions(curveGroup, null);
                }
                else
                {
                    // Any other evaluation reaches this case. A curve point gets vertex
                    // dimensions, and anything that is not a point passes null, which only removes
                    // the modification dimensions.
                    UpdateSketchInformationalDimensions(null);
                    UpdateSketchVertexDimensions(curvePoint);
                }
            }
        }

        public void AddVisitedDimensions()
        {
            // Acts only while Shift is held and a drag is active. It either retargets the focused
            // dimension or rebuilds Cartesian dimensions measured to the object under the cursor.
            if (!ModifierKeyHelper.IsPressed(Keys.Shift) || !IsActive)
                return;

            SelectionPoint eval = CurrentContext.PreselectionPoint;
            if (eval.Target == null)
                return;

            UIDimensionTextField textField = Window.RootUIObject.FocusedObject as UIDimensionTextField;
            IPlane plane = CurrentContext.SketchingPlane;
            bool lock3D = false;

            UIDimension dim = null;
            // The dimension being edited, if any, comes from the focused text field.
            if (textField != null)
                dim = textField.Dimension;

            // lock3D can be true only while a dimension is being edited, and only when no single
            // curve point is being dragged.
            if (dim != null)
                lock3D = (this.SingleDraggedCurvePoint == null);

            ICurve geom = null;
            var sketchPoint = eval.Target as ICurvePoint;
            bool isMirrorTarget = false;
            if (sketchPoint != null)
            {
                // The hovered point is the one being dragged, so there is nothing to measure to.
                if (sketchPoint == this.SingleDraggedCurvePoint)
                    // If there is an active point where showing dimension, don't show dimension to itself!
                    return;

                // With a sketching plane, the hovered point is projected onto it before it is used
                // as geometry.
                geom = new PointGeometryCurve(plane == null ?
                    sketchPoint.Point :
                    plane.ProjectPoint(sketchPoint.Point).Point);
            }
            else
            {
                // A target that yields more or fewer than one curve gives null, and then nothing
                // further happens.
                var trimmedCurve = ToolPlaneFactory.GetCurvesFromObjectRespectingSectioning(CurrentContext, eval.Target)
                                                   .SingleMemberOrDefault();
                if (trimmedCurve != null)
                {
                    if (plane != null)
                        trimmedCurve = ProjectionHelper.ProjectTrimmedCurveWithCheck(trimmedCurve, plane).GetFirstMember();
                    geom = trimmedCurve.Curve;
                    if (eval.Target is ISketchCurve)
                    {
                        ICollection<IEvaluation> mirrorCurves;
                        // Marks the curve when it is in the sketch mirror bucket; the flag is
                        // passed on to the new dimension geometry.
                        isMirrorTarget = CurrentContext.BucketSelections.TryGetValue(
                            SelectionBucket.SketchMirror, out mirrorCurves) && 
                            mirrorCurves.Contains((ISketchCurve)eval.Target);
                    }
                }
            }

            var sketchPointCurve = geom as IPointCurve;
            if (sketchPointCurve != null)
            {
                // Without an edited dimension to lock, the modification dimensions are replaced
                // with Cartesian ones from the hovered point to the dragged point.
                if (!lock3D)
                {
                    var draggedSketchPoint = this.SingleDraggedCurvePoint;
                    if (draggedSketchPoint == null)
                        return;

                    this.RemoveModificationDimensions();
                    SketchDragContext context = null;
                    foreach (SketchMultiDragger draggers in Walk.Filter<SketchMultiDragger>(dragHandles))
                    {
                        // The first multi-dragger's context is taken by default and is replaced by
                        // any later one that handles the dragged point, so the last matching
                        // dragger wins.
                        if (draggers.HandledEntities.Contains(draggedSketchPoint) || context == null)
                            context = draggers.DragContext;
                    }
                    // Consider only x and y of the in-plane point
                    var dimFrame = new Frame(sketchPointCurve.Origin, context.Plane.DirX, context.Plane.DirY);
                    SketchVertexDimension.SetupCartesianDimensions(this.Window,
                        new SketchVertexDimension.DimensionSchemeSetup(context, eval.Target, dimFrame, draggedSketchPoint));
                    return;
                }

                if (dim != null)
                {
                    // If the base point is accepted, the method stops; otherwise it simply ends,
                    // since geom is a point curve.
                    if (dim.TrySetBasePoint(sketchPointCurve.Origin))
                        return;
                }
            }
            else if (geom != null)
            {
                IUIDimensionGeometry newGeometry = new ShortestDistanceUIDimensionGeometry(geom, isMirrorTarget);
                // A locked dimension is retargeted only to geometry that coincides with its
                // current geometry; anything else leaves it unchanged.
                if (dim != null && lock3D && !newGeometry.CoincidentWith(dim.Geometry))
                    return;

                if (dim != null)
                {
                    // Retargeting clears the callout and special-value state, and anchors the
                    // start of the dimension to the hovered target.
                    dim.IsCalloutDimension = false;
                    dim.SpecialValueInfo = null;
                    dim.Geometry = newGeometry;
                    dim.StartAnchorSelection = eval.Target;
                }
            }
        }

        void UpdateSketchVertexDimensions(ICurvePoint curvePoint)
        {
            // Existing modification dimensions are removed first, so a null point or a point with
            // no dragger simply leaves none.
            RemoveModificationDimensions();
            if (curvePoint == null)
                return;

            SketchDragContext context = null;
            // The context comes from the last multi-dragger that handles the point.
            foreach (SketchMultiDragger draggers in Walk.Filter<SketchMultiDragger>(dragHandles))
            {
                if (draggers.HandledEntities.Contains(curvePoint))
                    context = draggers.DragContext;
            }
            if (context == null)
                return;
            SketchVertexDimension.GetSketchVertexDimensions(Window, curvePoint, context);
        }

        public void SetupDimensions(bool cartesian)
        {
            // Same steps as UpdateSketchVertexDimensions, but for the single dragged point and
            // with the chosen Cartesian or other layout.
            RemoveModificationDimensions();
            var curvePoint = this.SingleDraggedCurvePoint;
            if (curvePoint == null)
                return;

            SketchDragContext context = null;
            foreach (SketchMultiDragger draggers in Walk.Filter<SketchMultiDragger>(dragHandles))
            {
                if (draggers.HandledEntities.Contains(curvePoint))
                    context = draggers.DragContext;
            }
            if (context == null)
                return;

            SketchVertexDimension.GetSketchVertexDimensions(Window, curvePoint, context, cartesian);
        }

        void RemoveModificationDimensions()
        {
            // Removals are collected first and applied afterwards, so UIObjects is not changed
            // while it is being enumerated. Informational dimensions stay; every
            // dimension-changing gizmo goes.
            List<UIObject> dimensions = new List<UIObject>();
            foreach (UIObject uiObj in Window.RootUIObject.UIObjects)
            {
                UIDimension uiDim = uiObj as UIDimension;
                if (uiDim != null)
                {
                    if (!uiDim.IsInformational)
                        dimensions.Add(uiDim);
                }
                else if (uiObj is UIDimensionChangingGizmo)
                {
                    dimensions.Add(uiObj);
                }
            }

            foreach (UIObject dimension in dimensions)
                Window.RootUIObject.Remove(dimension);
        }

        void UpdateSketchInformationalDimensions(ISketchCurve curve)
        {
            // No curve, or no sketching plane, removes every reference dimension and the
            // informational modification dimensions.
            if (curve == null || CurrentContext.SketchingPlane == null)
            {
                foreach (SketchCurveReferenceDimension uiDim in GetDimensions<SketchCurveReferenceDimension>())
                    Window.RootUIObject.Remove(uiDim);

                foreach(SketchModificationDimension uiDim in GetDimensions<SketchModificationDimension>() )
                    if (uiDim.IsInformational)
                        Window.RootUIObject.Remove(uiDim);

                return;
            }

            int count = 0;
            // Reference dimensions for other curves are removed; count holds how many already
            // exist for this curve, so none are duplicated.
            foreach (SketchCurveReferenceDimension uiDim in GetDimensions<SketchCurveReferenceDimension>())
            {
                if (uiDim.Curve != curve)
                    Window.RootUIObject.Remove(uiDim);
                else
                    ++count;
            }

            if (curve.TrimmedCurve.IsGeometry<ILine>())
            {
                if (count == 0)
                    Window.RootUIObject.Add(new SketchCurveReferenceDimension(Window.RootUIObject, curve, false));
                return;
            }

            // A circle that has none yet gets one dimension when it is not periodic, and a second
            // one (flag true) when it is a generated curve and the host is not modifying 3D.
            if (curve.TrimmedCurve.IsGeometry<ICircle>() && count == 0)
            {
                if (!curve.IsPeriodic)
                    Window.RootUIObject.Add(new SketchCurveReferenceDimension(Window.RootUIObject, curve, false));
                if (!Modify3D && curve.IsGeneratedCurve)
                {
                    Window.RootUIObject.Add(new SketchCurveReferenceDimension(Window.RootUIObject, curve, true));
                }
                return;
            }

            // Curves that are neither lines nor circles without existing dimensions end up with no
            // reference dimensions.
            foreach (SketchCurveReferenceDimension uiDim in GetDimensions<SketchCurveReferenceDimension>())
                Window.RootUIObject.Remove(uiDim);
        }

        SketchDragContext GetModificationDragContext(ISketchCurve curve, ICurvePoint curveGroupVertex = null)
        {
            // The context of a multi-dragger that handles the curve, or the group vertex, is
            // preferred so that dimensions and drag share the same state.
            foreach (SketchMultiDragger draggers in Walk.Filter<SketchMultiDragger>(dragHandles))
            {
                if (draggers.HandledEntities.Contains(curve) || draggers.HandledEntities.Contains(curveGroupVertex))
                    return draggers.DragContext;
            }

            ISketchCurve evalCurve;
            // Otherwise a context is built from the native context of the curve, and null is
            // returned when there is none.
            IInteractionContext context = NativeContextHelper.GetNativeContextAndNativeEval(Window.RootContext, curve, out evalCurve);
            if (context == null)
                return null;

            curve = evalCurve;
            IList<ISketchCurve> curvesInActiveSketches = context.CurvesInActiveSketches;

            // The curve is appended to the active-sketch curves when it is missing, so the new
            // context always includes it.
            if (!curvesInActiveSketches.Contains(curve))
                curvesInActiveSketches = CompoundList<ISketchCurve>.Create(new IList<ISketchCurve>[]
                    { curvesInActiveSketches, ListHelper.List(curve) });

            return new SketchDragContext(curvesInActiveSketches, context.SketchingPlane);
        }

        void UpdateSketchModificationDimensions(ISketchCurve curve)
        {
            RemoveModificationDimensions();
            if (curve == null)
                return;

            // Generated curves get no modification dimensions unless the host is modifying 3D.
            if (!this.Modify3D && curve.IsGeneratedCurve)
                return;

            SketchDragContext context = GetModificationDragContext(curve);

            // Lines get an offset dimension only when a sketching plane exists. This check is
            // independent of the checks below.
            if (curve.TrimmedCurve.IsGeometry<ILine>() && this.CurrentContext.SketchingPlane != null)
                SketchCurveOffsetDimension.SetupOffsetDimension(this.Window, curve, context, true);

            // The polygon check comes before the radius check and returns, so a polygon never also
            // gets a diameter dimension.
            if (curve.TrimmedCurve.Curve.IsGeometry<IPolygon>() && ApplicationHelper.Instance.IsDisco)
            {
                SketchCurvePolygonDimension.SetupPolygonDimension(this.Window, curve, context);
                return;
            }

            if (curve.TrimmedCurve.Curve.IsGeometry<IHasRadiusGeometry>())
            {
                SketchCurveDiameterDimension.SetupDiameterDimension(this.Window, curve, context);
                return;
            }

            if (curve.TrimmedCurve.IsGeometry<IEllipse>())
                SketchCurveEllipseDimension.SetupEllipseDimensions(this.Window, curve, context);
        }

        void UpdateCurveGroupModificationDimensions(ISketchCurveGroup curveGroup, ICurvePoint curveGroupVertex = null)
        {
            RemoveModificationDimensions();
            // Only polylines of exactly four curves get dimensions, and those already present are
            // removed first either way.
            if (!(curveGroup.Type == SketchCurveGroupType.Polyline && curveGroup.SketchCurves.Count == 4))
                return;

            var firstCurve = curveGroup.SketchCurves.First();

            if (!this.Modify3D && firstCurve.IsGeneratedCurve)
                return;

            // Offset dimensions go on the first and second curves of the group. The vertex lets
            // the context come from a dragger that handles that point.
            SketchDragContext context = GetModificationDragContext(firstCurve, curveGroupVertex);
            SketchCurveOffsetDimension.SetupOffsetDimension(this.Window, firstCurve, context, true);
            SketchCurveOffsetDimension.SetupOffsetDimension(this.Window, curveGroup.SketchCurves.ElementAt(1), context, true);
        }

        /// Draw what we've got
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            // Only draggers that implement ICustomRender draw; the method returns true whether or
            // not anything was drawn.
            if (dragHandles.Count > 0)
            {
                foreach (ICustomRender customRender in Walk.Filter<ICustomRender>(dragHandles))
                    customRender.Render(render, pixelSize, highLight);
            }
            return true;
        }
    }
}
