/*
 * Declares a triangle-mesh body. It is filled by AddTriangle calls followed by EndTriangles, or by
 * a point cloud, and it is queried for topology flags, counts and bounds. It is changed by repair,
 * reduction, remeshing, offset, boolean, split and trim operations. Most operations report through
 * a returned IMeshModelerError, and long-running ones take an IProgressTrackerTask. Mesh data
 * leaves the body as flat float vertex and int facet arrays.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public interface IMeshBody : IDisposable
    {
        void AddTriangle(Point3D p0, Point3D p1, Point3D p2);
        /// <summary>
        /// This is the step declared after the AddTriangle calls; AddTriangle returns nothing, so
        /// no per-triangle failure is reported.
        /// </summary>
        void EndTriangles();
        bool AddPointCloud(Point3D[] pts);

        IMeshModelerError GetMesh(out float[] vertices, out int[] facets);
        /// <summary>
        /// The overloads return the same flat arrays; the longer ones add a precision flag and, in
        /// GetMeshWithSelection, a selection array plus a flag to recover it.
        /// </summary>
        IMeshModelerError GetMesh(out float[] vertices, out int[] facets, bool setPrecesion);
        IMeshModelerError GetMeshWithSelection(out float[] vertices, out int[] facets, out int[] selection, bool recoverSelection, bool setPrecision);

        IMeshModelerError MapSelections(IList<IMeshSelection> selections, out int[][] mapped, bool setPrecesion = true);

        int ShellCount { get; }

        int FaceCount { get; }

        int TriangleCount { get; }

        bool BadOrientation { get; }

        bool IsSelfIntersecting { get; }

        bool IsManifold { get; }

        bool IsClosed { get; }

        bool IsConvex { get; }

        bool HasFoldovers { get; }

        OblaLio.Geometry.Box BoundingBox { get; }

        bool Check();

        /// <summary>
        /// The two overloads answer the same query in different forms: point arrays or int arrays,
        /// each as a first and a second array.
        /// </summary>
        IMeshModelerError GetSelfIntersectingTriangles(out Point3D[] FirstPts, out Point3D[] SecondPts);
        IMeshModelerError GetSelfIntersectingTriangles(out int[] first, out int[] second);

        bool MarkAllFaces();

        IMeshModelerError CloseSolid(IProgressTrackerTask progressTracker);
        
        IMeshModelerError FixOrientation();

        /// <summary>
        /// removeInternalGeometry defaults to true, so a caller who wants internal geometry kept
        /// must pass false.
        /// </summary>
        IMeshModelerError FixSelfIntersections(IProgressTrackerTask progressTracker, bool removeInternalGeometry = true);

        IMeshModelerError RemoveShells(IProgressTrackerTask progressTracker = null, bool allInteriorShells = false);

        uint QueryTopologyProperties();

        IMeshModelerError FixNonManifoldEdges();

        IMeshModelerError FixNonManifoldVertices();

        IMeshModelerError Reverse();

        IMeshModelerError FixFoldOvers();
        IMeshModelerError GetFoldovers(out int[][] foldovers);

        /// <summary>
        /// Reduce targets an absolute face count with a use-selection flag; ReduceNew instead takes
        /// a facet percentage and an explicit selection list.
        /// </summary>
        IMeshModelerError Reduce(int faceCount, double maxError, bool useSelection, IProgressTrackerTask progressTracker);

        IMeshModelerError ReduceNew(double facetPercentage, double maxError, IList<IMeshSelection> selections, IProgressTrackerTask progressTracker);

        IMeshModelerError OffsetSolid(double offset, double tolerance, IMeshSelection selection = null);
        IMeshModelerError ThickenSheet(double offset, bool offsetBoth, double tolerance);
        /// <summary>
        /// glueTolerance defaults to 0.0 and the tracker to null, so a two-argument call is valid.
        /// </summary>
        IMeshModelerError Boolean(IMeshBody meshBody, BooleanOperation booleanOperation, double glueTolerance = 0.0, IProgressTrackerTask progressTracker = null);

        IMeshModelerError ClashBodies(IMeshBody bodyToClash, double tol, out CollisionType collisionType);

        IMeshModelerError Split(IMeshBody splitBody1, IMeshBody splitBody2, bool cap, IProgressTrackerTask progressTracker, out IMeshBody other);

        IMeshModelerError Concatenate(IMeshBody meshBody);

        IMeshModelerError TrimWith(IMeshBody meshBody, IProgressTrackerTask progressTracker = null, bool useTriangleFromSecondBody = true);

        /// <summary>
        /// meshBody is passed by ref, so the clone comes back through the caller's own variable.
        /// </summary>
        IMeshModelerError Clone(ref IMeshBody meshBody);

        IMeshModelerError Pattern2D(double sideLength, double ySideLength, Point3D low, Point3D high, double xGap, double yGap);

        /// <summary>
        /// Remesh takes a selection list and an optional tracker, while RemeshOld takes a
        /// use-selection flag and requires the tracker.
        /// </summary>
        IMeshModelerError Remesh(int faceCount, double maxError, double maxEdgeLength, IList<IMeshSelection> selections, bool keepBoundary, double angle,
            bool keepSharpAngle, bool fixSelfIntersections, bool curvatureDependent, IProgressTrackerTask progressTracker = null);

        IMeshModelerError RemeshOld(int faceCount, double maxError, double maxEdgeLength, bool useSelection, bool keepBoundary, double angle,
            bool keepSharpAngle, bool fixSelfIntersections, bool curvatureDependent, IProgressTrackerTask progressTracker);

        IMeshModelerError ImprintCurves(ICollection<ICollection<Point3D>> curvePts, IProgressTrackerTask progressTracker, bool deleteOutside);
        
        bool ClipLattice(Point3D[] verts, int[] indices, out Point3D[] outVerts, out int[] outIndices);
        bool MakeGeodesic(Point3D p0, Point3D p1, out Point3D[] outPts, bool trueGeodesic);

        IMeshModelerError SectionSolid(Point3D planeOrigin, Direction planeNormal, bool cap, bool capWithInteriorPts, out IMeshBody otherHalf);
    }
}
