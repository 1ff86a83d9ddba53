/*
 * Implements brush-style selection: each Update call takes a cursor position, casts screen rays at
 * it, and grows either a mesh paint selection or a set of hit objects. Once a ray lands on a mesh
 * point, the stroke switches to mesh painting and the view's UpdateMeshPaintSelection builds up
 * painted faces along the stroke. Otherwise, hit objects are kept only if they match the type of
 * the first valid hit, which IsValid also enforces during ray picking. Select returns whichever
 * result the stroke built, Render draws the brush circle, and CancelInteraction clears the view's
 * paint selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    public class PaintPickBox : IPickBox, ICustomRender, ISelectionPostFilter
    {
        protected readonly IInteractionWindow window;
        protected readonly IInteractionContext context;
        protected readonly PickboxFaceSelectionMethod faceSelectionMethod;
        protected readonly PickboxSelectionMergeType mergeType;
        /// <summary>
        /// Set by CheckEvalCursorHit; once it is non-null after the first Update, it stays
        /// non-null, because later Update calls only re-pick while it is null, so the stroke
        /// remains in mesh-paint mode.
        /// </summary>
        private IMeshPoint selectedMeshPoint;
        /// <summary>
        /// Objects collected during a non-mesh stroke; these become the highlight and the Select
        /// result.
        /// </summary>
        private readonly Set<IEvaluation> selectedObjects = new Set<IEvaluation>();
        /// <summary>
        /// Projected stroke samples; the last one is the start of the next painted segment, and
        /// Render previews paint along all of them.
        /// </summary>
        private readonly List<Point3D> points = new List<Point3D>();
        private readonly List<IEvaluation> skippedObjects = new List<IEvaluation>();
        /// <summary>
        /// Minimum screen distance between stored stroke samples; AddPoint compares squared
        /// distances against the squared constant to avoid a square root.
        /// </summary>
        private const double pointTheshold = 10;
        private const double pointThesholdSquared = pointTheshold * pointTheshold;
        /// <summary>
        /// Concrete type of the master of the first valid hit; later hits must be this type or
        /// derive from it.
        /// </summary>
        private Type initialType;
        /// <summary>
        /// When true, IsValid accepts any edge or face rather than only the exact initial type.
        /// </summary>
        private bool initialTypeIsEdgeOrFace;
        protected readonly ISelectionPostFilter selectionFilter;

        public PaintPickBox(IInteractionWindow window, IInteractionContext context, PickboxFaceSelectionMethod faceSelectionMethod, PickboxSelectionMergeType mergeType)
        {
            this.window = window;
            this.context = context;
            this.mergeType = mergeType;
            this.faceSelectionMethod = faceSelectionMethod;
            // GetFirstHit receives both this box's IsValid and the window's current post filter,
            // so ray picks already respect the locked-in type.
            this.selectionFilter = new CombinedFilter(new ISelectionPostFilter[] { this, window.CurrentSelectionPostFilter });
        }

        public bool SupportsPreview
        {
            get { return false; }
        }

        public bool PartialSelect
        {
            get { return false; }
        }

        /// <summary>
        /// There are no box corners; the stroke lives in points instead.
        /// </summary>
        public Point3D StartVertex
        {
            get { return Point3D.Origin; }
        }

        public Point3D EndVertex
        {
            get { return Point3D.Origin; }
        }

        public void Update(Point3D point)
        {
            var view = window.ActiveView;
            Point3D cursorPoint = point;
            window.ActiveView.Project(ref cursorPoint);
            CursorRay cursorRay = new CursorRay(view, cursorPoint.X, cursorPoint.Y, true);
            Set<IEvaluation> hit = new Set<IEvaluation>();
            // First sample: a single pick decides between mesh painting and object picking, and a
            // mesh hit paints one dab with the same point as start and end.
            if (points.Count == 0)
            {
                CheckEvalCursorHit(cursorRay, hit, out selectedMeshPoint);
                if (selectedMeshPoint != null)
                {
                    Point3D mousePoint = new Point3D(point);
                    view.Project(ref mousePoint);
                    view.UpdateMeshPaintSelection(mousePoint, mousePoint, PickboxSettingsManager.Instance.PaintRadius, points,
                        faceSelectionMethod);
                }
            }
            else
            {
                // Both prev and next are screen-projected, so segments and the duplicate check
                // work in view coordinates.
                Point3D prev = points[points.Count - 1];
                Point3D next = point;
                view.Project(ref next);
                // An unmoved cursor returns before AddPoint and the highlight update, so nothing
                // is repainted.
                if (next == prev)
                    return;
                // In mesh mode no rays are cast, so hit stays empty and the method returns after
                // AddPoint.
                if (selectedMeshPoint != null)
                {
                    view.UpdateMeshPaintSelection(prev, next, PickboxSettingsManager.Instance.PaintRadius, points, faceSelectionMethod);
                }
                else
                {
                    LineSegment segment = new LineSegment(prev, next);
                    Interval interval = segment.Interval;
                    // Samples the segment at whole-unit steps of its parameter, collecting hits
                    // from every ray; the first mesh hit paints the whole segment and stops
                    // sampling.
                    for (double t = interval.Low; t <= interval.High; t++)
                    {
                        Point3D newPoint = segment.Evaluate(t).Point;
                        ICursorRay segRay = new CursorRay(window.ActiveView, newPoint.X, newPoint.Y, true);
                        CheckEvalCursorHit(segRay, hit, out selectedMeshPoint);
                        if (selectedMeshPoint != null)
                        {
                            view.UpdateMeshPaintSelection(prev, next, PickboxSettingsManager.Instance.PaintRadius, points,
                                faceSelectionMethod);
                            break;
                        }
                    }

                    // The end point is picked separately because the stepping loop can stop short
                    // of interval.High.
                    if (selectedMeshPoint == null)
                    {
                        ICursorRay segRay = new CursorRay(window.ActiveView, segment.EndPoint.X, segment.EndPoint.Y, true);
                        CheckEvalCursorHit(segRay, hit, out selectedMeshPoint);
                        if (selectedMeshPoint != null)
                        {
                            view.UpdateMeshPaintSelection(prev, next, PickboxSettingsManager.Instance.PaintRadius, points,
                                faceSelectionMethod);
                        }
                    }
                }
            }

            AddPoint(point);

            if (hit.Count == 0)
                return;
            // The first hit whose master is a face, edge, sketch curve, mesh point or annotation
            // fixes initialType; later hits in the same pass are filtered against it.
            foreach (IEvaluation e in hit)
            {
                // Type checks use the master, but the hit itself is what gets stored and
                // highlighted.
                IEvaluation eval = Occurrence.GetMaster(e);
                if (initialType == null)
                {
                    if (IsValidType(eval))
                    {
                        initialType = eval.GetType();
                        initialTypeIsEdgeOrFace = TypeHelper.IsType<INominalEdge>(initialType) || TypeHelper.IsType<INominalFace>(initialType);
                        AddOrRemoveSelectedObject(e);
                    }
                }
                else
                {
                    if (initialType.IsAssignableFrom(eval.GetType()))
                    {
                        AddOrRemoveSelectedObject(e);
                    }
                }
            }

            // Highlights the whole accumulated set, not just this call's hits.
            context.Highlight = selectedObjects;
        }

        /// <summary>
        /// Picks the first filtered hit under the ray. A mesh point is returned through meshPoint
        /// and not added to evals; any other hit is added when no type is fixed yet or when its
        /// master matches initialType.
        /// </summary>
        protected virtual void CheckEvalCursorHit(ICursorRay cursorRay, Set<IEvaluation> evals, out IMeshPoint meshPoint)
        {
            // Cleared first, so a ray that misses resets the caller's selectedMeshPoint to null.
            meshPoint = null;
            var view = window.ActiveView;
            SelectionHitListParams hitListParams = view.GetDefaultSelectionHitListParams();
            SelectionHitList hitList = view.GetSelectionHitList(cursorRay, hitListParams);
            if (hitList.Count == 0)
                return;
            SelectionHit hit = hitList.GetFirstHit(selectionFilter, window.ActiveTool);
            if (hit.IsEmpty)
                return;
            meshPoint = hit.TargetEvaluation as IMeshPoint;
            if (meshPoint != null)
                return;
            if (initialType == null)
            {
                evals.Add(hit.TargetEvaluation);
            }
            else
            {
                IEvaluation eval = Occurrence.GetMaster(hit.TargetEvaluation);
                if (initialType.IsAssignableFrom(eval.GetType()))
                {
                    evals.Add(hit.TargetEvaluation);
                }
            }
        }

        public void Update(IList<Point3D> points)
        {
        }

        /// <summary>
        /// Type filtering already happened during the stroke; this only clears the highlight and
        /// returns the mesh paint selection when a mesh point was found, or else the collected
        /// objects.
        /// </summary>
        public ICollection<SelectionPoint> Select(PickBoxFilter filter, bool applyPostFilter, bool abortIfMouseMoved, out bool aborted)
        {
            aborted = false;
            context.ClearHighlight();

            if (selectedMeshPoint != null)
            {
                return SelectionPoint.CreateCollection(window.ActiveView.GetMeshPaintSelection(faceSelectionMethod, true, true), null);
            }
            return SelectionPoint.CreateCollection(selectedObjects, null);
        }

        public bool? OverrideIsSmart {
            get { return null; }
            set { }
        }

        public void CancelInteraction()
        {
            window.ActiveView.ClearMeshPaintSelection();
        }

        /// <summary>
        /// Re-marks every skipped object, not just the new one, each time one is added.
        /// </summary>
        private void AddSkippedObject(IEvaluation eval)
        {
            skippedObjects.Add(eval);
            foreach (IEvaluation e in skippedObjects)
            {
                window.SetSkipDrawSelection(e, true);
            }
        }

        /// <summary>
        /// Adds eval to selectedObjects in every merge mode; in Remove mode it is also hidden from
        /// selection drawing.
        /// </summary>
        private void AddOrRemoveSelectedObject(IEvaluation eval)
        {
            selectedObjects.Add(eval);
            if (mergeType == PickboxSelectionMergeType.Remove)
            {
                AddSkippedObject(eval);
            }
        }

        /// <summary>
        /// Post filter used during ray picking: null is rejected; before any type is fixed, only
        /// the five kinds in IsValidType pass.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            if (target == null)
                return false;
            IEvaluation master = Occurrence.GetMaster(target);
            if (initialType == null)
                return IsValidType(master);
            // Edge/face mode tests the hit itself, not its master, so an edge stroke can take in
            // faces and the reverse; other types need the master to match initialType.
            return initialTypeIsEdgeOrFace ? (target is INominalEdge) || (target is INominalFace) : initialType.IsAssignableFrom(master.GetType());
        }

        /// <summary>
        /// Draws only in mesh mode: a paint preview along the stroke and a circle of PaintRadius
        /// around the cursor in client coordinates.
        /// </summary>
        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            GraphicsScene scene = render as GraphicsScene;
            if (selectedMeshPoint != null)
            {
                scene.PreviewMeshPaintSelection(points, PickboxSettingsManager.Instance.PaintRadius);

                Point cursorPosition = scene.PointToClient(Cursor.Position);
                Circle mouseCircle = new Circle(new Point3D(cursorPosition.X, cursorPosition.Y, 0), Direction.DirZ, PickboxSettingsManager.Instance.PaintRadius);
                Point3D[] mouseCircleLine = mouseCircle.GetPolyline(new Interval(0, 2 * System.Math.PI), new PolylineAccuracy(System.Math.PI / 10, 1, 1));

                Color highlight = UserSettings.Default.FacePrimaryHighlightColor;
                Color selectColor = UserSettings.Default.FacePrimarySelectColor;
                float scale = scene.DpiScale;
                // Example: DpiScale 1.5 gives width 1.5 and dotSize 3.
                float width = 1 * scale;
                float dotSize = (2.0f * width);
                LineAppearance highlightAppearance, selectAppearance;

                // PartialSelect is always false here, so the non-partial appearances are used.
                if (PartialSelect)
                {
                    highlightAppearance = LineAppearance.GetSelectionPickBoxPartial(highlight, dotSize, scale);
                    selectAppearance = LineAppearance.GetSelectionPickBoxPartial(selectColor, width, scale);
                }
                else
                {
                    highlightAppearance = LineAppearance.GetSelectionPickBox(highlight, dotSize);
                    selectAppearance = LineAppearance.GetSelectionPickBox(selectColor, width);
                }

                // Order matters: the wider highlight line is drawn first and the thinner select
                // line on top, giving an outlined circle.
                scene.DrawScreenLine(mouseCircleLine, highlightAppearance);
                scene.DrawScreenLine(mouseCircleLine, selectAppearance);
            }
            return true;
        }

        private void AddPoint(Point3D point)
        {
            window.ActiveView.Project(ref point);//{ convert to 2d point }, check if new point is a certain distance away to remove unwantd points
            if (points.Count == 0)
            {
                points.Add(point);
                return;
            }

            Point3D lastPoint = points[points.Count - 1];
            // The first point is always stored; later points need a squared distance above 100.
            // For example, an offset of (6, 8) gives 36 + 64 = 100, which is not greater, so that
            // sample is dropped.
            if ((point - lastPoint).MagnitudeSquared > pointThesholdSquared)
            {
                points.Add(point);
            }
        }

        /// <summary>
        /// Used both to choose the first hit that fixes initialType and, through IsValid, to filter
        /// picks before any type is fixed.
        /// </summary>
        private static bool IsValidType(IEvaluation eval)
        {
            return eval is INominalFace || eval is INominalEdge || eval is ISketchCurve || eval is IMeshPoint || eval is IAnnotation;
        }
    }
}
