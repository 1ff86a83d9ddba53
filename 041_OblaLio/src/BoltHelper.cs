namespace OblaLio
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Linq;

    using OblaLio.Collections;
    using OblaLio.Geometry;
    using OblaLio.Serialization;

    using Point = OblaLio.Geometry.Point3D;

    /// <summary>
    /// A collection of utility functions related to CAE fastners
    /// </summary>
    public static class BoltHelper
    {
        /// <summary>
        /// The default <see cref="AngleTolerance"/>.
        /// </summary>
        public const double DefaultAngleTolerance = 0.02;

        /// <summary>
        /// Gets or sets the angle tolerance, used to determine whether the direction of a face is parallel
        /// to the hole axes. The default value is <see cref="DefaultAngleTolerance"/>.
        /// </summary>
        /// <remarks>
        /// Be wary of making this too small or too large; trimmed surfaces will rarely have exactly 0 or 90
        /// degrees of angle on straight edges that are supposed to be on the Z or X axis.
        /// </remarks>
        public static double? AngleTolerance { get; set; }

        /// <summary>
        /// Gets the bolt hole info, determining whether the source faces are valid holes for a bolt.
        /// </summary>
        /// <param name="faces">The faces.</param>
        /// <returns>Info about the built bolt hole.</returns>
        public static BoltHoleInfo GetHoleInfo(ICollection<INominalFace> faces)
        {
            // Faces without axis geometry yield null here, so this only rejects an empty
            // collection; a non-empty set passes even if it contains no cylinder.
            if (!faces.Select(f => f.GetGeometry<IHasAxisGeometry>()).Any())
            {
                return null;
            }

            // Seeded with the opposite extremes so the first face's centre param replaces both;
            // with a single face, max and min end up equal.
            double faceMaxParam = double.MinValue;
            double faceMinParam = double.MaxValue;
            // The first face's axis is the reference; a face without axis geometry throws here or
            // in the check below rather than being skipped.
            ILine mainAxis = faces.Select(f => f.GetGeometry<IHasAxisGeometry>()).First().Axis;

            // Every face must share the reference axis within Bolt.CoaxialTolerance, otherwise the
            // selection is not treated as one hole.
            if (!faces.Select(f => f.GetGeometry<IHasAxisGeometry>()).All(a => Line.Coincident(mainAxis, a.Axis, Bolt.CoaxialTolerance)))
            {
                return null;
            }

            var faceList = new List<(INominalFace Face, double Param)>();
            foreach (INominalFace face in faces)
            {
                var faceBounds = face.GetBoundingBox(Matrix.Identity);
                // Each face is placed along the axis by its bounding-box centre, so the two ends
                // are the faces whose centres project furthest in each direction.
                double centerParam = mainAxis.ProjectPoint(faceBounds.Center).Param;

                if (centerParam > faceMaxParam)
                {
                    faceMaxParam = centerParam;
                }

                if (centerParam < faceMinParam)
                {
                    faceMinParam = centerParam;
                }

                faceList.Add((face, centerParam));
            }

            // first get all edges perpendicular to the main axis which lay on a plane with the max param (or min)
            var maxFaces = faceList.ToArray().Where(f => f.Param == faceMaxParam).ToArray().Select(f => f.Face).ToArray();
            // Only the max end is used here; the end's edge ring is the group whose projected
            // param equals the overall maximum.
            var maxHoleEdgeInfo = GetAllHoleEdgeLocationInfo(maxFaces, mainAxis, out double maxParam, out _);
            if (!maxHoleEdgeInfo.Any())
            {
                return null;
            }

            // Exact equality with maxParam is intended, since both values come from the same
            // stored param.
            var maxParamInfo = maxHoleEdgeInfo.FirstOrDefault(t => t.MaxParam == maxParam);
            // A default tuple has null Edges, meaning no group matched, so the hole cannot be
            // built.
            if (maxParamInfo.Edges == null)
            {
                return null;
            }

            var minFaces = faceList.ToArray().Where(f => f.Param == faceMinParam).ToArray().Select(f => f.Face).ToArray();
            // Mirrors the max end, using the min-param group of the lowest faces as the other end.
            var minHoleEdgeInfo = GetAllHoleEdgeLocationInfo(minFaces, mainAxis, out _, out double minParam);
            if (!minHoleEdgeInfo.Any())
            {
                return null;
            }

            var minParamInfo = minHoleEdgeInfo.FirstOrDefault(t => t.MaxParam == minParam);
            if (minParamInfo.Edges == null)
            {
                return null;
            }

            // determine if this is a "blind hole", and sort the faces based on which is the 'head/main'.
            bool isMaxConcave = maxParamInfo.Edges.All(e => e.ModelerEdge.IsConcave);
            // If the max end is concave the whole hole is treated as blind and the max end becomes
            // the tail, whatever the min end looks like.
            bool isMinConcave = isMaxConcave || minParamInfo.Edges.All(e => e.ModelerEdge.IsConcave);
            // For a through hole, the end with the longer edge ring is taken as the head, e.g.
            // ring lengths 10 at max and 12 at min put the head at min.
            bool isMinBigger = !isMinConcave && maxParamInfo.Edges.Sum(e => e.TrimmedCurve.Length) < minParamInfo.Edges.Sum(e => e.TrimmedCurve.Length);
            return (isMaxConcave || isMinBigger) ?
                GetBoltInfo(mainAxis, minFaces, maxFaces, minParamInfo, maxParamInfo, isMinConcave) :
                GetBoltInfo(mainAxis, maxFaces, minFaces, maxParamInfo, minParamInfo, isMinConcave);
        }

        /// <summary>
        /// Builds the bolt hole info.
        /// </summary>
        /// <param name="mainAxis">The main axis.</param>
        /// <param name="headHoleFaces">The head hole faces.</param>
        /// <param name="tailHoleFaces">The tail hole faces.</param>
        /// <param name="headInfo">The head information.</param>
        /// <param name="tailInfo">The tail information.</param>
        /// <param name="isBlindHole">If the hole is a blind hole.</param>
        /// <returns>Bolt hole information.</returns>
        private static BoltHoleInfo GetBoltInfo(
            ILine mainAxis,
            ICollection<INominalFace> headHoleFaces,
            ICollection<INominalFace> tailHoleFaces,
            (ICollection<INominalEdge> Edges, Point3D Location, double Param) headInfo,
            (ICollection<INominalEdge> Edges, Point3D Location, double Param) tailInfo,
            bool isBlindHole)
        {
            // figure out a blind tail "empty" center
            Point3D? blindTailInfo = null;
            // Only blind holes need a tail point apart from the tail edge ring.
            if (isBlindHole)
            {
                blindTailInfo = GetBlindTailInfo(tailHoleFaces, mainAxis);
            }

            // The outer faces are the faces on the other side of each end edge, away from the
            // hole.
            INominalFace[] headOutterFaces = GetOutterFaces(headInfo.Edges, headHoleFaces).ToArray();
            INominalFace[] tailOutterFaces = GetOutterFaces(tailInfo.Edges, tailHoleFaces).ToArray();

            // A blind hole reports its own tail faces as the tail targets, because no outer face
            // exists past the closed end.
            return new BoltHoleInfo(
                isBlindHole,
                headInfo.Location,
                tailInfo.Location,
                blindTailInfo ?? tailInfo.Location,
                headInfo.Edges,
                tailInfo.Edges,
                headOutterFaces,
                tailOutterFaces,
                isBlindHole ? tailHoleFaces : tailOutterFaces);
        }

        /// <summary>
        /// Gets the circle of a blind hole centered on its back face.
        /// </summary>
        /// <param name="tailHoleFaces">The tail hole faces.</param>
        /// <param name="mainAxis">the main axis.</param>
        /// <returns>The tail hole's center information.</returns>
        private static Point3D GetBlindTailInfo(ICollection<INominalFace> tailHoleFaces, ILine mainAxis)
        {
            var infos = new List<(ICollection<INominalEdge> Edges, Point3D Location, double Param)>();
            // Group every edge of the tail faces by its projected point on the axis.
            foreach (var i in GetAllHoleEdgeLocationInfo(tailHoleFaces.ToArray(), mainAxis, out _, out _))
            {
                infos.Add(i);
            }

            // Sentinel params ensure any real group replaces them; with no groups, maxBack.Edges
            // stays null and the call below throws.
            var maxBack = (Edges: (ICollection<INominalEdge>)null, Location: Point3D.UnDefined, Param: double.MinValue);
            var minBack = (Edges: (ICollection<INominalEdge>)null, Location: Point3D.UnDefined, Param: double.MaxValue);
            foreach (var info in infos)
            {
                if (info.Param > maxBack.Param)
                {
                    maxBack = info;
                }

                if (info.Param < minBack.Param)
                {
                    minBack = info;
                }
            }

            var tailInfo = maxBack.Location;
            // An all-concave group at the max end is treated as the hole's opening, so the
            // opposite end is used as the back face.
            if (maxBack.Edges.All(e => e.ModelerEdge.IsConcave))
            {
                // kinda a hack to account for the bolt faces being reversed in some cases...
                tailInfo = minBack.Location;
            }

            return tailInfo;
        }

        /// <summary>
        /// Gets the location info of provided faces, sorted by max and min on an axis.
        /// </summary>
        /// <param name="face">The face to get info for.</param>
        /// <param name="mainAxis">The axis to sort faces along.</param>
        /// <param name="maxParam">Output max axis location.</param>
        /// <param name="minParam">Output min axis location.</param>
        /// <returns>A collection of edges, the location of the edges center, and the location along the cylinder axis.</returns>
        public static IList<(ICollection<INominalEdge> Edges, Point3D Location, double MaxParam)> GetAllHoleEdgeLocationInfo(
            INominalFace face,
            ILine mainAxis,
            out double maxParam,
            out double minParam)
        {
            // Single-face convenience overload.
            return GetAllHoleEdgeLocationInfo(new INominalFace[] { face }, mainAxis, out maxParam, out minParam);
        }

        /// <summary>
        /// Gets the location info of provided faces, sorted by max and min on an axis.
        /// </summary>
        /// <param name="faces">The faces to get info for.</param>
        /// <param name="mainAxis">The axis to sort faces along.</param>
        /// <param name="maxParam">Output max axis location.</param>
        /// <param name="minParam">Output min axis location.</param>
        /// <returns>A collection of edges, the location of the edges center, and the location along the cylinder axis.</returns>
        public static IList<(ICollection<INominalEdge> Edges, Point3D Location, double MaxParam)> GetAllHoleEdgeLocationInfo(
            ICollection<INominalFace> faces,
            ILine mainAxis,
            out double maxParam,
            out double minParam)
        {
            var allInfo = new List<(ICollection<INominalEdge> Edges, Point3D Location, double MaxParam)>();
            maxParam = double.MinValue;
            minParam = double.MaxValue;

            foreach (INominalFace face in faces)
            {
                // Edges that yield no hole point, such as edges that are neither coaxial circles
                // nor bordered by a perpendicular plane, are ignored.
                foreach (INominalEdge holeEdge in face.Edges)
                {
                    Point3D? point = GetBoltPointFromEdge(holeEdge, face);
                    if (point != null)
                    {
                        var holeEvalCurve = mainAxis.ProjectPoint(point.Value);
                        double param = holeEvalCurve.Param;
                        if (param > maxParam)
                        {
                            maxParam = param;
                        }

                        if (param < minParam)
                        {
                            minParam = param;
                        }

                        // Edges whose projected points are exactly equal go into the same group; a
                        // tiny floating-point difference creates a separate group.
                        var loc = allInfo.FirstOrDefault(g => g.Location == holeEvalCurve.Point).Edges;
                        if (loc == null)
                        {
                            allInfo.Add((new HashSet<INominalEdge>() { holeEdge }, holeEvalCurve.Point, param));
                        }
                        else
                        {
                            loc.Add(holeEdge);
                        }
                    }
                }
            }

            // At least two distinct axial positions are needed to define a hole's ends; otherwise
            // an empty list is returned, which callers test with Any().
            if (maxParam == double.MinValue || minParam == double.MaxValue || maxParam == minParam || allInfo.Count < 2)
            {
                return EmptyList<(ICollection<INominalEdge> Edges, Point3D Location, double Param)>.Default;
            }

            return allInfo;
        }

        /// <summary>
        /// Gets the center point of the hole based on the given edge and parent face.
        /// </summary>
        /// <param name="holeEdge">The input edge to get the bolt location from.</param>
        /// <param name="holeFace">The input face to get the bolt location from.</param>
        /// <returns>The bolt location. May return null if something goes wrong in geometry intersections.</returns>
        public static Point3D? GetBoltPointFromEdge(INominalEdge holeEdge, INominalFace holeFace)
        {
            Point3D? point = null;

            if (holeFace == null || holeEdge == null)
                return null;

            var holeAxis = holeFace.GetGeometry<IHasAxisGeometry>()?.Axis;
            if (holeAxis == null)
                return null;

            var circularEdge = holeEdge.GetGeometry<ICircle>();
            // A circular edge whose centre lies on the hole axis gives the point directly.
            if (circularEdge != null && holeAxis.ContainsPoint(circularEdge.Origin))
            {
                point = circularEdge.Origin;
            } 
            else
            {
                double tol = AngleTolerance ?? DefaultAngleTolerance;
                var parallelFace = NominalHelper.GetAdjacentFace(holeEdge, holeFace)?.GetGeometry<IPlane>();
                // Non-circular edges count only when the adjacent face is a plane whose normal
                // lies along the axis, within AngleTolerance or its default.
                if (parallelFace == null || !parallelFace.Direction.IsParallelTo(holeAxis.Direction, tol))
                {
                    return point;
                }

                // The hole point is where the axis pierces that plane; if they don't intersect,
                // the result is null.
                point = parallelFace.IntersectLineOrCircle(holeAxis).FirstOrDefault()?.Point;
            }

            return point;
        }

        /// <summary>
        /// Determines if a set of nominal faces are valid for a bolt.
        /// </summary>
        /// <param name="faces">The faces.</param>
        /// <returns>If they're a valid bolt.</returns>
        public static bool AreValidBoltHoles(IEnumerable<INominalFace> faces)
        {
            // Unlike GetHoleInfo, faces without axis geometry are skipped here rather than failing
            // the check.
            var cylinders = faces.Select(f => f.GetGeometry<IHasAxisGeometry>()).Where(a => a != null);
            var fastestAxis = cylinders.FirstOrDefault()?.Axis;
            if (fastestAxis == null)
            {
                return false;
            }

            // The check is deferred, so the faces are enumerated again here.
            return cylinders.All(a => Line.Coincident(a.Axis, fastestAxis, Bolt.CoaxialTolerance));
        }

        /// <summary>
        /// Processes a read document, removing the bolt source parts and the components that reference them.
        /// </summary>
        /// <param name="highestSavedFromReleaseVersionTableOriginal">Unused.</param>
        /// <param name="doc">The inout doc.</param>
        /// <param name="obsoleteFields">Unused.</param>
        /// <param name="docPackage">The input package.</param>
        /// <param name="isLightweight">Unused.</param>
        /// <param name="lastSavedVersion">The file's version.</param>
        public static void PostReadStripBoltSourceParts(
            System.Collections.Generic.IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal,
            IDocument doc,
            DocumentObsoleteFields obsoleteFields,
            IDocPackage docPackage,
            bool isLightweight,
            BuildVersion.MajorReleaseVersions lastSavedVersion)
        {
            // Only a full open strips bolt source parts; other load modes leave the document
            // unchanged.
            if (RuntimeHelper.LoadMode != LoadModeType.Open)
            {
                return;
            }

            if (doc == null)
            {
                return;
            }

            // Definitions are copied to lists before any deletion, so the enumeration is not
            // changed while it runs.
            var components = Walk.Filter<IComponentDef>(doc.Definitions).ToList();
            var parts = Walk.Filter<IPartDef>(doc.Definitions).Where(d => d.Type == PartType.Bolt).ToList();

            int destroyed = 0;
            foreach (var part in parts)
            {
                // A component is removed when its source moniker names this bolt part's persistent
                // id; sources of another moniker type never match.
                foreach (var component in components.Where(d => {
                    var sourceId = (d.Source as BasicMoniker<IEvalSpace>)?.Id;
                    var partId = part.PersistentId;

                    if (!sourceId.HasValue)
                    {
                        return false;
                    }

                    return sourceId.GetValueOrDefault() == partId;
                }))
                {
                    component.Delete();
                    destroyed++;
                }

                // The part is deleted after the components that reference it, even when none were
                // found.
                part.Delete();
            }

            if (destroyed > 0)
            {
                Trace.WriteLine($"{destroyed} bolt source components removed.");
            }
        }

        /// <summary>
        /// GEts a target outter face based on the face's separating edge.
        /// </summary>
        /// <param name="edges">The face's edges.</param>
        /// <param name="holeFaces">The face's outter faces.</param>
        /// <returns>The outter faces.</returns>
        internal static IEnumerable<INominalFace> GetOutterFaces(ICollection<INominalEdge> edges, ICollection<INominalFace> holeFaces)
        {
            // Each edge contributes at most its first face outside the hole set; edges touching
            // only hole faces yield nothing.
            foreach (var edge in edges)
            {
                var outerFace = edge.Faces.FirstOrDefault(f => !holeFaces.Contains(f));
                if (outerFace != null)
                {
                    yield return outerFace;
                }
            }
        }
    }
}
