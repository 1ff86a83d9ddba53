using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Exception = System.Exception;
namespace OblaLio
{
    internal partial class PolyBody : IMeshBody
    {
        /// <summary>
        /// Native solid handle. Zero means there is no body: IsDisposed is true, and every query
        /// below takes its fallback value.
        /// </summary>
        internal ulong m_ptSolid;

        /// <summary>
        /// This is the id passed to the engine when a selection is built on this body.
        /// CompleteSolid swaps it with the model's counter.
        /// </summary>
        internal ulong m_tid0;

        //
        // Overview:
        //     Query parameter.
        internal ulong m_query;

        //
        //
        // Overview:
        //     Boolean variable showing whether the precision is set for this mesh.
        internal bool m_precisionIsSet;

        /// <summary>
        /// The engine environment of the model that made this body (PolygonicaModel.GetEnvironment):
        /// point clouds, point sets and curves that work on the body are made in it.
        /// </summary>
        internal ulong m_pEnv;

        //
        //
        // Overview:
        //     This constructor can be useful in case of inheriting.
        internal PolyBody()
        {
            m_ptSolid = 0uL;
            m_query = 0uL;
            m_precisionIsSet = false;
        }

        //
        //
        // Overview:
        //     This constructor can be useful in case of inheriting.
        public PolyBody(ulong ptSolid)
        {
            m_ptSolid = ptSolid;
            m_query = 0uL;
            m_precisionIsSet = false;
        }

        ~PolyBody()
        {
            Dispose(false);
        }

        /// <summary>
        /// Explicit disposal and finalization both end in ReleaseSolid, so the native solid is
        /// released either way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            ReleaseSolid();
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization stops the finalizer from running ReleaseSolid a second time
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private void ReleaseManaged()
        {
            ReleaseSolid();
        }


        //
        // Overview:
        //     Destroys the body's query and its native solid. Each handle is cleared before it is
        //     destroyed, so a second call finds zero and does nothing, and IsDisposed turns true.
        private void ReleaseSolid()
        {
            ulong query = m_query;
            if (query != 0)
            {
                m_query = 0uL;
                Module1.PFDirectSolidQueryDestroy(query);
            }
            ulong solid = m_ptSolid;
            if (solid != 0)
            {
                m_ptSolid = 0uL;
                Module1.PFSolidDestroy(solid);
            }
        }

        public ulong GetBody()
        {
            return m_ptSolid;
        }


        public virtual IMeshModelerError GetMesh(out float[] vertices, out int[] facets, [MarshalAs(UnmanagedType.U1)] bool setPrecision)
        {
            int[] ranges = null;
            // Face ranges are not wanted here, so they are requested with selection off and then
            // discarded.
            return GetMeshWithSelection(out vertices, out facets, out ranges, false, setPrecision);
        }

        public virtual IMeshModelerError GetMesh(out float[] vertices, out int[] facets)
        {
            int[] ranges = null;
            // This overload always sets precision.
            return GetMeshWithSelection(out vertices, out facets, out ranges, false, true);
        }


        //
        // Value:
        //     True if body has wrongly oriented shell.
        public virtual bool BadOrientation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The handle is read once, so the zero check and the query use the same value.
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 514u) == 1;
                }
                // With no solid this reports true, the opposite of the other checks, which report
                // false for a released body.
                return true;
            }
        }

        //
        // Value:
        //     True if body is disposed.
        public virtual bool IsDisposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return m_ptSolid == 0;
            }
        }

        public virtual bool IsClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 517u) == 1;
                }
                return false;
            }
        }

        //
        // Value:
        //     True if this body is convex.
        public virtual bool IsConvex
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 520u) == 1;
                }
                return false;
            }
        }

        public virtual bool IsSelfIntersecting
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 532u) == 1;
                }
                return false;
            }
        }

        //
        // Value:
        //     True if this body is manifold.
        public virtual bool IsManifold
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return Module1.PFEntityGetBooleanProperty(body, 526u) == 1;
                }
                return false;
            }
        }

        //
        //
        // Overview:
        //     Number of shells in this body.
        //
        // Value:
        //     A number of shells in this part.
        public virtual int ShellCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    // The engine count is unsigned. A value above int.MaxValue wraps to a negative
                    // number in this cast.
                    return (int)Module1.PFEntityGetNat32Property(body, 528u);
                }
                // -1 means there is no solid, which keeps it apart from a real count of zero.
                return -1;
            }
        }

        //
        // Overview:
        //     Number of faces in this body.
        //
        // Value:
        //     A number of faces in this part.
        public virtual int FaceCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return (int)Module1.PFEntityGetNat32Property(body, 527u);
                }
                return -1;
            }
        }

        public virtual int TriangleCount
        {
            get
            {
                ulong body = m_ptSolid;
                if (body != 0)
                {
                    return (int)Module1.PFEntityGetNat32Property(body, 529u);
                }
                return -1;
            }
        }

        public ulong tid0 { get => m_tid0; set => m_tid0 = value; }

        //
        // Overview:
        //     Engine values that the glue names and the SDK's headers (not here) define: the entity
        //     type of a face, for the entity lists of a solid's faces; the boolean property of a face
        //     that marks it for the operations that work on the marked region (useSelection); the
        //     point property of a vertex; the precision the mesh is read with (0, the engine's own);
        //     the two kinds of non-manifold repair of PFSolidFixTopology and the query of all
        //     topology properties of PFSolidQueryTopologyProperties; the vertex and edge counts of a
        //     lattice.
        private const PTEntityType FaceEntity = PTEntityType.Face;
        internal const uint FaceMarkedProperty = 1024u;
        private const uint VertexPointProperty = 1280u;
        private const uint MeshPrecision = 0u;
        private const uint FixNonManifoldEdgesFlag = 1u;
        private const uint FixNonManifoldVerticesFlag = 2u;
        private const uint AllTopologyProperties = uint.MaxValue;
        private const uint LatticeVertexCountProperty = 1536u;
        private const uint LatticeEdgeCountProperty = 1537u;

        //
        // Overview:
        //     The error of an engine status: none for the success status 0; an interrupt when the
        //     progress callback stopped the operation (the flag is consumed); else an unknown error
        //     located on this body.
        private IMeshModelerError Result(uint status)
        {
            if (status == 0u)
            {
                return new MeshModelerError(MeshModelerErrorType.None);
            }
            MeshModelerError error;
            if (PolygonicaModel.GetPolygonicaInterrupted())
            {
                PolygonicaModel.SetPolygonicaInterrupted(false);
                error = new MeshModelerError(MeshModelerErrorType.Interrupt);
            }
            else
            {
                error = new MeshModelerError(MeshModelerErrorType.Unknown);
            }
            error.AddLocation(this, null);
            return error;
        }

        //
        // Overview:
        //     The entities of an engine entity list, in its order; the list is destroyed.
        private static List<ulong> TakeEntityList(ulong list)
        {
            List<ulong> entities = new List<ulong>();
            if (list == 0)
            {
                return entities;
            }
            for (ulong entity = Module1.PFEntityListGetFirst(list); entity != 0; entity = Module1.PFEntityListGetNext(list, entity))
            {
                entities.Add(entity);
            }
            Module1.PFEntityListDestroy(list, 0u);
            return entities;
        }

        //
        // Overview:
        //     The faces of the body in the engine's order, which is the order of the facets that
        //     GetMesh gives.
        private unsafe List<ulong> GetFaces()
        {
            ulong list = 0uL;
            Module1.PFEntityCreateEntityList(m_ptSolid, FaceEntity, null, &list);
            return TakeEntityList(list);
        }

        //
        // Overview:
        //     Facet indices of engine face entities (by their place in the body's face list); a
        //     face that is not the body's gives -1.
        private int[] ToFacetIndices(List<ulong> faces)
        {
            List<ulong> all = GetFaces();
            Dictionary<ulong, int> index = new Dictionary<ulong, int>();
            for (int i = 0; i < all.Count; i++)
            {
                index[all[i]] = i;
            }
            int[] result = new int[faces.Count];
            for (int i = 0; i < faces.Count; i++)
            {
                int facet;
                result[i] = index.TryGetValue(faces[i], out facet) ? facet : -1;
            }
            return result;
        }

        private static unsafe void ToDoubles(Point3D point, double* xyz)
        {
            xyz[0] = point.X;
            xyz[1] = point.Y;
            xyz[2] = point.Z;
        }

        public virtual unsafe void AddTriangle(Point3D p0, Point3D p1, Point3D p2)
        {
            double* corners = stackalloc double[9];
            ToDoubles(p0, corners);
            ToDoubles(p1, corners + 3);
            ToDoubles(p2, corners + 6);
            Module1.PFSolidCreateTriangle(m_ptSolid, corners, null);
        }

        public virtual unsafe void EndTriangles()
        {
            Module1.PFSolidCreateEnd(m_ptSolid, null);
        }

        //
        // Overview:
        //     Makes the body the solid that the engine builds over the given points: the points go
        //     into a point cloud of the body's environment, the solid made from it replaces the
        //     body's solid, and the cloud is destroyed. False when the engine fails.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool AddPointCloud(Point3D[] pts)
        {
            ulong env = m_pEnv;
            ulong cloud = 0uL;
            if (Module1.PFPointCloudCreate(env, null, &cloud) != 0)
            {
                return false;
            }
            try
            {
                if (!Module1.FillPointCloud(&cloud, &env, pts))
                {
                    return false;
                }
                ulong solid = 0uL;
                if (Module1.PFSolidCreateFromPointCloud(cloud, null, &solid) != 0)
                {
                    return false;
                }
                ulong old = m_ptSolid;
                m_ptSolid = solid;
                if (old != 0)
                {
                    Module1.PFSolidDestroy(old);
                }
                return true;
            }
            finally
            {
                Module1.PFPointCloudDestroy(cloud);
            }
        }

        //
        // Overview:
        //     The body's triangle mesh: three floats a vertex, three vertex indices a facet, and
        //     (recoverSelection) each facet's index in the body, which MapSelections matches against
        //     the selections' keys. The precision is set once, before the first read that asks for
        //     it. The engine hands the mesh to the callbacks of its mesh options; the stand-in kernel
        //     delivers none, so the arrays stay empty.
        public virtual unsafe IMeshModelerError GetMeshWithSelection(out float[] vertices, out int[] facets, out int[] selection, [MarshalAs(UnmanagedType.U1)] bool recoverSelection, [MarshalAs(UnmanagedType.U1)] bool setPrecision)
        {
            vertices = new float[0];
            facets = new int[0];
            selection = new int[0];
            ulong body = m_ptSolid;
            if (setPrecision && !m_precisionIsSet)
            {
                uint precisionStatus = Module1.PFSolidSetPrecision(body, MeshPrecision, null);
                if (precisionStatus != 0)
                {
                    return Result(precisionStatus);
                }
                m_precisionIsSet = true;
            }
            uint status = Module1.PFSolidGetMesh(body, default(PTMeshType), null);
            if (status == 0 && recoverSelection)
            {
                selection = new int[facets.Length / 3];
                for (int i = 0; i < selection.Length; i++)
                {
                    selection[i] = i;
                }
            }
            return Result(status);
        }

        //
        // Overview:
        //     For each selection, in order, the facets of the body's mesh that it holds: a facet is
        //     held when the selection has its key (this body's id and the facet's index) or the key of
        //     the whole body.
        public virtual unsafe IMeshModelerError MapSelections(IList<IMeshSelection> selections, out int[][] mapped, [MarshalAs(UnmanagedType.U1)] bool setPrecesion)
        {
            float[] vertices;
            int[] facets;
            int[] facetIndices;
            IMeshModelerError error = GetMeshWithSelection(out vertices, out facets, out facetIndices, true, setPrecesion);
            int count = selections == null ? 0 : selections.Count;
            mapped = new int[count][];
            for (int s = 0; s < count; s++)
            {
                PolyBodySelection selection = selections[s] as PolyBodySelection;
                HashSet<ulong> keys = new HashSet<ulong>(selection == null ? new ulong[0] : Module1.SelectionKeys(selection.impl));
                List<int> held = new List<int>();
                bool wholeBody = keys.Contains(Module1.SelectionKey(m_tid0, -1));
                for (int f = 0; f < facetIndices.Length; f++)
                {
                    if (wholeBody || keys.Contains(Module1.SelectionKey(m_tid0, facetIndices[f])))
                    {
                        held.Add(f);
                    }
                }
                mapped[s] = held.ToArray();
            }
            return error;
        }

        //
        // Value:
        //     True if the engine finds faces folded over onto their neighbours.
        public virtual unsafe bool HasFoldovers
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                ulong list = 0uL;
                if (Module1.PFSolidGetFoldovers(m_ptSolid, null, &list) != 0)
                {
                    return false;
                }
                return TakeEntityList(list).Count != 0;
            }
        }

        //
        // Value:
        //     The box around the vertices of the body's mesh; empty for a body with no mesh.
        public virtual OblaLio.Geometry.Box BoundingBox
        {
            get
            {
                float[] vertices;
                int[] facets;
                GetMesh(out vertices, out facets, false);
                List<Point3D> points = new List<Point3D>(vertices.Length / 3);
                for (int i = 0; i + 2 < vertices.Length; i += 3)
                {
                    points.Add(new Point3D(vertices[i], vertices[i + 1], vertices[i + 2]));
                }
                return points.Count == 0 ? OblaLio.Geometry.Box.Empty : new OblaLio.Geometry.Box(points);
            }
        }

        //
        // Overview:
        //     True when the body is a valid solid: there is one, it is closed and manifold, no shell
        //     is wrongly oriented and it does not intersect itself.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Check()
        {
            return !IsDisposed && IsClosed && IsManifold && !BadOrientation && !IsSelfIntersecting;
        }

        //
        // Overview:
        //     The pairs of facets that intersect each other: the engine lists the intersecting faces
        //     two by two, and each face is given by its facet index.
        public virtual unsafe IMeshModelerError GetSelfIntersectingTriangles(out int[] first, out int[] second)
        {
            ulong list = 0uL;
            uint status = Module1.PFSolidGetSelfIntersections(m_ptSolid, null, &list);
            int[] facetsOfPairs = ToFacetIndices(TakeEntityList(list));
            first = new int[facetsOfPairs.Length / 2];
            second = new int[facetsOfPairs.Length / 2];
            for (int i = 0; i < first.Length; i++)
            {
                first[i] = facetsOfPairs[2 * i];
                second[i] = facetsOfPairs[2 * i + 1];
            }
            return Result(status);
        }

        //
        // Overview:
        //     The same pairs as corners: three points for each facet of a pair, the first facets in
        //     FirstPts and the second ones in SecondPts.
        public virtual IMeshModelerError GetSelfIntersectingTriangles(out Point3D[] FirstPts, out Point3D[] SecondPts)
        {
            int[] first;
            int[] second;
            IMeshModelerError error = GetSelfIntersectingTriangles(out first, out second);
            float[] vertices;
            int[] facets;
            GetMesh(out vertices, out facets, false);
            FirstPts = FacetCorners(first, vertices, facets);
            SecondPts = FacetCorners(second, vertices, facets);
            return error;
        }

        private static Point3D[] FacetCorners(int[] facetIndices, float[] vertices, int[] facets)
        {
            List<Point3D> corners = new List<Point3D>(facetIndices.Length * 3);
            foreach (int facet in facetIndices)
            {
                if (facet < 0 || 3 * facet + 2 >= facets.Length)
                {
                    continue;
                }
                for (int c = 0; c < 3; c++)
                {
                    int v = facets[3 * facet + c];
                    corners.Add(new Point3D(vertices[3 * v], vertices[3 * v + 1], vertices[3 * v + 2]));
                }
            }
            return corners.ToArray();
        }

        //
        // Overview:
        //     Marks every face of the body, so that the operations on the marked region
        //     (useSelection) work on all of it.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MarkAllFaces()
        {
            foreach (ulong face in GetFaces())
            {
                Module1.PFEntitySetBooleanProperty(face, FaceMarkedProperty, 1);
            }
            return m_ptSolid != 0;
        }

        //
        // Overview:
        //     Marks the faces of the given facet indices; an index that is not a facet of the body is
        //     passed over.
        internal void MarkFaces(int[] facetIndices)
        {
            List<ulong> faces = GetFaces();
            foreach (int facet in facetIndices)
            {
                if (facet >= 0 && facet < faces.Count)
                {
                    Module1.PFEntitySetBooleanProperty(faces[facet], FaceMarkedProperty, 1);
                }
            }
        }

        public virtual unsafe IMeshModelerError CloseSolid(IProgressTrackerTask progressTracker)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                return Result(Module1.PFSolidClose(m_ptSolid, null));
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
        }

        public virtual unsafe IMeshModelerError FixOrientation()
        {
            return Result(Module1.PFSolidFixOrientation(m_ptSolid, null));
        }

        //
        // Overview:
        //     Removes the self-intersections; with removeInternalGeometry the shells left inside the
        //     body are removed as well.
        public virtual unsafe IMeshModelerError FixSelfIntersections(IProgressTrackerTask progressTracker, [MarshalAs(UnmanagedType.U1)] bool removeInternalGeometry = true)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            uint status;
            try
            {
                status = Module1.PFSolidFixSelfIntersections(m_ptSolid, null);
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
            if (status == 0 && removeInternalGeometry)
            {
                return RemoveShells(progressTracker, true);
            }
            return Result(status);
        }

        public virtual unsafe IMeshModelerError RemoveShells(IProgressTrackerTask progressTracker, [MarshalAs(UnmanagedType.U1)] bool allInteriorShells = false)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                return Result(Module1.PFSolidPurgeInsignificantShells(m_ptSolid, null));
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
        }

        //
        // Overview:
        //     All the topology properties the engine finds, one bit each; zero when the query fails.
        public virtual unsafe uint QueryTopologyProperties()
        {
            uint properties = 0u;
            if (Module1.PFSolidQueryTopologyProperties(m_ptSolid, AllTopologyProperties, &properties) != 0)
            {
                return 0u;
            }
            return properties;
        }

        public virtual unsafe IMeshModelerError FixNonManifoldEdges()
        {
            return Result(Module1.PFSolidFixTopology(m_ptSolid, FixNonManifoldEdgesFlag, null));
        }

        public virtual unsafe IMeshModelerError FixNonManifoldVertices()
        {
            return Result(Module1.PFSolidFixTopology(m_ptSolid, FixNonManifoldVerticesFlag, null));
        }

        public virtual unsafe IMeshModelerError Reverse()
        {
            return Result(Module1.PFSolidReverseOrientation(m_ptSolid, null));
        }

        public virtual unsafe IMeshModelerError FixFoldOvers()
        {
            return Result(Module1.PFSolidRemoveFoldovers(m_ptSolid, null));
        }

        //
        // Overview:
        //     The foldovers, each as the facet indices of its two faces: the engine lists the faces
        //     that fold onto each other two by two.
        public virtual unsafe IMeshModelerError GetFoldovers(out int[][] foldovers)
        {
            ulong list = 0uL;
            uint status = Module1.PFSolidGetFoldovers(m_ptSolid, null, &list);
            int[] facetsOfPairs = ToFacetIndices(TakeEntityList(list));
            foldovers = new int[facetsOfPairs.Length / 2][];
            for (int i = 0; i < foldovers.Length; i++)
            {
                foldovers[i] = new int[] { facetsOfPairs[2 * i], facetsOfPairs[2 * i + 1] };
            }
            return Result(status);
        }

        public virtual unsafe IMeshModelerError Reduce(int faceCount, double maxError, [MarshalAs(UnmanagedType.U1)] bool useSelection, IProgressTrackerTask progressTracker)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                return Result(Module1.PFSolidSimplify(m_ptSolid, null));
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
        }

        public virtual unsafe IMeshModelerError ReduceNew(double facetPercentage, double maxError, IList<IMeshSelection> selections, IProgressTrackerTask progressTracker)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                return Result(Module1.PFSolidSimplify(m_ptSolid, null));
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
        }

        public virtual unsafe IMeshModelerError OffsetSolid(double offset, double tolerance, IMeshSelection selection = null)
        {
            return Result(Module1.PFSolidOffset(m_ptSolid, offset, tolerance, null));
        }

        //
        // Overview:
        //     Thickens a sheet body into a solid by offsetting it; offsetBoth thickens to both sides,
        //     by half the offset each.
        public virtual unsafe IMeshModelerError ThickenSheet(double offset, [MarshalAs(UnmanagedType.U1)] bool offsetBoth, double tolerance)
        {
            return Result(Module1.PFSolidOffset(m_ptSolid, offsetBoth ? offset / 2.0 : offset, tolerance, null));
        }

        //
        // Overview:
        //     Combines the other body into this one: unite, subtract and intersect by the engine's
        //     booleans, merge by gluing within glueTolerance, a cookie cut by keeping what lies inside
        //     the other body.
        public virtual unsafe IMeshModelerError Boolean(IMeshBody meshBody, BooleanOperation booleanOperation, double glueTolerance, IProgressTrackerTask progressTracker)
        {
            ulong other = ((PolyBody)meshBody).m_ptSolid;
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                switch (booleanOperation)
                {
                    case BooleanOperation.Unite:
                        return Result(Module1.PFSolidUnion(m_ptSolid, other, null));
                    case BooleanOperation.Subtract:
                        return Result(Module1.PFSolidSubtract(m_ptSolid, other, null));
                    case BooleanOperation.Intersect:
                    case BooleanOperation.CookieCutInside:
                        return Result(Module1.PFSolidIntersect(m_ptSolid, other, null));
                    case BooleanOperation.Merge:
                        return Result(Module1.PFSolidGlue(m_ptSolid, other, glueTolerance, null));
                    default:
                        return new MeshModelerError(MeshModelerErrorType.Unknown);
                }
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
        }

        //
        // Overview:
        //     How the other body meets this one: the engine's clash result holds the class (none,
        //     touch, volume, contained) in its first word.
        public virtual unsafe IMeshModelerError ClashBodies(IMeshBody bodyToClash, double tol, out CollisionType collisionType)
        {
            PTClashResult result = default(PTClashResult);
            uint status = Module1.PFSolidClashesWithSolid(m_ptSolid, ((PolyBody)bodyToClash).m_ptSolid, null, &result);
            collisionType = status == 0 ? (CollisionType)(*(int*)&result) : CollisionType.None;
            return Result(status);
        }

        //
        // Overview:
        //     Splits the body in two: other is a copy of it, this body keeps what lies in splitBody1
        //     and other what lies in splitBody2.
        public virtual IMeshModelerError Split(IMeshBody splitBody1, IMeshBody splitBody2, [MarshalAs(UnmanagedType.U1)] bool cap, IProgressTrackerTask progressTracker, out IMeshBody other)
        {
            other = null;
            IMeshModelerError error = Clone(ref other);
            if (error.Type != MeshModelerErrorType.None)
            {
                return error;
            }
            error = Boolean(splitBody1, BooleanOperation.Intersect, 0.0, progressTracker);
            if (error.Type != MeshModelerErrorType.None)
            {
                return error;
            }
            return other.Boolean(splitBody2, BooleanOperation.Intersect, 0.0, progressTracker);
        }

        //
        // Overview:
        //     Adds the other body's shells to this body; the other body keeps its own.
        public virtual unsafe IMeshModelerError Concatenate(IMeshBody meshBody)
        {
            return Result(Module1.PFSolidConcatenate(m_ptSolid, ((PolyBody)meshBody).m_ptSolid, 0, null));
        }

        //
        // Overview:
        //     Trims the body to the part inside the other body.
        public virtual unsafe IMeshModelerError TrimWith(IMeshBody meshBody, IProgressTrackerTask progressTracker = null, [MarshalAs(UnmanagedType.U1)] bool useTriangleFromSecondBody = true)
        {
            return Boolean(meshBody, BooleanOperation.Intersect, 0.0, progressTracker);
        }

        //
        // Overview:
        //     A copy of the body, in the same environment and with the same id for selections.
        public virtual unsafe IMeshModelerError Clone(ref IMeshBody meshBody)
        {
            ulong copy = 0uL;
            uint status = Module1.PFSolidCopy(m_ptSolid, null, &copy);
            if (status == 0)
            {
                PolyBody clone = new PolyBody(copy);
                clone.m_pEnv = m_pEnv;
                clone.m_tid0 = m_tid0;
                meshBody = clone;
            }
            return Result(status);
        }

        //
        // Overview:
        //     Imprints a grid of rectangles, sideLength by ySideLength with xGap and yGap between
        //     them, over the box from low to high (in x and y, at low's z).
        public virtual unsafe IMeshModelerError Pattern2D(double sideLength, double ySideLength, Point3D low, Point3D high, double xGap, double yGap)
        {
            if (sideLength <= 0.0 || ySideLength <= 0.0)
            {
                return new MeshModelerError(MeshModelerErrorType.InvalidPosition);
            }
            List<ICollection<Point3D>> loops = new List<ICollection<Point3D>>();
            for (double x = low.X; x + sideLength <= high.X; x += sideLength + xGap)
            {
                for (double y = low.Y; y + ySideLength <= high.Y; y += ySideLength + yGap)
                {
                    loops.Add(new Point3D[]
                    {
                        new Point3D(x, y, low.Z),
                        new Point3D(x + sideLength, y, low.Z),
                        new Point3D(x + sideLength, y + ySideLength, low.Z),
                        new Point3D(x, y + ySideLength, low.Z),
                    });
                }
            }
            return ImprintCurves(loops, null, false);
        }

        public virtual unsafe IMeshModelerError Remesh(int faceCount, double maxError, double maxEdgeLength, IList<IMeshSelection> selections, [MarshalAs(UnmanagedType.U1)] bool keepBoundary, double angle, [MarshalAs(UnmanagedType.U1)] bool keepSharpAngle, [MarshalAs(UnmanagedType.U1)] bool fixSelfIntersections, [MarshalAs(UnmanagedType.U1)] bool curvatureDependent, IProgressTrackerTask progressTracker)
        {
            return RemeshSolid(fixSelfIntersections, progressTracker);
        }

        public virtual unsafe IMeshModelerError RemeshOld(int faceCount, double maxError, double maxEdgeLength, [MarshalAs(UnmanagedType.U1)] bool useSelection, [MarshalAs(UnmanagedType.U1)] bool keepBoundary, double angle, [MarshalAs(UnmanagedType.U1)] bool keepSharpAngle, [MarshalAs(UnmanagedType.U1)] bool fixSelfIntersections, [MarshalAs(UnmanagedType.U1)] bool curvatureDependent, IProgressTrackerTask progressTracker)
        {
            return RemeshSolid(fixSelfIntersections, progressTracker);
        }

        //
        // Overview:
        //     Remeshes the body and, when asked, removes the self-intersections the remesh left.
        private unsafe IMeshModelerError RemeshSolid(bool fixSelfIntersections, IProgressTrackerTask progressTracker)
        {
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            uint status;
            try
            {
                status = Module1.PFSolidRemesh(m_ptSolid, null);
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
            }
            if (status == 0 && fixSelfIntersections)
            {
                return FixSelfIntersections(progressTracker, false);
            }
            return Result(status);
        }

        //
        // Overview:
        //     Imprints each polyline as a closed loop of one curve of the body's environment; with
        //     deleteOutside the faces outside the loops are removed from the body.
        public virtual unsafe IMeshModelerError ImprintCurves(ICollection<ICollection<Point3D>> curvePts, IProgressTrackerTask progressTracker, [MarshalAs(UnmanagedType.U1)] bool deleteOutside)
        {
            ulong curve = 0uL;
            uint status = Module1.PFCurveCreate(m_pEnv, null, &curve);
            if (status != 0)
            {
                return Result(status);
            }
            ProgressTrackerWrapper tracker;
            Module1.InitProgressTracker(&tracker, progressTracker);
            try
            {
                double* xyz = stackalloc double[3];
                foreach (ICollection<Point3D> loop in curvePts)
                {
                    bool begun = false;
                    foreach (Point3D point in loop)
                    {
                        ToDoubles(point, xyz);
                        if (!begun)
                        {
                            Module1.PFCurveBeginLoop(curve, xyz);
                            begun = true;
                        }
                        else
                        {
                            Module1.PFCurveAddLine(curve, xyz, null);
                        }
                    }
                    if (begun)
                    {
                        Module1.PFCurveEndLoop(curve);
                    }
                }
                ulong imprint = 0uL;
                status = Module1.PFCurveCreateImprintCurve(m_ptSolid, curve, null, &imprint);
                if (status == 0 && imprint != 0)
                {
                    Module1.PFCurveDestroy(imprint);
                }
                if (status == 0 && deleteOutside)
                {
                    ulong group = 0uL;
                    status = Module1.PFEntityGroupCreate(m_ptSolid, &group);
                    if (status == 0 && group != 0)
                    {
                        status = Module1.PFEntityGroupDestroyEntities(group, null);
                        Module1.PFEntityGroupDestroy(group);
                    }
                }
                return Result(status);
            }
            finally
            {
                Module1.ReleaseProgressTracker(&tracker);
                Module1.PFCurveDestroy(curve);
            }
        }

        //
        // Overview:
        //     Clips the lattice of the given vertices and edges (two vertex indices an edge) to the
        //     body: the engine makes the clipped lattice, which is read back as vertices and edges.
        //     False when the engine fails.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool ClipLattice(Point3D[] verts, int[] indices, out Point3D[] outVerts, out int[] outIndices)
        {
            outVerts = new Point3D[0];
            outIndices = new int[0];
            double[] points = new double[verts.Length * 3];
            for (int i = 0; i < verts.Length; i++)
            {
                points[3 * i] = verts[i].X;
                points[3 * i + 1] = verts[i].Y;
                points[3 * i + 2] = verts[i].Z;
            }
            ulong pointSet = 0uL;
            ulong lattice = 0uL;
            fixed (double* p = points)
            {
                if (Module1.PFPointSetCreate(m_pEnv, null, null, &pointSet) != 0)
                {
                    return false;
                }
                Module1.PFPointSetAddPoints(pointSet, (uint)verts.Length, p, null);
            }
            if (Module1.PFSolidCreateClippedLattice(m_ptSolid, pointSet, null, &lattice) != 0)
            {
                return false;
            }
            if (lattice == 0)
            {
                return true;
            }
            try
            {
                uint vertexCount = Module1.PFEntityGetNat32Property(lattice, LatticeVertexCountProperty);
                uint edgeCount = Module1.PFEntityGetNat32Property(lattice, LatticeEdgeCountProperty);
                double[] outPoints = new double[vertexCount * 3];
                int[] outEdges = new int[edgeCount * 2];
                fixed (double* p = outPoints)
                {
                    Module1.PFLatticeQueryDirectIndexed(lattice, PTLatticeQueryType.Vertices, PTDataType.Double, p, 0u, vertexCount);
                }
                fixed (int* e = outEdges)
                {
                    Module1.PFLatticeQueryDirectIndexed(lattice, PTLatticeQueryType.Edges, PTDataType.Int32, e, 0u, edgeCount);
                }
                outVerts = new Point3D[vertexCount];
                for (int i = 0; i < outVerts.Length; i++)
                {
                    outVerts[i] = new Point3D(outPoints[3 * i], outPoints[3 * i + 1], outPoints[3 * i + 2]);
                }
                outIndices = outEdges;
                return true;
            }
            finally
            {
                Module1.PFLatticeDestroy(lattice);
            }
        }

        //
        // Overview:
        //     The shortest path over the body's surface from p0 to p1 (trueGeodesic: the exact
        //     geodesic, else along the mesh edges), as the points of the path: the engine's result
        //     holds the path, a curve, in its first word. False when the engine finds none.
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual unsafe bool MakeGeodesic(Point3D p0, Point3D p1, out Point3D[] outPts, [MarshalAs(UnmanagedType.U1)] bool trueGeodesic)
        {
            outPts = new Point3D[0];
            double* ends = stackalloc double[6];
            ToDoubles(p0, ends);
            ToDoubles(p1, ends + 3);
            PTSolidShortestPathsResult result = default(PTSolidShortestPathsResult);
            PTShortestPathType type = trueGeodesic ? PTShortestPathType.Geodesic : PTShortestPathType.Edges;
            if (Module1.PFSolidGetShortestPaths(m_ptSolid, type, default(PTShortestPathQueryType), 2u, (global::a.br*)ends, null, &result) != 0)
            {
                return false;
            }
            ulong path = *(ulong*)&result;
            if (path == 0)
            {
                return false;
            }
            try
            {
                List<Point3D> points = new List<Point3D>();
                double* xyz = stackalloc double[3];
                for (ulong loop = Module1.PFCurveGetFirstLoop(path); loop != 0; loop = Module1.PFCurveLoopGetNextLoop(loop))
                {
                    ulong edge = Module1.PFCurveLoopGetFirstEdge(loop);
                    if (edge != 0)
                    {
                        Module1.PFEntityGetPointProperty(Module1.PFCurveEdgeGetStartVertex(edge), VertexPointProperty, xyz);
                        points.Add(new Point3D(xyz[0], xyz[1], xyz[2]));
                    }
                    for (; edge != 0; edge = Module1.PFCurveEdgeGetNextEdge(edge))
                    {
                        Module1.PFEntityGetPointProperty(Module1.PFCurveEdgeGetFinishVertex(edge), VertexPointProperty, xyz);
                        points.Add(new Point3D(xyz[0], xyz[1], xyz[2]));
                    }
                }
                outPts = points.ToArray();
                return outPts.Length != 0;
            }
            finally
            {
                Module1.PFCurveDestroy(path);
            }
        }

        //
        // Overview:
        //     Cuts the body by the plane: this body keeps the side the normal points away from and
        //     otherHalf (a copy cut by the reversed plane) the other side. cap closes the cuts.
        public virtual unsafe IMeshModelerError SectionSolid(Point3D planeOrigin, Direction planeNormal, [MarshalAs(UnmanagedType.U1)] bool cap, [MarshalAs(UnmanagedType.U1)] bool capWithInteriorPts, out IMeshBody otherHalf)
        {
            otherHalf = null;
            IMeshModelerError error = Clone(ref otherHalf);
            if (error.Type != MeshModelerErrorType.None)
            {
                return error;
            }
            double* origin = stackalloc double[3];
            double* normal = stackalloc double[3];
            ToDoubles(planeOrigin, origin);
            normal[0] = planeNormal.X;
            normal[1] = planeNormal.Y;
            normal[2] = planeNormal.Z;
            uint status = Module1.PFSolidSection(m_ptSolid, origin, normal, null);
            if (status != 0)
            {
                return Result(status);
            }
            normal[0] = -normal[0];
            normal[1] = -normal[1];
            normal[2] = -normal[2];
            return ((PolyBody)otherHalf).Result(Module1.PFSolidSection(((PolyBody)otherHalf).m_ptSolid, origin, normal, null));
        }

        

    }
}
