using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Finds the problem areas of bodies that the repair tools fix: gaps, missing faces, small faces,
    /// short edges. Searches on the body's shape go through the modeler's finder; each can be
    /// interrupted through its interruptor.
    /// </summary>
    public static class FindFixHelper
    {
        /// <summary>
        /// The chains of open edges of the body that bound a gap, within the angle and distance.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindGaps(INominalBody nomBody, double maxAngle, double maxDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindGaps(nomBody.Form.Body, maxAngle, maxDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        /// <summary>
        /// The chains of open edges of the body that bound a missing face, from the angle and
        /// distance up.
        /// </summary>
        public static IEnumerable<ICollection<INominalEdge>> FindMissingFaces(INominalBody nomBody, double minAngle, double minDistance, FindInterruptor interruptor)
        {
            foreach (ICollection<IEdge> edges in FindHelper.FindMissingFaces(nomBody.Form.Body, minAngle, minDistance, interruptor))
            {
                yield return nomBody.GetNominalEdges(edges);
            }
        }

        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea)
        {
            return FindSmallFaces(nomBody, maxArea, null);
        }

        /// <summary>
        /// The faces of the body whose area is at most the given area.
        /// </summary>
        public static IEnumerable<INominalFace> FindSmallFaces(INominalBody nomBody, double maxArea, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                if (face.Area <= maxArea)
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// The edges of the bodies shorter than the given length, each once.
        /// </summary>
        public static IEnumerable<INominalEdge> FindShortEdges(ICollection<INominalBody> nomBodies, double maxLength)
        {
            foreach (INominalBody nomBody in nomBodies)
            {
                foreach (INominalEdge edge in nomBody.Edges)
                {
                    if (edge.ModelerEdge.Length < maxLength)
                    {
                        yield return edge;
                    }
                }
            }
        }

        /// <summary>
        /// The transform that places the body from its master into the root, through the
        /// instances above it; it is added to the given list. The identity for a body of the root.
        /// </summary>
        public static Matrix GetParentMatrices(INominalBody nomBody, List<Matrix> matrices)
        {
            Matrix transform = Matrix.Identity;
            ITransformOcc occurrence = nomBody as ITransformOcc;
            if (occurrence != null)
            {
                transform = occurrence.TransformFromMaster;
            }
            matrices.Add(transform);
            return transform;
        }

        /// <summary>
        /// True when the body carries one Icepak aspect whose geometry was recognised.
        /// </summary>
        public static bool IsValidIcepakBody(INominalBody nomBody)
        {
            IIcepakBodyAspect aspect;
            return IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out aspect) && IcepakNodeValidation(nomBody, aspect);
        }

        /// <summary>
        /// True when the body's Icepak aspect stands: the body is alive and its geometry was recognised.
        /// </summary>
        public static bool IcepakNodeValidation(INominalBody nomBody, IIcepakBodyAspect aspect)
        {
            return nomBody != null && !nomBody.IsDeleted && aspect != null && !aspect.IsDeleted
                && aspect.GeometryType != IcepakGeometryType.Invalid;
        }

        /// <summary>
        /// True when the part or any component below it holds a valid Icepak body.
        /// </summary>
        public static bool AnyIcepakBodies(IPart part)
        {
            if (part == null)
            {
                return false;
            }
            foreach (INominalBody nomBody in part.WalkAllBodies)
            {
                if (IsValidIcepakBody(nomBody))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when the body's Icepak geometry is one of the faceted CAD kinds (level three), given out.
        /// </summary>
        public static bool IsLevelThreeIcepakGeometry(INominalBody nomBody, out IcepakGeometryType geometryType)
        {
            geometryType = IcepakGeometryType.Invalid;
            IIcepakBodyAspect aspect;
            if (!IcepakBodyHelper.TryGetIcepakBodyAspect(nomBody, out aspect))
            {
                return false;
            }
            geometryType = aspect.GeometryType;
            switch (geometryType)
            {
                case IcepakGeometryType.TetMesh:
                case IcepakGeometryType.TetMeshVeryCoarse:
                case IcepakGeometryType.TetMeshCoarse:
                case IcepakGeometryType.TetMeshFine:
                case IcepakGeometryType.TetMeshVeryFine:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The axis a planar face's normal lies along after the transform: 0 for X, 1 for Y, 2 for Z,
        /// either sense; -1 for a face that is not planar or not aligned within the tolerance.
        /// </summary>
        public static int GetFaceNormalDirection(IFace face, double tolerance, Matrix transform)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return -1;
            }
            Direction normal = transform * FaceGeometry.Normal(face);
            double[] components = { normal.X, normal.Y, normal.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < tolerance)
                {
                    return axis;
                }
            }
            return -1;
        }

        /// <summary>
        /// The signed axis a planar face's normal points along: 1, 2, 3 for +X, +Y, +Z, -1, -2, -3 for
        /// -X, -Y, -Z; 0 for a face that is not planar or not aligned within the tolerance.
        /// </summary>
        public static int GetFaceNormalDirection2(IFace face, double tolerance)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return 0;
            }
            Direction normal = FaceGeometry.Normal(face);
            double[] components = { normal.X, normal.Y, normal.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < tolerance)
                {
                    return components[axis] > 0 ? axis + 1 : -(axis + 1);
                }
            }
            return 0;
        }

        /// <summary>
        /// The axis a straight edge runs along: 0 for X, 1 for Y, 2 for Z; -1 for a curved or
        /// inclined edge.
        /// </summary>
        public static int GetEdgeDirection(IEdge edge)
        {
            ILine line = edge.GetCurve<ILine>();
            if (line == null)
            {
                return -1;
            }
            Direction direction = line.Direction;
            double[] components = { direction.X, direction.Y, direction.Z };
            for (int axis = 0; axis < 3; axis++)
            {
                if (System.Math.Abs(System.Math.Abs(components[axis]) - 1) < Accuracy.LengthAccuracy)
                {
                    return axis;
                }
            }
            return -1;
        }

        /// <summary>
        /// True when the face is planar and every face beside it is planar and perpendicular to it.
        /// </summary>
        public static bool AreNeighbourFacesPerpendicularToFace(IFace face, Matrix transform)
        {
            if (face.GetSurface<IPlane>() == null)
            {
                return false;
            }
            Direction normal = transform * FaceGeometry.Normal(face);
            foreach (IEdge edge in face.Edges)
            {
                foreach (IFace neighbour in edge.Faces)
                {
                    if (neighbour == face)
                    {
                        continue;
                    }
                    if (neighbour.GetSurface<IPlane>() == null || !normal.IsPerpendicularTo(transform * FaceGeometry.Normal(neighbour)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// The cylinder's axis direction, taken as the principal axis (X, Y or Z, with its sense) it
        /// lies along within the angle tolerance.
        /// </summary>
        public static Direction GetTolerancedCylinderDirection(ICylinder cylinder)
        {
            Direction direction = cylinder.Direction;
            foreach (Direction axis in new[] { Direction.DirX, Direction.DirY, Direction.DirZ })
            {
                if (direction.IsParallelTo(axis, Accuracy.TangentToleranceRadians))
                {
                    return Vector.Dot(direction.UnitVector, axis.UnitVector) > 0 ? axis : -axis;
                }
            }
            return direction;
        }

        public static IEnumerable<INominalFace> FindNoDisplayFaces(INominalBody nomBody, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                if (HasNoDisplay(face))
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// The faces that have nothing to display: no area to draw.
        /// </summary>
        public static ICollection<INominalFace> FindNoDisplayFaces(IEnumerable<INominalFace> faces)
        {
            var found = new List<INominalFace>();
            foreach (INominalFace face in faces)
            {
                if (face != null && !face.IsDeleted && HasNoDisplay(face))
                {
                    found.Add(face);
                }
            }
            return found;
        }

        static bool HasNoDisplay(INominalFace face)
        {
            return face.Area <= Accuracy.LengthAccuracySquared;
        }

        public static IEnumerable<INominalFace> FindSliverFacesUsingAcisDetect(INominalBody nomBody, double maxWidth)
        {
            return FindSliverFacesUsingAcisDetect(nomBody, maxWidth, null);
        }

        /// <summary>
        /// The faces of the body narrower than the width: a face's width is taken as its area over
        /// half the length of its boundary.
        /// </summary>
        public static IEnumerable<INominalFace> FindSliverFacesUsingAcisDetect(INominalBody nomBody, double maxWidth, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                double perimeter = 0;
                foreach (IEdge edge in face.ModelerFace.Edges)
                {
                    perimeter += edge.Length;
                }
                if (perimeter > 0 && 2 * face.Area / perimeter < maxWidth)
                {
                    yield return face;
                }
            }
        }

        /// <summary>
        /// The faces and edges of the body whose geometry the modeler finds faulty; empty when none.
        /// </summary>
        public static void FindBadFaces(INominalBody nomBody, out ICollection<INominalFace> problemFaces, out ICollection<INominalEdge> problemEdges, FindInterruptor interruptor)
        {
            problemFaces = new List<INominalFace>();
            problemEdges = new List<INominalEdge>();
            string message;
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    return;
                }
                if (face.ModelerFace.CheckFaults(out message) != 0)
                {
                    problemFaces.Add(face);
                }
            }
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (interruptor != null && interruptor.Check())
                {
                    return;
                }
                if (edge.ModelerEdge.CheckFaults(out message) != 0)
                {
                    problemEdges.Add(edge);
                }
            }
        }

        /// <summary>
        /// The edges whose faces meet nearly tangent: within the angle at the edge's middle, yet
        /// not tangent.
        /// </summary>
        public static IEnumerable<INominalEdge> FindNearTangentFaces(INominalBody nomBody, double maxAngle, FindInterruptor interruptor)
        {
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                IEdge modelerEdge = edge.ModelerEdge;
                if (modelerEdge.Faces.Count == 2 && !modelerEdge.IsSmooth && modelerEdge.IsSmoothAtMidPoint(maxAngle)
                    && !modelerEdge.IsSmoothAtMidPoint(Accuracy.TangentToleranceRadians))
                {
                    yield return edge;
                }
            }
        }

        /// <summary>
        /// A chain of open edges of a body that can be extended up to other faces (or sketch
        /// curves): its edges, whether the surface is kept (extended only, not trimmed), and the
        /// sketch curves each edge is extended up to.
        /// </summary>
        public class SurfaceExtendInfo
        {
            public SurfaceExtendInfo(ICollection<INominalEdge> edges, bool forward, ICollection<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, INominalEdge>> uptoSketchCurves)
            {
                Edges = edges;
                Forward = forward;
                UptoSketchCurves = uptoSketchCurves;
            }

            public ICollection<INominalEdge> Edges { get; private set; }

            public bool Forward { get; private set; }

            public ICollection<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, INominalEdge>> UptoSketchCurves { get; private set; }
        }

        /// <summary>
        /// A sketch curve whose end stops short of another sketch curve within the distance: the
        /// two curves, the end of the first, the change that extends the first up to the second,
        /// and the points on each curve that tell which ends are kept.
        /// </summary>
        public class SketchCurveExtendInfo
        {
            public SketchCurveExtendInfo(OblaLio.Sketch.ISketchCurve sketchCurve1, OblaLio.Sketch.ISketchCurve sketchCurve2, Point3D curvePoint, OblaLio.Sketch.ModifiedCurveTable curveTable, Point3D refPoint1, Point3D refPoint2)
            {
                SketchCurve1 = sketchCurve1;
                SketchCurve2 = sketchCurve2;
                CurvePoint = curvePoint;
                CurveTable = curveTable;
                RefPoint1 = refPoint1;
                RefPoint2 = refPoint2;
            }

            public OblaLio.Sketch.ISketchCurve SketchCurve1 { get; private set; }

            public OblaLio.Sketch.ISketchCurve SketchCurve2 { get; private set; }

            public Point3D CurvePoint { get; private set; }

            public OblaLio.Sketch.ModifiedCurveTable CurveTable { get; private set; }

            public Point3D RefPoint1 { get; private set; }

            public Point3D RefPoint2 { get; private set; }
        }

        /// <summary>
        /// The chains of open (laminar) edges of the bodies that stop short of a face within the
        /// distance: a face of another of the bodies, or with allowSameBody one of the same body
        /// that does not meet the chain. An edge counts when the middle of its curve is apart from
        /// the face by more than the length accuracy and no more than the distance; with
        /// allowPartialIntersection one such edge makes the chain count, else all its edges must.
        /// With allowExtendToCurves, an edge whose middle is as near to a sketch curve (of
        /// uptoCurves, else of the design) counts too and is paired with the curve. The surface is
        /// kept unless allowTrimSurface. Procedural planes are faces like any other here.
        /// </summary>
        public static IEnumerable<SurfaceExtendInfo> FindExtendableSurfaces(IInteractionWindow window, IDesignContext context, ICollection<INominalBody> nomBodies,
            double maxDistance, bool allowTrimSurface, bool allowPartialIntersection, bool allowSameBody, bool allowProceduralPlanes, bool allowExtendToCurves,
            FindInterruptor interruptor, ICollection<OblaLio.Sketch.ISketchCurve> uptoCurves)
        {
            List<INominalBody> bodies = nomBodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            List<OblaLio.Sketch.ISketchCurve> curves = new List<OblaLio.Sketch.ISketchCurve>();
            if (allowExtendToCurves)
            {
                if (uptoCurves != null)
                {
                    curves.AddRange(uptoCurves.Where(c => !c.IsDeleted));
                }
                else if (context != null && context.RootPart != null)
                {
                    foreach (OblaLio.Sketch.ISketchCurveContainer sketch in context.RootPart.GetChildren<OblaLio.Sketch.ISketchCurveContainer>())
                    {
                        curves.AddRange(sketch.GetChildren<OblaLio.Sketch.ISketchCurve>().Where(c => !c.IsDeleted));
                    }
                }
            }

            foreach (INominalBody body in bodies)
            {
                INominalBody master = Occurrence.GetMaster(body);
                var byModelerEdge = new Dictionary<IEdge, INominalEdge>();
                foreach (INominalEdge edge in body.Edges)
                {
                    IEdge modelerEdge = Occurrence.GetMaster(edge).ModelerEdge;
                    if (modelerEdge.Type == EdgeType.Laminar && !byModelerEdge.ContainsKey(modelerEdge))
                    {
                        byModelerEdge.Add(modelerEdge, edge);
                    }
                }
                if (byModelerEdge.Count == 0)
                {
                    continue;
                }

                foreach (IList<IEdge> chain in master.Form.Body.GetLaminarEdgeChains())
                {
                    if (interruptor != null && interruptor.Check())
                    {
                        yield break;
                    }
                    List<INominalEdge> edges = chain.Where(e => byModelerEdge.ContainsKey(e)).Select(e => byModelerEdge[e]).ToList();
                    if (edges.Count == 0)
                    {
                        continue;
                    }
                    var chainFaces = new HashSet<INominalFace>(edges.SelectMany(e => e.Faces));
                    var upto = new List<OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, INominalEdge>>();
                    int reaching = 0;
                    foreach (INominalEdge edge in edges)
                    {
                        ITrimmedCurve curve;
                        if (!edge.TryGetTrimmedCurve(out curve) || curve == null)
                        {
                            continue;
                        }
                        Point3D mid = curve.MidPoint;
                        bool reaches = false;
                        foreach (INominalBody target in bodies)
                        {
                            if (target == body && !allowSameBody)
                            {
                                continue;
                            }
                            foreach (INominalFace face in target.Faces)
                            {
                                if (chainFaces.Contains(face) || face.Edges.Any(e => edges.Contains(e)))
                                {
                                    continue;
                                }
                                double distance = (face.ProjectPoint(mid) - mid).Magnitude;
                                if (distance > Accuracy.LengthAccuracy && distance <= maxDistance)
                                {
                                    reaches = true;
                                    break;
                                }
                            }
                            if (reaches)
                            {
                                break;
                            }
                        }
                        foreach (OblaLio.Sketch.ISketchCurve sketchCurve in curves)
                        {
                            double distance = (sketchCurve.ProjectPoint(mid) - mid).Magnitude;
                            if (distance > Accuracy.LengthAccuracy && distance <= maxDistance)
                            {
                                upto.Add(new OblaLio.Collections.Pair<OblaLio.Sketch.ISketchCurve, INominalEdge>(sketchCurve, edge));
                                reaches = true;
                                break;
                            }
                        }
                        if (reaches)
                        {
                            reaching++;
                        }
                    }
                    if (reaching > 0 && (allowPartialIntersection || reaching == edges.Count))
                    {
                        yield return new SurfaceExtendInfo(edges, !allowTrimSurface, upto);
                    }
                }
            }
        }

        /// <summary>
        /// The sketch curves whose end stops short of another of the curves within the distance
        /// (apart by more than the length accuracy), each with the change that extends it up to
        /// the other (<see cref="OblaLio.Sketch.SketchHelper.TrimCorner"/>, the other curve left as it is).
        /// </summary>
        public static IEnumerable<SketchCurveExtendInfo> FindExtendableSketchCurves(IInteractionWindow window, ICollection<OblaLio.Sketch.ISketchCurve> sketchCurves, double maxDistance,
            FindInterruptor interruptor)
        {
            List<OblaLio.Sketch.ISketchCurve> curves = sketchCurves.Where(c => c != null && !c.IsDeleted && c.TrimmedCurve != null).Distinct().ToList();
            foreach (OblaLio.Sketch.ISketchCurve curve1 in curves)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                ITrimmedCurve trimmed1 = curve1.TrimmedCurve;
                foreach (Point3D end in new[] { trimmed1.StartPoint, trimmed1.EndPoint })
                {
                    if (curves.Any(c => c != curve1 && (c.TrimmedCurve.StartPoint.IsInVicinity(end, Accuracy.LengthAccuracy) || c.TrimmedCurve.EndPoint.IsInVicinity(end, Accuracy.LengthAccuracy))))
                    {
                        continue;
                    }
                    foreach (OblaLio.Sketch.ISketchCurve curve2 in curves)
                    {
                        if (curve2 == curve1 || curve2.Parent != curve1.Parent)
                        {
                            continue;
                        }
                        Point3D onSecond = curve2.ProjectPoint(end);
                        double distance = (onSecond - end).Magnitude;
                        if (distance <= Accuracy.LengthAccuracy || distance > maxDistance)
                        {
                            continue;
                        }
                        Point3D refPoint1 = trimmed1.MidPoint;
                        var table = new OblaLio.Sketch.ModifiedCurveTable();
                        if (OblaLio.Sketch.SketchHelper.TrimCorner(curve1, curve2, refPoint1, onSecond, true, table))
                        {
                            table.RemoveKey(curve2);
                            yield return new SketchCurveExtendInfo(curve1, curve2, end, table, refPoint1, onSecond);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The open edges of each body that lie within the distance of faces of another of the
        /// bodies, to weld onto them: one pair of the edges and the faces for each two bodies,
        /// an edge counting when the middle of its curve projects onto a face within the
        /// distance.
        /// </summary>
        public static IEnumerable<KeyValuePair<ICollection<INominalEdge>, ICollection<INominalFace>>> FindWeldEdgesAndFaces(IInteractionWindow window,
            IDesignContext context, ICollection<INominalBody> nomBodies, double maxDistance, FindInterruptor interruptor)
        {
            List<INominalBody> bodies = nomBodies.Where(b => b != null && !b.IsDeleted).Distinct().ToList();
            var boxes = bodies.ToDictionary(b => b, b => b.GetBoundingBox(Matrix.Identity));
            foreach (INominalBody source in bodies)
            {
                List<KeyValuePair<INominalEdge, Point3D>> openEdges = new List<KeyValuePair<INominalEdge, Point3D>>();
                foreach (INominalEdge edge in source.Edges)
                {
                    ITrimmedCurve curve;
                    if (edge.Faces.Count == 1 && edge.TryGetTrimmedCurve(out curve) && curve != null)
                    {
                        openEdges.Add(new KeyValuePair<INominalEdge, Point3D>(edge, curve.MidPoint));
                    }
                }
                if (openEdges.Count == 0)
                {
                    continue;
                }
                foreach (INominalBody target in bodies)
                {
                    if (interruptor != null && interruptor.Check())
                    {
                        yield break;
                    }
                    if (target == source || ShareTopologyHelper.BoxDoesnotOverlap(boxes[source], boxes[target], maxDistance))
                    {
                        continue;
                    }
                    var edges = new List<INominalEdge>();
                    var faces = new List<INominalFace>();
                    foreach (KeyValuePair<INominalEdge, Point3D> openEdge in openEdges)
                    {
                        foreach (INominalFace face in target.Faces)
                        {
                            if ((face.ProjectPoint(openEdge.Value) - openEdge.Value).Magnitude <= maxDistance)
                            {
                                if (!edges.Contains(openEdge.Key))
                                {
                                    edges.Add(openEdge.Key);
                                }
                                if (!faces.Contains(face))
                                {
                                    faces.Add(face);
                                }
                            }
                        }
                    }
                    if (edges.Count > 0)
                    {
                        yield return new KeyValuePair<ICollection<INominalEdge>, ICollection<INominalFace>>(edges, faces);
                    }
                }
            }
        }

        /// <summary>
        /// The sliver appendages of the body: faces no larger than the given area that carry on
        /// from a neighbour across a soft (tangent) edge, each with the first such edge.
        /// </summary>
        public static IEnumerable<System.Tuple<INominalFace, INominalEdge>> FindSliverAppendage(INominalBody nomBody, double maxArea, FindInterruptor interruptor)
        {
            var softEdges = new HashSet<INominalEdge>(FindTangentFaces(nomBody));
            foreach (INominalFace face in FindSmallFaces(nomBody, maxArea, interruptor))
            {
                INominalEdge softEdge = face.Edges.FirstOrDefault(e => softEdges.Contains(e));
                if (softEdge != null)
                {
                    yield return System.Tuple.Create(face, softEdge);
                }
            }
        }

        /// <summary>
        /// The edges whose faces meet tangent.
        /// </summary>
        public static IEnumerable<INominalEdge> FindTangentFaces(INominalBody nomBody)
        {
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (edge.ModelerEdge.IsSmooth)
                {
                    yield return edge;
                }
            }
        }

        /// <summary>
        /// The edges that can be made exact: tolerant edges (coarser than the modeler's length
        /// accuracy) and edges whose faces meet within the angle of tangent without being tangent.
        /// </summary>
        public static IEnumerable<INominalEdge> FindImprovableEdges(INominalBody nomBody, double angle, FindInterruptor interruptor)
        {
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                IEdge modelerEdge = edge.ModelerEdge;
                bool tolerant = modelerEdge.HasPrecision && modelerEdge.Precision > Accuracy.LengthAccuracy;
                bool nearTangent = modelerEdge.Faces.Count == 2 && !modelerEdge.IsSmooth && modelerEdge.IsSmoothAtMidPoint(angle);
                if (tolerant || nearTangent)
                {
                    yield return edge;
                }
            }
        }

        /// <summary>
        /// The tolerant vertices of the body (coarser than the modeler's length accuracy), each
        /// once, as the end point of one of its edges that stands at the vertex.
        /// </summary>
        public static IEnumerable<IEdgePoint> FindTolerantVertices(INominalBody nomBody, FindInterruptor interruptor)
        {
            var found = new HashSet<IVertex>();
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                IEdge modelerEdge = edge.ModelerEdge;
                foreach (IVertex vertex in new[] { modelerEdge.Start, modelerEdge.End })
                {
                    if (vertex == null || !vertex.HasPrecision || vertex.Precision <= Accuracy.LengthAccuracy || !found.Add(vertex))
                    {
                        continue;
                    }
                    IEdgePoint point = ((IDesignEdge)edge).GetEndPoints().OrderBy(p => (p.Point - vertex.Position).Magnitude).FirstOrDefault();
                    if (point != null)
                    {
                        yield return point;
                    }
                }
            }
        }

        /// <summary>
        /// The sharp edges a blip is put on: the inside (concave) corners, and the outside ones too
        /// when asked.
        /// </summary>
        public static IEnumerable<INominalEdge> FindEdgesForBlipTool(INominalBody nomBody, bool includeExternalCorners, FindInterruptor interruptor)
        {
            foreach (INominalEdge edge in nomBody.Edges)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                IEdge modelerEdge = edge.ModelerEdge;
                if (modelerEdge.Faces.Count != 2 || modelerEdge.IsSmooth)
                {
                    continue;
                }
                if (modelerEdge.IsConcave || includeExternalCorners)
                {
                    yield return edge;
                }
            }
        }

        /// <summary>
        /// The groups of faces that lie on top of each other within the gap: faces whose boxes meet
        /// within the gap, of about the same area, and whose middles each lie within the gap of the
        /// other's surface. Each group holds at least two faces.
        /// </summary>
        public static IList<IList<INominalFace>> FindDuplicateFaces(IInteractionWindow window, IEnumerable<INominalBody> nomBodies, double maxGap, FindInterruptor interruptor)
        {
            var faces = new List<INominalFace>();
            foreach (INominalBody nomBody in nomBodies)
            {
                foreach (INominalFace face in nomBody.Faces)
                {
                    if (!face.IsDeleted)
                    {
                        faces.Add(face);
                    }
                }
            }
            var boxes = new Box[faces.Count];
            for (int i = 0; i < faces.Count; i++)
            {
                boxes[i] = faces[i].GetBoundingBox(Matrix.Identity);
            }
            var groupOf = new Dictionary<INominalFace, List<INominalFace>>();
            var groups = new List<IList<INominalFace>>();
            for (int i = 0; i < faces.Count; i++)
            {
                if (interruptor != null && interruptor.Check())
                {
                    break;
                }
                for (int j = i + 1; j < faces.Count; j++)
                {
                    if (ShareTopologyHelper.BoxDoesnotOverlap(boxes[i], boxes[j], maxGap) || !AreDuplicates(faces[i], faces[j], maxGap))
                    {
                        continue;
                    }
                    List<INominalFace> groupI, groupJ;
                    groupOf.TryGetValue(faces[i], out groupI);
                    groupOf.TryGetValue(faces[j], out groupJ);
                    if (groupI == null && groupJ == null)
                    {
                        var group = new List<INominalFace> { faces[i], faces[j] };
                        groups.Add(group);
                        groupOf[faces[i]] = group;
                        groupOf[faces[j]] = group;
                    }
                    else if (groupI == null)
                    {
                        groupJ.Add(faces[i]);
                        groupOf[faces[i]] = groupJ;
                    }
                    else if (groupJ == null)
                    {
                        groupI.Add(faces[j]);
                        groupOf[faces[j]] = groupI;
                    }
                    else if (groupI != groupJ)
                    {
                        foreach (INominalFace face in groupJ)
                        {
                            groupI.Add(face);
                            groupOf[face] = groupI;
                        }
                        groups.Remove(groupJ);
                    }
                }
            }
            return groups;
        }

        static bool AreDuplicates(INominalFace first, INominalFace second, double maxGap)
        {
            double larger = System.Math.Max(first.Area, second.Area);
            if (larger <= 0 || System.Math.Abs(first.Area - second.Area) > larger * 0.01 + maxGap * maxGap)
            {
                return false;
            }
            return MiddleLiesOn(first, second, maxGap) && MiddleLiesOn(second, first, maxGap);
        }

        static bool MiddleLiesOn(INominalFace face, INominalFace other, double maxGap)
        {
            Point3D middle = TransformOcc.GetTransformFromMaster(face) * FaceGeometry.MidPoint(face.ModelerFace);
            Point3D onOtherMaster = TransformOcc.GetTransformFromMaster(other).Inverse * middle;
            ISurfaceEvaluation evaluation = other.ModelerFace.ProjectPointToSurface(onOtherMaster);
            return evaluation != null && (evaluation.Point - onOtherMaster).Magnitude <= maxGap;
        }

        /// <summary>
        /// A face that can be rebuilt on fewer control points: the grid of NumU by NumV points on it.
        /// </summary>
        public class FaceReduceInfo
        {
            public FaceReduceInfo(INominalFace face, Point3D[] controlPoints, int numU, int numV)
            {
                Face = face;
                ControlPoints = controlPoints;
                NumU = numU;
                NumV = numV;
            }

            public INominalFace Face { get; private set; }

            public Point3D[] ControlPoints { get; private set; }

            public int NumU { get; private set; }

            public int NumV { get; private set; }
        }

        /// <summary>
        /// The spline faces with more knots in U or V than allowed, or with knots closer together
        /// than the knot distance (on the face's parameters): each with a grid of at most the allowed
        /// number of points in each direction that it can be rebuilt on.
        /// </summary>
        public static IEnumerable<FaceReduceInfo> FindFacesToReduce(INominalBody nomBody, double maxKnotDistance, int maxKnots, FindInterruptor interruptor)
        {
            foreach (INominalFace face in nomBody.Faces)
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                IFace modelerFace = face.ModelerFace;
                if (!modelerFace.IsNurbs)
                {
                    continue;
                }
                IList<double> uKnots, vKnots;
                modelerFace.GetUVKnots(out uKnots, out vKnots);
                int numU = CountDistinctKnots(uKnots, maxKnotDistance);
                int numV = CountDistinctKnots(vKnots, maxKnotDistance);
                if (numU == uKnots.Count && numV == vKnots.Count && numU <= maxKnots && numV <= maxKnots)
                {
                    continue;
                }
                numU = System.Math.Max(2, System.Math.Min(numU, maxKnots));
                numV = System.Math.Max(2, System.Math.Min(numV, maxKnots));
                var controlPoints = new Point3D[numU * numV];
                for (int i = 0; i < numU; i++)
                {
                    for (int j = 0; j < numV; j++)
                    {
                        controlPoints[i * numV + j] = modelerFace.EvalProportion((double)i / (numU - 1), (double)j / (numV - 1)).Point;
                    }
                }
                yield return new FaceReduceInfo(face, controlPoints, numU, numV);
            }
        }

        static int CountDistinctKnots(IList<double> knots, double minDistance)
        {
            if (knots == null || knots.Count == 0)
            {
                return 0;
            }
            int count = 1;
            double last = knots[0];
            for (int i = 1; i < knots.Count; i++)
            {
                if (knots[i] - last > minDistance)
                {
                    count++;
                    last = knots[i];
                }
            }
            return count;
        }

        /// <summary>
        /// The faces of the body that lie on top of another face of it; null when there are none.
        /// The faces checked and the pairs compared are counted out (the caller steps the progress).
        /// </summary>
        public static void FindOverlapFaces(INominalBody nomBody, FindInterruptor interruptor, ProgressTrackerTask progressTask, int weightPerFace,
            out int numProcessed, out int numIterations, out ICollection<INominalFace> nomFaces)
        {
            numProcessed = 0;
            numIterations = 0;
            var found = new List<INominalFace>();
            var faces = new List<INominalFace>(nomBody.Faces);
            var boxes = new Box[faces.Count];
            for (int i = 0; i < faces.Count; i++)
            {
                boxes[i] = faces[i].GetBoundingBox(Matrix.Identity);
            }
            for (int i = 0; i < faces.Count; i++)
            {
                if (interruptor != null && interruptor.Check())
                {
                    break;
                }
                for (int j = i + 1; j < faces.Count; j++)
                {
                    numIterations++;
                    if (ShareTopologyHelper.BoxDoesnotOverlap(boxes[i], boxes[j], Accuracy.FitTolerance)
                        || !MiddleLiesOn(faces[i], faces[j], Accuracy.FitTolerance))
                    {
                        continue;
                    }
                    if (!found.Contains(faces[i]))
                    {
                        found.Add(faces[i]);
                    }
                    if (!found.Contains(faces[j]))
                    {
                        found.Add(faces[j]);
                    }
                }
                numProcessed++;
            }
            nomFaces = found.Count > 0 ? found : null;
        }

        /// <summary>
        /// Where the bodies' volumes overlap: each overlap with the bodies that make it.
        /// </summary>
        public static IEnumerable<IntersectHelper.VolumeIntersectionResult> FindInterferenceBodies(IEnumerable<INominalBody> nomBodies, FindInterruptor interruptor)
        {
            foreach (IntersectHelper.VolumeIntersectionResult result in IntersectHelper.ComputeVolumeIntersection(nomBodies, false))
            {
                if (interruptor != null && interruptor.Check())
                {
                    yield break;
                }
                yield return result;
            }
        }

        /// <summary>
        /// The pairs of edges the bodies could be stitched along, each with the gap between its
        /// edges: the modeler's sew preview (no sewing done) of each group of bodies - all bodies
        /// in one group, or, within components, the bodies of each part - with a gap up to
        /// maxGap; coincident surfaces are searched for as the sew's non-manifold option. The sew
        /// handle is that of the preview when there is one group, to be applied by the stitch
        /// command; otherwise null. bodySets are the sets of bodies joined by the pairs.
        /// </summary>
        public static System.Tuple<ICollection<OblaLio.Collections.Pair<OblaLio.Collections.Pair<INominalEdge, INominalEdge>, double>>, ISewHandle> FindStitchableEdges(IInteractionWindow window,
            IEnumerable<INominalBody> nomBodies, double maxGap, bool findCoincidentSurfaces, bool stitchWithinComponents, out OblaLio.Collections.Set<OblaLio.Collections.Set<INominalBody>> bodySets)
        {
            var pairs = new List<OblaLio.Collections.Pair<OblaLio.Collections.Pair<INominalEdge, INominalEdge>, double>>();
            bodySets = new OblaLio.Collections.Set<OblaLio.Collections.Set<INominalBody>>();
            var bodies = new List<INominalBody>();
            foreach (INominalBody nomBody in nomBodies ?? new List<INominalBody>())
            {
                if (nomBody != null && !nomBody.IsDeleted && !bodies.Contains(nomBody))
                {
                    bodies.Add(nomBody);
                }
            }
            var groups = new List<List<INominalBody>>();
            if (stitchWithinComponents)
            {
                var byPart = new Dictionary<IPart, List<INominalBody>>();
                foreach (INominalBody nomBody in bodies)
                {
                    List<INominalBody> group;
                    if (!byPart.TryGetValue(nomBody.Parent, out group))
                    {
                        group = new List<INominalBody>();
                        byPart.Add(nomBody.Parent, group);
                        groups.Add(group);
                    }
                    group.Add(nomBody);
                }
            }
            else if (bodies.Count > 0)
            {
                groups.Add(bodies);
            }

            ISewHandle sewHandle = null;
            var setOf = new Dictionary<INominalBody, OblaLio.Collections.Set<INominalBody>>();
            foreach (List<INominalBody> group in groups)
            {
                var tools = new List<ISolidBody>();
                for (int i = 1; i < group.Count; i++)
                {
                    tools.Add(group[i].Form.Body);
                }
                ISewHandle handle = group[0].Form.Body.SewInit(tools, maxGap, findCoincidentSurfaces, true, null, null);
                if (handle == null)
                {
                    continue;
                }
                if (groups.Count == 1)
                {
                    sewHandle = handle;
                }
                foreach (ISewHandleEdgePair edgePair in handle.FindEdgePairs(maxGap))
                {
                    IEdgePair edges = edgePair.GetEdgePair();
                    INominalBody targetBody;
                    INominalBody toolBody;
                    INominalEdge target = FindNominalEdge(group, edges.TargetEdge, out targetBody);
                    INominalEdge tool = FindNominalEdge(group, edges.ToolEdge, out toolBody);
                    if (target == null || tool == null)
                    {
                        continue;
                    }
                    pairs.Add(new OblaLio.Collections.Pair<OblaLio.Collections.Pair<INominalEdge, INominalEdge>, double>(new OblaLio.Collections.Pair<INominalEdge, INominalEdge>(target, tool), edgePair.GetTolerance()));

                    OblaLio.Collections.Set<INominalBody> targetSet;
                    OblaLio.Collections.Set<INominalBody> toolSet;
                    setOf.TryGetValue(targetBody, out targetSet);
                    setOf.TryGetValue(toolBody, out toolSet);
                    OblaLio.Collections.Set<INominalBody> joined = targetSet ?? toolSet ?? new OblaLio.Collections.Set<INominalBody>();
                    joined.Add(targetBody);
                    joined.Add(toolBody);
                    if (toolSet != null && toolSet != joined)
                    {
                        foreach (INominalBody member in toolSet)
                        {
                            joined.Add(member);
                        }
                    }
                    foreach (INominalBody member in joined)
                    {
                        setOf[member] = joined;
                    }
                }
            }
            foreach (OblaLio.Collections.Set<INominalBody> set in setOf.Values)
            {
                if (!bodySets.Contains(set))
                {
                    bodySets.Add(set);
                }
            }
            return System.Tuple.Create<ICollection<OblaLio.Collections.Pair<OblaLio.Collections.Pair<INominalEdge, INominalEdge>, double>>, ISewHandle>(pairs, sewHandle);
        }

        /// <summary>The edge of one of the bodies that the modeler edge is, and its body; null when none.</summary>
        private static INominalEdge FindNominalEdge(IEnumerable<INominalBody> nomBodies, IEdge edge, out INominalBody owner)
        {
            owner = null;
            if (edge == null)
            {
                return null;
            }
            foreach (INominalBody nomBody in nomBodies)
            {
                INominalEdge nomEdge = nomBody.GetNominalEdge(edge);
                if (nomEdge != null)
                {
                    owner = nomBody;
                    return nomEdge;
                }
            }
            return null;
        }

        /// <summary>
        /// The split points of the body: each vertex where exactly two edges of the body meet, found
        /// with those two edges. With maxLength only edges no longer than it are taken; with
        /// minAngle the edges must turn by less than it at the vertex (the angle between one edge
        /// going in and the other going out).
        /// </summary>
        public static IEnumerable<SplitEdgeResult> FindSplitEdges(INominalBody nomBody, FindInterruptor interruptor, double? maxLength, double? minAngle)
        {
            var edgesAtVertex = new Dictionary<IVertex, List<INominalEdge>>();
            var vertices = new List<IVertex>();
            foreach (INominalEdge nomEdge in nomBody.Edges)
            {
                IEdge edge = nomEdge.ModelerEdge;
                foreach (IVertex vertex in new[] { edge.Start, edge.End })
                {
                    if (vertex == null)
                        continue;
                    List<INominalEdge> edges;
                    if (!edgesAtVertex.TryGetValue(vertex, out edges))
                    {
                        edgesAtVertex[vertex] = edges = new List<INominalEdge>();
                        vertices.Add(vertex);
                    }
                    edges.Add(nomEdge);
                }
            }

            foreach (IVertex vertex in vertices)
            {
                if (interruptor != null && interruptor.Check())
                    yield break;

                List<INominalEdge> edges = edgesAtVertex[vertex];
                // A closed edge meets itself at its vertex; that is no split.
                if (edges.Count != 2 || edges[0] == edges[1])
                    continue;
                IEdge first = edges[0].ModelerEdge;
                IEdge second = edges[1].ModelerEdge;
                if (maxLength.HasValue && (first.Length > maxLength.Value || second.Length > maxLength.Value))
                    continue;
                if (minAngle.HasValue)
                {
                    Direction incoming = -first.TangentOut(vertex);
                    Direction outgoing = second.TangentOut(vertex);
                    double cosine = System.Math.Max(-1.0, System.Math.Min(1.0, Vector.Dot(incoming, outgoing)));
                    if (System.Math.Acos(cosine) >= minAngle.Value)
                        continue;
                }
                yield return new SplitEdgeResult(edges[0].GetCurvePoint(vertex), edges);
            }
        }

        /// <summary>
        /// The sketch curves no longer than the maximum length, one a result, each with the gap its
        /// removal leaves between the ends of the curves that met it (null when fewer than two ends
        /// met it). Point curves have no length to fix. Only the sketches being edited at the level
        /// of the context (the window's active context when none is given) are searched, so a fix
        /// never reaches geometry outside it.
        /// </summary>
        public static IEnumerable<System.Tuple<ICollection<OblaLio.Sketch.ISketchCurve>, FixCurveGapsHelper.Gap>> FindSmallCurves(IEnumerable<OblaLio.Sketch.ISketchCurveContainer> containers,
            IInteractionWindow window, IInteractionContext context, double maxCurveLength, FindInterruptor interruptor)
        {
            if (context == null && window != null)
                context = window.GetActiveContext<IInteractionContext>();

            foreach (OblaLio.Sketch.ISketchCurveContainer container in containers)
            {
                if (interruptor != null && interruptor.Check())
                    yield break;
                if (container == null || container.IsDeleted)
                    continue;
                if (context != null && !ReferenceEquals(context.GetNativeEval(container), container))
                    continue;

                var trimmedToSketch = new Dictionary<ITrimmedCurve, OblaLio.Sketch.ISketchCurve>();
                var small = new List<ITrimmedCurve>();
                foreach (OblaLio.Sketch.ISketchCurve sketchCurve in container.SketchCurves)
                {
                    ITrimmedCurve trimmed = sketchCurve.TrimmedCurve;
                    if (trimmed == null || trimmedToSketch.ContainsKey(trimmed))
                        continue;
                    trimmedToSketch.Add(trimmed, sketchCurve);
                    if (!trimmed.IsGeometry<IPointCurve>() && trimmed.Length <= maxCurveLength)
                        small.Add(trimmed);
                }
                if (small.Count == 0)
                    continue;

                foreach (System.Tuple<ICollection<ITrimmedCurve>, FixCurveGapsHelper.Gap> removal in FixCurveGapsHelper.FixGapsAroundCurves(trimmedToSketch.Keys, small))
                {
                    ICollection<OblaLio.Sketch.ISketchCurve> curves = new List<OblaLio.Sketch.ISketchCurve>();
                    foreach (ITrimmedCurve trimmed in removal.Item1)
                        curves.Add(trimmedToSketch[trimmed]);
                    yield return System.Tuple.Create(curves, removal.Item2);
                }
            }
        }
    }
}
