/*
 * Builds script source text that selects a mesh point again by firing a ray, in the form
 * RayFire.Fire(origin, direction, pixelSize, hitRadius)[index]. Depending on the point, the text
 * may end in .GetConnection(n) or in a .MergePoints(...) list of further points.
 * GetRayFireMergeString walks a selection's chain of merged points and calls
 * GetRayFireForMeshPoint for each link. GetRayFireForMeshPoint finds the point among the ray hits,
 * by rules chosen from the point's MeshPointCode. When the point is not among the hits and force
 * is set, it rebuilds the selection info and tries once more. A null result from any step means no
 * script can be made for the point, and it is passed up to the caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Commands.Scripting;
using OblaLio.UserInterface;
using MeshHelper = OblaLio.Commands.Scripting.MeshHelper;
namespace OblaLio.Api.V18.Scripting.Internal
{
    public static class ScriptingHelperFacets
    {
        static string GetRayFireString(ISelectionInfo info, int index, string newLine)
        {
            // InvariantCulture keeps the decimal point in PixelSize and HitRadius independent of
            // the user's locale. The newLine argument ({5}) is inserted before the direction and
            // before the pixel size.
            return string.Format(CultureInfo.InvariantCulture, "RayFire.Fire({0},{5}{1},{5}{2}, {3})[{4}]", ScriptingHelper.GenerateCodeForParameter(info.Ray.Origin), ScriptingHelper.GenerateCodeForParameter(info.Ray.Direction), info.PixelSize, info.HitRadius, index, newLine);
        }

        /// <summary>
        /// Returns script text for the selection and each point merged into it. It returns an empty
        /// string for a null info, and null when any link in the chain cannot be expressed.
        /// </summary>
        public static string GetRayFireMergeString(ISelectionInfo info, bool force, string newLine, bool first = true)
        {
            if (info == null)
                return string.Empty;
            IMeshPoint first1 = info.PreMergeEval as IMeshPoint;
            // Only selections whose pre-merge evaluation is a mesh point can be scripted this way.
            if (first1 == null)
                return null;
            OblaLio.Geometry.ILine ray = info.Ray;
            // The ray is fired again from the stored origin and direction, so the index in the
            // script refers to this freshly computed hit list.
            List<IEvaluation> rayFire = RayFireHelper.RayFire(ray.Origin, ray.Direction, info.PixelSize, info.HitRadius);
            string string1 = GetRayFireForMeshPoint(first1, rayFire, info, force, first ? newLine : newLine + "\t");
            if (string1 == null)
                return null;
            if (info.MergedPoint == null)
                return string1;
            // Merged points recurse with first set to false, so each level appends its own point
            // instead of opening another MergePoints call.
            string string2 = GetRayFireMergeString(info.MergedPoint, force, first ? newLine + "\t" : newLine, false);
            if (string2 == null)
                return null;
            // For A merged with B merged with C, the output is A.MergePoints(newline, tab, B,
            // comma, newline, C, closing bracket): a flat list of the merged points, not a nested
            // one.
            if (first)
                return string1 + ".MergePoints(" + (string.IsNullOrEmpty(string2) ? ")" : newLine + "\t" + string2 + ")");
            return string1 + (string.IsNullOrEmpty(string2) ? string.Empty : "," + newLine + string2);
        }

        /// <summary>
        /// Public entry point, which always starts with forceCenter set to false.
        /// </summary>
        public static string GetRayFireForMeshPoint(IMeshPoint point, List<IEvaluation> evals, ISelectionInfo info, bool force, string newLine)
        {
            return ScriptingHelperFacets.GetRayFireForMeshPoint(point, evals, info, force, newLine, false);
        }

        /// <summary>
        /// Returns the ray-fire text that picks point out of evals, optionally followed by
        /// .GetConnection(n). The recursive retries pass force as false, so each call retries at
        /// most once.
        /// </summary>
        private static string GetRayFireForMeshPoint(IMeshPoint point, List<IEvaluation> evals, ISelectionInfo info, bool force, string newLine, bool forceCenter)
        {
            ConnectedMesh triangleIndexMesh = GraphicsSceneContext.GetTriangleIndexMesh(point.Parent);
            switch (point.Code)
            {
                case MeshPointCode.Facet:
                case MeshPointCode.Vertex:
                case MeshPointCode.Edge:
                case MeshPointCode.Split:
                case MeshPointCode.BoundaryEdge:
                case MeshPointCode.SplitBoundary:
                case MeshPointCode.KeyPoint:
                    // Point codes in this group match a hit when MeshHelper.IsSame treats the two
                    // mesh points as the same.
                    int hitIndex = evals.FindIndex((Predicate<IEvaluation>)(eval =>
                    {
                        IMeshPoint meshPoint = eval as IMeshPoint;
                        return meshPoint != null && MeshHelper.IsSame(meshPoint, point);
                    }));
                    if (hitIndex >= 0)
                        return GetRayFireString(info, hitIndex, newLine);
                    if (!force)
                        return null;
                    // The first retry passes the current info for transformation. If a retry were
                    // made with forceCenter set, it would pass null instead.
                    ISelectionInfo meshPointInfo1 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(triangleIndexMesh, point, forceCenter ? (ISelectionInfo)null : info);
                    return GetRayFireForMeshPoint(point, RayFireHelper.RayFire(meshPointInfo1.Ray.Origin, meshPointInfo1.Ray.Direction, meshPointInfo1.PixelSize, meshPointInfo1.HitRadius), meshPointInfo1, false, newLine, !forceCenter);
                case MeshPointCode.Boundary:
                    // A boundary point matches any hit on the same mesh whose facet lies in the
                    // point's facet list.
                    int boundaryHitIndex = evals.FindIndex((Predicate<IEvaluation>)(eval =>
                    {
                        IMeshPoint meshPoint = eval as IMeshPoint;
                        return meshPoint != null && meshPoint.Parent == point.Parent && ((IEnumerable<int>)point.Facets).Contains<int>(meshPoint.FacetIndex);
                    }));
                    if (boundaryHitIndex < 0)
                    {
                        if (!force)
                            return null;
                        ISelectionInfo meshPointInfo2 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(triangleIndexMesh, point, forceCenter ? (ISelectionInfo)null : info);
                        return GetRayFireForMeshPoint(point, RayFireHelper.RayFire(meshPointInfo2.Ray.Origin, meshPointInfo2.Ray.Direction, meshPointInfo2.PixelSize, meshPointInfo2.HitRadius), meshPointInfo2, false, newLine, !forceCenter);
                    }
                    // The connection sets of the hit are tried in order, and the index of the
                    // first set whose leading mesh point has exactly the point's facets becomes
                    // the GetConnection argument.
                    IList<Set<IEvaluation>> connections1 = ConnectionHelper.GetConnections(evals[boundaryHitIndex], -2);
                    int connectionIndex = 0;
                    foreach (Set<IEvaluation> set in connections1)
                    {
                        IMeshPoint meshPoint = ((IEnumerable<IEvaluation>)set).FirstOrDefault<IEvaluation>() as IMeshPoint;
                        if (meshPoint != null && meshPoint.Facets != null)
                        {
                            Set<int> set1 = new Set<int>((ICollection<int>)meshPoint.Facets);
                            Set<int> set2 = new Set<int>((ICollection<int>)point.Facets);
                            // Equal counts together with an empty difference mean the two facet
                            // sets are equal.
                            if (set2.Count == set1.Count && (set2 - set1).Count == 0)
                                return GetRayFireString(info, boundaryHitIndex, newLine) + string.Format(".GetConnection({0})", (object)connectionIndex);
                        }
                        ++connectionIndex;
                    }
                    // A boundary hit with no matching connection gives no script.
                    return null;
                case MeshPointCode.BoundarySplit:
                    // A boundary split can only be matched through its hit edges, so a point
                    // without them returns null.
                    if (point.MeshHitInfoInternal == null || point.MeshHitInfoInternal.Edges == null)
                        return null;
                    int splitHitIndex = evals.FindIndex((Predicate<IEvaluation>)(eval =>
                    {
                        IMeshPoint meshPoint = eval as IMeshPoint;
                        if (meshPoint == null || meshPoint.Parent != point.Parent)
                            return false;
                        // Vertex, edge and split hits contribute all three edges of their facet.
                        // Boundary-edge, split-boundary and key-point hits contribute only the
                        // single edge chosen by MeshHelper.GetIndex for their code.
                        List<int> allEdges = new List<int>();
                        switch (meshPoint.Code)
                        {
                            case MeshPointCode.Vertex:
                            case MeshPointCode.Edge:
                            case MeshPointCode.Split:
                                allEdges.Add(triangleIndexMesh.GetEdgeIndex(meshPoint.FacetIndex, 0));
                                allEdges.Add(triangleIndexMesh.GetEdgeIndex(meshPoint.FacetIndex, 1));
                                allEdges.Add(triangleIndexMesh.GetEdgeIndex(meshPoint.FacetIndex, 2));
                                break;
                            case MeshPointCode.BoundaryEdge:
                            case MeshPointCode.SplitBoundary:
                            case MeshPointCode.KeyPoint:
                                allEdges.Add(triangleIndexMesh.GetEdgeIndex(meshPoint.FacetIndex, MeshHelper.GetIndex(meshPoint.Code)));
                                break;
                            default:
                                return false;
                        }
                        // A hit matches when any of its candidate edges is among the point's hit
                        // edges.
                        return point.MeshHitInfoInternal.Edges != null && allEdges.Any<int>((Func<int, bool>)(e => ((IEnumerable<int>)point.MeshHitInfoInternal.Edges).Contains<int>(e)));
                    }));
                    if (splitHitIndex < 0)
                    {
                        if (!force)
                            return null;
                        ISelectionInfo meshPointInfo3 = SelectionInfoHelper.TransformOrCreateMeshPointSelectionInfo(triangleIndexMesh, point, forceCenter ? (ISelectionInfo)null : info);
                        return GetRayFireForMeshPoint(point, RayFireHelper.RayFire(meshPointInfo3.Ray.Origin, meshPointInfo3.Ray.Direction, meshPointInfo3.PixelSize, meshPointInfo3.HitRadius), meshPointInfo3, false, newLine, !forceCenter);
                    }
                    IList<Set<IEvaluation>> connections2 = ConnectionHelper.GetConnections(evals[splitHitIndex], -2);
                    int splitConnectionIndex = 0;
                    foreach (Set<IEvaluation> set in connections2)
                    {
                        IMeshPoint meshPoint = ((IEnumerable<IEvaluation>)set).FirstOrDefault<IEvaluation>() as IMeshPoint;
                        if (meshPoint != null && meshPoint.MeshHitInfoInternal != null && meshPoint.MeshHitInfoInternal.Edges != null)
                        {
                            Set<int> set1 = new Set<int>((ICollection<int>)meshPoint.MeshHitInfoInternal.Edges);
                            Set<int> set2 = new Set<int>((ICollection<int>)point.MeshHitInfoInternal.Edges);
                            if (set2.Count == set1.Count && (set2 - set1).Count == 0)
                                return GetRayFireString(info, splitHitIndex, newLine) + string.Format(".GetConnection({0})", (object)splitConnectionIndex);
                        }
                        ++splitConnectionIndex;
                    }
                    // Unlike the Boundary case, a boundary split with no matching connection still
                    // falls back to the plain ray-fire index.
                    return GetRayFireString(info, splitHitIndex, newLine);
                // Any other point code gives no script.
                default:
                    return null;
            }
        }
    }
}
