using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Projects the selected edges, sketch curves, face boundaries and points along a direction
    /// onto target faces and imprints them there. The direction is the one the direction object
    /// gives (its axis or its normal), else the normal of the plane the sources lie in. Each point
    /// of a curve goes along the direction (or against it where nothing lies ahead) to the nearest
    /// target face, or to every face on its way when projecting through solids; the hits on one
    /// face make the projected curve. Without target faces, the faces of the window's bodies are
    /// the targets. With silhouette edges, the silhouette lines of the selected cylindrical faces
    /// seen along the direction are projected too.
    /// </summary>
    public sealed class ProjectToSolidCommand : WindowCommand, ICommand
    {
        private const int CurveSamples = 32;

        private readonly string name;
        private readonly ICollection<IEvaluation> selection;
        private readonly ICollection<INominalFace> targetFaces;
        private readonly IEvaluation directionItem;
        private readonly bool extendTargetFaces;
        private readonly bool projectThroughSolids;
        private readonly bool extendProjectedEdges;
        private readonly bool projectSilhouetteEdges;
        private readonly ProjectPreviewResults results;
        private readonly bool clearSelection;

        public ProjectToSolidCommand(IInteractionWindow window, string name, ICollection<IEvaluation> selection, ICollection<INominalFace> targetFaces,
            IEvaluation directionItem, bool extendTargetFaces, bool projectThroughSolids, bool extendProjectedEdges, bool projectSilhouetteEdges,
            ProjectPreviewResults results, bool clearSelection)
            : base(window)
        {
            this.name = name;
            this.selection = selection == null ? new List<IEvaluation>() : selection.ToList();
            this.targetFaces = targetFaces == null ? new List<INominalFace>() : targetFaces.ToList();
            this.directionItem = directionItem;
            this.extendTargetFaces = extendTargetFaces;
            this.projectThroughSolids = projectThroughSolids;
            this.extendProjectedEdges = extendProjectedEdges;
            this.projectSilhouetteEdges = projectSilhouetteEdges;
            this.results = results;
            this.clearSelection = clearSelection;
        }

        /// <summary>The bodies that took an imprint, once the command has run.</summary>
        public ICollection<INominalBody> ModifiedBodies { get; private set; }

        public string Name
        {
            get { return string.IsNullOrEmpty(name) ? "Project to Solid" : name; }
        }

        /// <summary>The target faces as evaluations.</summary>
        public static ICollection<IEvaluation> GetTargetObjects(ICollection<INominalFace> targetFaces)
        {
            if (targetFaces == null)
                return new List<IEvaluation>();
            return targetFaces.Where(f => !f.IsDeleted).Cast<IEvaluation>().ToList();
        }

        /// <summary>The direction an object gives: along its axis, else its normal; null for none.</summary>
        public static Direction? GetDirection(IEvaluation directionItem)
        {
            Point3D? point;
            return TransformHelper.GetDirectionFromObject(directionItem, out point);
        }

        /// <summary>
        /// Works out the projection of the selection onto the target faces (the active window's
        /// bodies without target faces) into the results, changing nothing.
        /// </summary>
        public static void PreviewProjection(ICollection<IEvaluation> selection, ICollection<INominalFace> targetFaces, Direction? direction,
            bool projectSilhouetteEdges, bool extendTargetFaces, bool projectThroughSolids, bool extendProjectedEdges, ProjectPreviewResults results)
        {
            if (results == null)
                return;
            results.Clear();
            if (selection == null || selection.Count == 0)
                return;
            Project(InteractionWindow.ActiveWindow, selection, targetFaces, direction, projectSilhouetteEdges, projectThroughSolids, results);
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ModifiedBodies = new List<INominalBody>();
            Direction? direction = directionItem != null ? GetDirection(directionItem) : null;
            ProjectPreviewResults found = results;
            if (found == null || found.IsEmpty)
            {
                found = new ProjectPreviewResults();
                Project(Window, selection, targetFaces, direction, projectSilhouetteEdges, projectThroughSolids, found);
            }
            if (found.IsEmpty)
                throw CommandException.Create(Name);

            foreach (IGrouping<INominalBody, KeyValuePair<INominalFace, ITrimmedCurve>> group in found.Curves
                .Where(p => !p.Key.IsDeleted).GroupBy(p => p.Key.Parent))
            {
                INominalBody master = Occurrence.GetMaster(group.Key);
                Matrix toMaster = TransformOcc.GetTransformFromMaster(group.Key).Inverse;
                ICollection<IFace> faces = group.Select(p => Occurrence.GetMaster(p.Key).ModelerFace).Distinct().ToList();
                List<ITrimmedCurve> curves = group.Select(p => TrimmedCurve.Create(p.Value, toMaster)).ToList();
                if (master.Form.Body.ImprintCurves(curves, faces, new BodyTracker(master)).ValueCount > 0)
                    ModifiedBodies.AddUnique(group.Key);
            }
            foreach (KeyValuePair<INominalFace, Point3D> pair in found.Points.Where(p => !p.Key.IsDeleted))
            {
                INominalBody body = pair.Key.Parent;
                INominalBody master = Occurrence.GetMaster(body);
                Matrix toMaster = TransformOcc.GetTransformFromMaster(body).Inverse;
                DefaultModeler.Modeler.ImprintPointOnBody(master.Form.Body, Matrix.Identity, toMaster * pair.Value, new BodyTracker(master), Accuracy.LengthAccuracy);
                ModifiedBodies.AddUnique(body);
            }
            if (ModifiedBodies.Count == 0)
                throw CommandException.Create(Name);

            if (clearSelection)
            {
                IInteractionContext context = Window.GetActiveContext<IInteractionContext>();
                if (context != null)
                    context.Selection = new List<IEvaluation>();
            }
            if (results != null)
                results.Clear();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        private static void Project(IInteractionWindow window, ICollection<IEvaluation> selection, ICollection<INominalFace> targetFaces, Direction? direction,
            bool projectSilhouetteEdges, bool projectThroughSolids, ProjectPreviewResults results)
        {
            List<IEvaluation> sources = selection.Where(e => e != null && !e.IsDeleted).ToList();
            List<INominalFace> targets = GetTargets(window, targetFaces, sources);
            if (sources.Count == 0 || targets.Count == 0)
                return;
            Direction? dir = direction ?? GetSourceNormal(sources);
            if (!dir.HasValue)
                return;

            List<ITrimmedCurve> curves = GetSourceCurves(sources, dir.Value, projectSilhouetteEdges);
            foreach (ITrimmedCurve curve in curves)
                ProjectCurve(curve, dir.Value, targets, projectThroughSolids, results);

            foreach (IEvaluation source in sources.Where(e => !(e is INominalFace) && !(e is INominalEdge) && !(e is ISketchCurve)))
            {
                Point3D? point = PlaneFactory.GetPointFromObject(source);
                if (!point.HasValue)
                    continue;
                foreach (KeyValuePair<INominalFace, Point3D> hit in Hits(point.Value, dir.Value, targets, projectThroughSolids))
                    results.Points.Add(hit);
            }
        }

        /// <summary>The target faces; without any, the faces of the window's bodies the sources are not on.</summary>
        private static List<INominalFace> GetTargets(IInteractionWindow window, ICollection<INominalFace> targetFaces, ICollection<IEvaluation> sources)
        {
            if (targetFaces != null && targetFaces.Count > 0)
                return targetFaces.Where(f => !f.IsDeleted).ToList();
            var targets = new List<INominalFace>();
            if (window == null)
                return targets;
            var sourceBodies = new HashSet<INominalBody>(sources.OfType<INominalFace>().Select(f => f.Parent)
                .Concat(sources.OfType<INominalEdge>().Select(e => e.Parent)));
            foreach (INominalBody body in CurrentPartHelper.GetRootPart(window).Bodies)
            {
                if (!body.IsDeleted && !sourceBodies.Contains(body))
                    targets.AddRange(body.Faces);
            }
            return targets;
        }

        /// <summary>The normal of the plane the first planar source lies in (a planar face, a sketch curve).</summary>
        private static Direction? GetSourceNormal(ICollection<IEvaluation> sources)
        {
            foreach (IEvaluation source in sources)
            {
                IPlane plane = PlaneFactory.GetPlaneFromObject(source);
                if (plane != null)
                    return plane.Frame.DirZ;
            }
            return null;
        }

        /// <summary>The curves of the sources where they stand: edges, sketch curves, face boundaries.</summary>
        private static List<ITrimmedCurve> GetSourceCurves(ICollection<IEvaluation> sources, Direction dir, bool projectSilhouetteEdges)
        {
            var curves = new List<ITrimmedCurve>();
            foreach (IEvaluation source in sources)
            {
                INominalEdge edge = source as INominalEdge;
                if (edge != null)
                {
                    curves.Add(TrimmedCurve.Create(Occurrence.GetMaster(edge).ModelerEdge, TransformOcc.GetTransformFromMaster(edge)));
                    continue;
                }
                ISketchCurve sketchCurve = source as ISketchCurve;
                if (sketchCurve != null)
                {
                    curves.AddRange(FillHelper.GetCurves(new IEvaluation[] { sketchCurve }));
                    continue;
                }
                INominalFace face = source as INominalFace;
                if (face != null)
                {
                    Matrix transform = TransformOcc.GetTransformFromMaster(face);
                    foreach (INominalEdge faceEdge in Occurrence.GetMaster(face).Edges)
                        curves.Add(TrimmedCurve.Create(faceEdge.ModelerEdge, transform));
                    if (projectSilhouetteEdges)
                        curves.AddRange(ProjectToSketchHelper.GetSilhouetteLines(face, dir));
                }
            }
            return curves;
        }

        /// <summary>
        /// The curve's projection: its points sent to the targets, each run of points that land on
        /// one face joined into a line chain on that face.
        /// </summary>
        private static void ProjectCurve(ITrimmedCurve curve, Direction dir, ICollection<INominalFace> targets, bool projectThroughSolids, ProjectPreviewResults results)
        {
            if (curve.Curve is IPointCurve)
                return;
            var runs = new Dictionary<INominalFace, List<Point3D>>();
            for (int i = 0; i <= CurveSamples; i++)
            {
                Point3D point = curve.EvalProportion((double)i / CurveSamples).Point;
                var hitFaces = new HashSet<INominalFace>();
                foreach (KeyValuePair<INominalFace, Point3D> hit in Hits(point, dir, targets, projectThroughSolids))
                {
                    hitFaces.Add(hit.Key);
                    List<Point3D> run;
                    if (!runs.TryGetValue(hit.Key, out run))
                        runs[hit.Key] = run = new List<Point3D>();
                    run.Add(hit.Value);
                }
                // A face the curve leaves ends its run.
                foreach (INominalFace face in runs.Keys.Where(f => !hitFaces.Contains(f)).ToList())
                {
                    AddRun(face, runs[face], results);
                    runs.Remove(face);
                }
            }
            foreach (KeyValuePair<INominalFace, List<Point3D>> run in runs)
                AddRun(run.Key, run.Value, results);
        }

        private static void AddRun(INominalFace face, IList<Point3D> points, ProjectPreviewResults results)
        {
            for (int i = 1; i < points.Count; i++)
            {
                if ((points[i] - points[i - 1]).Magnitude > Accuracy.LengthAccuracy)
                    results.Curves.Add(new KeyValuePair<INominalFace, ITrimmedCurve>(face, new LineSegment(points[i - 1], points[i])));
            }
        }

        /// <summary>
        /// Where a ray from the point along the direction meets the target faces (against the
        /// direction where nothing lies ahead): the nearest hit, or every hit through solids.
        /// </summary>
        private static IEnumerable<KeyValuePair<INominalFace, Point3D>> Hits(Point3D point, Direction dir, ICollection<INominalFace> targets, bool projectThroughSolids)
        {
            foreach (Direction rayDir in new[] { dir, -dir })
            {
                var hits = new List<KeyValuePair<INominalFace, Point3D>>();
                foreach (IGrouping<INominalBody, INominalFace> group in targets.GroupBy(f => f.Parent))
                {
                    INominalBody master = Occurrence.GetMaster(group.Key);
                    Matrix fromMaster = TransformOcc.GetTransformFromMaster(group.Key);
                    Matrix toMaster = fromMaster.Inverse;
                    Dictionary<IFace, INominalFace> byModelerFace = group.ToDictionary(f => Occurrence.GetMaster(f).ModelerFace);
                    var ray = new Line(toMaster * point, toMaster * rayDir);
                    foreach (ISelectedGeometry hit in ((IBodyWithFacesInternal)master.Form.Body).SelectGeometry(ray, byModelerFace.Keys.ToList(), Accuracy.LengthAccuracy, false))
                    {
                        INominalFace face;
                        IFace modelerFace = hit.Target as IFace;
                        if (modelerFace != null && byModelerFace.TryGetValue(modelerFace, out face))
                            hits.Add(new KeyValuePair<INominalFace, Point3D>(face, fromMaster * hit.Point));
                    }
                }
                if (hits.Count == 0)
                    continue;
                if (projectThroughSolids)
                    return hits;
                return hits.OrderBy(h => (h.Value - point).Magnitude).Take(1).ToList();
            }
            return new List<KeyValuePair<INominalFace, Point3D>>();
        }
    }
}
