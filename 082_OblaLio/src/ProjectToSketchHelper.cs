using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Projects picked objects onto the sketch plane as new sketch curves. Each kind of object gives
    /// its curves through the projection function registered for its type; an object with none gives
    /// its own curve, a face its edges, a body the edges of its faces.
    /// </summary>
    public static class ProjectToSketchHelper
    {
        public enum ProjectToSketchSelectionMode
        {
            Normal,
            Body,

            // The spellings of the scripting versions.
            Default = Normal,
            CurveSelection = Normal,
            SelectCurvesPickCurves = Normal,
            BodySelection = Body,
            SelectBodyPickCurves = Body
        }

        public delegate ICollection<ITrimmedCurve> ProjectionFunction(IProjectToSketchTool tool,
            GraphicsScene activeGraphics, Matrix transformToContext, IEvaluation selectionPoint,
            IDictionary<IPart, IList<BodyWithTransformation>> hlrCache,
            out ICollection<ITrimmedCurve> constructionCurves,
            out IDictionary<ITrimmedCurve, IEdge> curveSourceInHLR);

        public static readonly ExtensionManager<IEvaluation, ProjectionFunction> ProjectionFunctions = new ExtensionManager<IEvaluation, ProjectionFunction>();

        /// <summary>
        /// Projects the objects onto the tool's sketch plane, first removing the given curves; the
        /// sketch curves made.
        /// </summary>
        public static ICollection<ISketchCurve> ProjectSelection(IProjectToSketchTool tool, ICollection<IEvaluation> evals, ICollection<ISketchCurve> curvesToRemove)
        {
            IInteractionContext context = tool.CurrentContext;
            Matrix transformToContext = context != null ? context.TransformToContext : Matrix.Identity;
            GraphicsScene graphics = context != null ? context.ActiveGraphics as GraphicsScene : null;
            var hlrCache = new Dictionary<IPart, IList<BodyWithTransformation>>();
            var curves = new List<ITrimmedCurve>();
            var constructionCurves = new List<ITrimmedCurve>();
            var sources = new Dictionary<ITrimmedCurve, IEdge>();
            foreach (IEvaluation eval in evals)
            {
                if (eval == null || eval.IsDeleted)
                {
                    continue;
                }
                ProjectionFunction function = ProjectionFunctions.GetExtension(eval);
                if (function == null)
                {
                    curves.AddRange(GetOwnCurves(eval, transformToContext));
                    continue;
                }
                ICollection<ITrimmedCurve> construction;
                IDictionary<ITrimmedCurve, IEdge> curveSources;
                curves.AddRange(function(tool, graphics, transformToContext, eval, hlrCache, out construction, out curveSources));
                if (construction != null)
                {
                    constructionCurves.AddRange(construction);
                }
                if (curveSources != null)
                {
                    foreach (KeyValuePair<ITrimmedCurve, IEdge> pair in curveSources)
                    {
                        sources[pair.Key] = pair.Value;
                    }
                }
            }
            return DoProject(tool, curves, constructionCurves, sources, curvesToRemove);
        }

        /// <summary>
        /// Removes the given curves and makes sketch curves of the curves (and construction curves)
        /// projected onto the tool's sketch plane; curves that project to a point are skipped when
        /// the tool asks so. The sketch curves made.
        /// </summary>
        public static ICollection<ISketchCurve> DoProject(IProjectToSketchTool tool, ICollection<ITrimmedCurve> curves, ICollection<ITrimmedCurve> constructionCurves,
            IDictionary<ITrimmedCurve, IEdge> curveSources, ICollection<ISketchCurve> curvesToRemove)
        {
            IInteractionContext context = tool.CurrentContext;
            if (curvesToRemove != null)
            {
                foreach (ISketchCurve curve in curvesToRemove)
                {
                    if (curve != null && !curve.IsDeleted)
                    {
                        curve.Delete();
                    }
                }
            }
            IPlane plane = context != null ? context.SketchingPlane : null;
            if (plane == null)
            {
                return new List<ISketchCurve>();
            }
            var projected = new List<ITrimmedCurve>();
            AddProjected(tool, curves, plane, projected);
            AddProjected(tool, constructionCurves, plane, projected);
            if (projected.Count == 0)
            {
                return new List<ISketchCurve>();
            }
            return IntersectHelper.CreateCurves(context, projected, Matrix.Identity);
        }

        /// <summary>
        /// The silhouette lines of the cylindrical faces seen along the normal of the active sketch
        /// plane: where the cylinder turns away from the view, by face. The cache keeps each face's
        /// lines with the direction they were found for.
        /// </summary>
        public static IEnumerable<KeyValuePair<INominalFace, ITrimmedCurve>> GetSilhouetteEdgesForFaces(ICollection<INominalFace> faces, IDictionary<INominalFace, Pair<Direction, ICollection<ITrimmedCurve>>> cache)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IInteractionContext context = window != null ? window.GetActiveContext<IInteractionContext>() : null;
            IPlane plane = context != null ? context.SketchingPlane : null;
            if (plane == null || faces == null)
            {
                yield break;
            }
            Direction view = plane.DirZ;
            foreach (INominalFace face in faces)
            {
                ICollection<ITrimmedCurve> lines;
                Pair<Direction, ICollection<ITrimmedCurve>> cached;
                if (cache != null && cache.TryGetValue(face, out cached) && cached.First.Equals(view))
                {
                    lines = cached.Second;
                }
                else
                {
                    lines = GetSilhouetteLines(face, view);
                    if (cache != null)
                    {
                        cache[face] = new Pair<Direction, ICollection<ITrimmedCurve>>(view, lines);
                    }
                }
                foreach (ITrimmedCurve line in lines)
                {
                    yield return new KeyValuePair<INominalFace, ITrimmedCurve>(face, line);
                }
            }
        }

        internal static ICollection<ITrimmedCurve> GetSilhouetteLines(INominalFace face, Direction view)
        {
            var lines = new List<ITrimmedCurve>();
            IFace modelerFace = face.ModelerFace;
            ICylinder cylinder = modelerFace.GetSurface<ICylinder>();
            if (cylinder == null)
            {
                return lines;
            }
            Matrix transform = TransformOcc.GetTransformFromMaster(face);
            Direction axis = cylinder.Direction;
            Vector side = Vector.Cross(axis.UnitVector, (transform.Inverse * view).UnitVector);
            if (side.Magnitude < Accuracy.LengthAccuracy)
            {
                return lines;
            }
            Point3D origin = cylinder.Axis.Origin;
            var axisLine = new Line(origin, axis);
            double min = double.MaxValue, max = double.MinValue;
            foreach (IEdge edge in modelerFace.Edges)
            {
                foreach (Point3D point in new[] { edge.StartPoint, edge.EndPoint, edge.MidPoint })
                {
                    double param = axisLine.ProjectPoint(point).Param;
                    min = System.Math.Min(min, param);
                    max = System.Math.Max(max, param);
                }
            }
            if (max - min < Accuracy.LengthAccuracy)
            {
                return lines;
            }
            foreach (double sign in new[] { 1.0, -1.0 })
            {
                Point3D start = origin + sign * cylinder.Radius * side.Direction.UnitVector;
                var line = new Line(start, axis);
                ITrimmedCurve segment = TrimmedCurve.Create(line, new Interval(min, max));
                ISurfaceEvaluation onFace = modelerFace.ProjectPointToSurface(segment.EvalProportion(0.5).Point);
                if (onFace != null && (onFace.Point - segment.EvalProportion(0.5).Point).Magnitude <= Accuracy.FitTolerance)
                {
                    lines.Add(TrimmedCurve.Create(segment.CurveCreateTransformedCopy(transform), segment.Interval));
                }
            }
            return lines;
        }

        static IEnumerable<ITrimmedCurve> GetOwnCurves(IEvaluation eval, Matrix transformToContext)
        {
            var curves = new List<ITrimmedCurve>();
            INominalBody body = eval as INominalBody;
            if (body != null)
            {
                foreach (INominalEdge edge in body.Edges)
                {
                    AddOwnCurve(edge, transformToContext, curves);
                }
                return curves;
            }
            INominalFace face = eval as INominalFace;
            if (face != null)
            {
                foreach (INominalEdge edge in face.Edges)
                {
                    AddOwnCurve(edge, transformToContext, curves);
                }
                return curves;
            }
            AddOwnCurve(eval, transformToContext, curves);
            return curves;
        }

        static void AddOwnCurve(IEvaluation eval, Matrix transformToContext, List<ITrimmedCurve> curves)
        {
            ITrimmedCurve curve = eval.GetHasGeometry<ICurve>() as ITrimmedCurve;
            if (curve != null)
            {
                curves.Add(TrimmedCurve.Create(curve.CurveCreateTransformedCopy(transformToContext), curve.Interval));
            }
        }

        static void AddProjected(IProjectToSketchTool tool, IEnumerable<ITrimmedCurve> curves, IPlane plane, List<ITrimmedCurve> projected)
        {
            if (curves == null)
            {
                return;
            }
            foreach (ITrimmedCurve curve in curves)
            {
                ITrimmedCurve onPlane = curve != null ? ProjectionHelper.ProjectTrimmedCurve(curve, plane) : null;
                if (onPlane == null)
                {
                    continue;
                }
                if (tool.SkipEdgesThatProjectAsPoints && onPlane.Length < Accuracy.LengthAccuracy)
                {
                    continue;
                }
                projected.Add(onPlane);
            }
        }
    }
}
