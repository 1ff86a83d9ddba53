/*
 * Wraps one primary modeler and up to three optional secondary modelers behind the same modeler
 * interfaces. Almost every geometric or topological call goes straight to the primary modeler.
 * Most of these first run ThrowIfNotPrimaryModeler on the body, face or edge arguments, which
 * raises MixedModelerException before the primary is reached when a Key names another
 * implementation. Key lookups and GetPartition instead pick the modeler named by the
 * implementation value, and the active target is copied from the primary to the lightweight and
 * subdivision modelers. Undo state is a per-target dictionary of composite marks that
 * InitializeUndo must create before ActiveTarget is set or any mark or transaction member is used.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using SC = OblaLio.Geometry;
using OblaLio.Modeler;
using SC1 = OblaLio.Modeler;
using SM = OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio
{
    /// <summary>
    /// Combines a primary modeler with optional lightweight, subdivision and hybrid modelers.
    /// Modeling operations are delegated to the primary modeler; undo marks and transactions
    /// are kept in step across all modelers that are present.
    /// </summary>
    public class MixedModeler : IModeler, IUndoable, IModelerBase, ILockableUndoable, ISketchModeler, IFacetModeler
    {
        /// <summary>
        /// Receives nearly all forwarded calls. Its Type is the implementation value that
        /// ThrowIfNotPrimaryModeler demands of arguments, and its ActiveTarget is the value copied
        /// to the other modelers.
        /// </summary>
        private IModeler primaryModeler;
        /// <summary>
        /// Secondary modelers stay null until their property setters run. Most uses test for null
        /// or for a mark's ownership flags first, but GetPartition, GetByKey and GetTopology call
        /// them directly when a key names their implementation, so such a key requires the matching
        /// modeler to be attached.
        /// </summary>
        private IStrideModeler lightweightModeler;
        private ISubDModeler subDivModeler;
        /// <summary>
        /// Reached through the HybridModeler property and the key-based dispatch in GetPartition,
        /// GetByKey and GetTopology; the undo, abort and transaction members here involve the
        /// primary, lightweight and subdivision modelers.
        /// </summary>
        private IHybridModeler hybridModeler;

        // internal variables for Undo
        private IDictionary<int, MixedModelerUndoMark> currentMarkDictionary;

        /// <summary>
        /// Only the primary modeler is required here and the undo dictionary is left unset.
        /// InitializeUndo therefore has to be called before ActiveTarget is assigned or
        /// CurrentUndoMark, CreateUndoMark, GotoMark, Recover or CreateTransaction is used.
        /// </summary>
        public MixedModeler(IModeler primaryModeler)
        {
            this.primaryModeler = primaryModeler;

            // Secondary modelers are attached later through their property setters, each of which
            // copies the primary's active target into the new modeler.
            lightweightModeler = null;
            subDivModeler = null;
            hybridModeler = null;
        }

        /// <summary>
        /// Used to initialize undo data and create an initial undo mark.
        /// </summary>
        public void InitializeUndo()
        {
            // A fresh dictionary replaces any earlier one, so a second call drops the stored marks
            // for every target and starts again with a single entry.
            currentMarkDictionary = new Dictionary<int, MixedModelerUndoMark>();
            // Passing true makes a root mark that wraps each present modeler's existing current
            // mark instead of creating new ones, so initializing undo adds nothing to any
            // modeler's history.
            MixedModelerUndoMark mark = new MixedModelerUndoMark(this, true);
            // Keyed by the primary's active target, which is the same target the root mark read in
            // its constructor; Add cannot collide because the dictionary was just created.
            currentMarkDictionary.Add(primaryModeler.ActiveTarget, mark);
        }

        private IModelerBase GetModeler(ModelerImplementation type)
        {
            if (type == ModelerImplementation.Lightweight)
                return lightweightModeler;
            else if (type == ModelerImplementation.SubD)
                return subDivModeler;
            else if (type == ModelerImplementation.Hybrid)
                return hybridModeler;
            else if (primaryModeler.Type == type)
                return primaryModeler;
            else
                return null;
        }

        private void ThrowIfDifferentModelers(ITopology body1, ITopology body2)
        {
            if (body1.Key.Modeler != body2.Key.Modeler)
                throw new MixedModelerException();
        }

        /// <summary>
        /// Guard used before most forwarded operations: the argument's Key.Modeler must equal the
        /// primary modeler's Type, otherwise MixedModelerException is thrown with no further
        /// detail, so a guarded method does not pass lightweight, subdivision or hybrid topology to
        /// the primary. A null argument fails with NullReferenceException when Key is read.
        /// </summary>
        private void ThrowIfNotPrimaryModeler(ITopology body)
        {
            if (body.Key.Modeler != primaryModeler.Type)
                throw new MixedModelerException();
        }

        /// <summary>
        /// Resolves the topology behind a bounded object for the modeler tests in
        /// TryGetClosestSpan. It returns the object itself when it is an ITopology, otherwise the
        /// Original of a TransformedBoundedSpatial when that is an ITopology, else null. Only one
        /// level of wrapping is removed, so a wrapper whose Original is another wrapper gives null.
        /// </summary>
        private static ITopology TryGetTopologyFromBoundedSpatial(IBoundedSpatial bounded)
        {
            ITopology topology = bounded as ITopology;
            if (topology != null)
                return topology;

            TransformedBoundedSpatial transformed = bounded as TransformedBoundedSpatial;
            if (transformed != null)
            {
                ITopology original = transformed.Original as ITopology;
                if (original != null)
                    return original;
            }
            // Null tells the caller that there is no topology to test, and such arguments are then
            // passed to the primary without a modeler check.
            return null;
        }

        public IModeler PrimaryModeler
        {
            get { return primaryModeler; }
        }

        /// <summary>
        /// Assigning attaches the modeler and immediately gives it the primary's active target.
        /// Marks created before this assignment have no lightweight part, because the mark
        /// constructor records only the modelers present at that moment.
        /// </summary>
        public IStrideModeler LightweightModeler
        {
            set
            {
                int targetId = primaryModeler.ActiveTarget;
                lightweightModeler = value;
                lightweightModeler.ActiveTarget = primaryModeler.ActiveTarget;
            }
            get { return lightweightModeler; }
        }

        /// <summary>
        /// The primary's target is read and then written into the newly attached subdivision
        /// modeler, so both start on the same target.
        /// </summary>
        public ISubDModeler SubDivModeler
        {
            set
            {
                int targetId = primaryModeler.ActiveTarget;
                subDivModeler = value;
                subDivModeler.ActiveTarget = targetId;
            }
            get { return subDivModeler; }
        }

        /// <summary>
        /// The hybrid modeler is put on the primary's current target when attached, in the same way
        /// as the other setters.
        /// </summary>
        public IHybridModeler HybridModeler
        {
            set
            {
                int targetId = primaryModeler.ActiveTarget;
                hybridModeler = value;
                hybridModeler.ActiveTarget = targetId;
            }
            get { return hybridModeler; }
        }

        /// <summary>
        /// The partition is held only by the primary; reading or writing it here does not touch the
        /// secondary modelers.
        /// </summary>
        public Partition Partition
        {
            get { return primaryModeler.Partition; }
            set { primaryModeler.Partition = value; }
        }

        /// <summary>
        /// Reading returns the primary's target. Writing switches the primary first, then the
        /// lightweight and subdivision modelers when present, and finally makes sure the undo
        /// dictionary has an entry for the target.
        /// </summary>
        public int ActiveTarget
        {
            get { return primaryModeler.ActiveTarget; }
            set
            {
                primaryModeler.ActiveTarget = value;
                // The value is read back from the primary instead of reusing value, so the
                // secondary modelers receive whatever target the primary holds after the
                // assignment.
                int targetId = primaryModeler.ActiveTarget;
                if (lightweightModeler != null)
                    lightweightModeler.ActiveTarget = targetId;
                if (subDivModeler != null)
                    subDivModeler.ActiveTarget = targetId;
                // The first visit to a target after InitializeUndo stores a root mark for it, so
                // CurrentUndoMark finds an entry on any target reached through this setter;
                // returning to a known target keeps its existing mark. This line throws
                // NullReferenceException if InitializeUndo has not run.
                if (!currentMarkDictionary.ContainsKey(targetId))
                {
                    // The mark constructor reads its target from primaryModeler.ActiveTarget, so
                    // the primary must already be switched here; otherwise the mark would record
                    // the previous target while being stored under the new key.
                    MixedModelerUndoMark mark = new MixedModelerUndoMark(this, true);
                    currentMarkDictionary[targetId] = mark;
                }
            }
        }

        #region IModeler Members

        /// <summary>
        /// These read-only properties report the primary modeler's values only; the secondary
        /// modelers' thread counts, lock state and settings are not consulted.
        /// </summary>
        public int ThreadCount
        {
            get { return primaryModeler.ThreadCount; }
        }

        public bool IsLockedInThisThread
        {
            get { return primaryModeler.IsLockedInThisThread; }
        }

        public IModelerSettings Settings
        {
            get { return primaryModeler.Settings; }
        }

        [Obsolete]
        public int CurrentTimestamp
        {
            get { return primaryModeler.CurrentTimestamp; }
        }

        /// <summary>
        /// This is the primary's implementation value, so comparing a body's Key.Modeler with it
        /// tests for primary-owned topology, the same test ThrowIfNotPrimaryModeler applies.
        /// </summary>
        public ModelerImplementation Type
        {
            get { return primaryModeler.Type; }
        }

        public IModelerVersion Version
        {
            get { return primaryModeler.Version; }
        }

        public Type SolidBodyType
        {
            get { return primaryModeler.SolidBodyType; }
        }

        public bool ModelerBodyDeletedEventSupported
        {
            get { return primaryModeler.ModelerBodyDeletedEventSupported; }
        }

        public bool SupportsExtendedWireRendering
        {
            get { return primaryModeler.SupportsExtendedWireRendering; }
        }

        public double DefaultSplineFitPrecision
        {
            get { return primaryModeler.DefaultSplineFitPrecision; }
        }

        public IGeometryServices GeometryServices
        {
            get { return primaryModeler.GeometryServices; }
        }

        public IModelerService ModelerService
        {
            get { return primaryModeler.ModelerService; }
        }

        /// <summary>
        /// The face is checked against the primary before the points are tested; the points are
        /// plain coordinates and need no check.
        /// </summary>
        public bool ArePointsOnFace(IFace face, ICollection<Point3D> points, double tol)
        {
            ThrowIfNotPrimaryModeler(face);
            return primaryModeler.ArePointsOnFace(face, points, tol);
        }

        /// <summary>
        /// Related targets are registered with the primary only.
        /// </summary>
        public void AddAsRelatedTarget(int targetId)
        {
            primaryModeler.AddAsRelatedTarget(targetId);
        }

        /// <summary>
        /// Only the target body is checked; the axis points, bend vector and tracker pass through
        /// unchanged.
        /// </summary>
        public ISolidBody BendBody(ISolidBody targetBody, Point3D axisStart, Point3D axisEnd, Vector bendVector, double angle, double radius, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            return primaryModeler.BendBody(targetBody, axisStart, axisEnd, bendVector, angle, radius, tracker);
        }

        public bool SimplifyFace(IFace iFace, double tol)
        {
            ThrowIfNotPrimaryModeler(iFace);
            return primaryModeler.SimplifyFace(iFace, tol);
        }

        /// <summary>
        /// Every face is checked before the primary is called, so one foreign face aborts the whole
        /// call before any face is simplified, and the ref collection stays as the caller supplied
        /// it.
        /// </summary>
        public bool SimplifyFaces(ICollection<IFace> iFaces, ref ICollection<IFace> oModifiedFaces, double tol)
        {
            foreach (IFace iFace in iFaces) ThrowIfNotPrimaryModeler(iFace);
            return primaryModeler.SimplifyFaces(iFaces, ref oModifiedFaces, tol);
        }

        /// <summary>
        /// Free lists are cleared in the primary only.
        /// </summary>
        public void ClearAllFreeLists()
        {
            primaryModeler.ClearAllFreeLists();
        }

        /// <summary>
        /// Curves are not topology-checked, so trimmed curves from any source go straight to the
        /// primary.
        /// </summary>
        public bool ClosestPointsOfTwoCurves(ITrimmedCurve frist, ITrimmedCurve second, out ICurveEvaluation eval1, out ICurveEvaluation eval2)
        {
            return primaryModeler.ClosestPointsOfTwoCurves(frist, second, out eval1, out eval2);
        }

        public ISpline CombineSplines(ISpline firstSpline, ISpline secondSpline, bool simplifyKnot)
        {
            return primaryModeler.CombineSplines(firstSpline, secondSpline, simplifyKnot);
        }

        /// <summary>
        /// Each face is checked first; an empty face collection passes the loop and is forwarded as
        /// is.
        /// </summary>
        public ICollection<ITrimmedCurve> ComputeShadowCurves(ICollection<IFace> faces, Direction referenceDirection, double angle, bool bothDirections)
        {
            foreach (IFace face in faces) ThrowIfNotPrimaryModeler(face);
            return primaryModeler.ComputeShadowCurves(faces, referenceDirection, angle, bothDirections);
        }

        public bool ContainsCurve(ISurface surface, ITrimmedCurve curve, bool partialOk)
        {
            return primaryModeler.ContainsCurve(surface, curve, partialOk);
        }

        /// <summary>
        /// Only raw arrays come in, so no modeler check applies; the out rendering is the one the
        /// primary produces.
        /// </summary>
        public ISolidBody ConvertConnectedMeshToSolid(float[] vertices, int[] faceData, int[] edgeData, int[] vertexData, int[] globalEdgeArray, bool mergeFaces, HashSet<int> doubleSidedFaces, double[] ptAndNormal, bool[] mergeableEdges, int[][] faceLoops, int[] nonManifoldEdges, int[] nonManifoldVertices, int[] badEdges, IProgressTrackerTask progressTracker, out IBodyRendering bodyRendering)
        {
            return primaryModeler.ConvertConnectedMeshToSolid(vertices, faceData, edgeData, vertexData, globalEdgeArray, mergeFaces, doubleSidedFaces, ptAndNormal, mergeableEdges, faceLoops, nonManifoldEdges, nonManifoldVertices, badEdges, progressTracker, out bodyRendering);
        }

        public ISpline ConvertToSpline(ITrimmedCurve trimmedCurve, bool cubicC2, double tol)
        {
            return primaryModeler.ConvertToSpline(trimmedCurve, cubicC2, tol);
        }

        public IDictionary<ITrimmedCurve, ITrimmedCurve> CopyManyTrimmedCurvesOrEdges(IEnumerable<ITrimmedCurve> trimCurves)
        {
            return primaryModeler.CopyManyTrimmedCurvesOrEdges(trimCurves);
        }

        /// <summary>
        /// Boundary and guide constraints are forwarded without any modeler check.
        /// </summary>
        public ISolidBody CoverCurves(ICollection<BoundaryConstraint> boundary, ICollection<GuideConstraint> guides, CoverCurvesOptions options)
        {
            return primaryModeler.CoverCurves(boundary, guides, options);
        }

        /// <summary>
        /// Both the target and the covered body must be primary topology; the boundary constraints
        /// and sewing edges are not checked.
        /// </summary>
        public ISolidBody CoverCurvesStitch(IBody targetBody, IBody coveredBody, ICollection<BoundaryConstraint> boundary, ICollection<IEdge> sewingTargetEdges, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            ThrowIfNotPrimaryModeler(coveredBody);
            return primaryModeler.CoverCurvesStitch(targetBody, coveredBody, boundary, sewingTargetEdges, tracker);
        }

        /// <summary>
        /// All sheet bodies are checked before stitching starts; the out collection comes from the
        /// primary.
        /// </summary>
        public void StitchBodies(ICollection<ISolidBody> sheetbodies, out ICollection<ISolidBody> resultbodies, double tolerance, ITracker tracker)
        {
            foreach (ISolidBody iSheetBody in sheetbodies) ThrowIfNotPrimaryModeler(iSheetBody);
            primaryModeler.StitchBodies(sheetbodies, out resultbodies, tolerance, tracker);
        }

        /// <summary>
        /// Builds renderings itself instead of forwarding: each tuple's body is cast to
        /// IBodyWithFacesInternal and asked for its facet rendering. The result has one rendering
        /// per tuple in input order and is empty for an empty input. No modeler check is made, and
        /// a body that does not implement that interface makes the cast throw InvalidCastException.
        /// </summary>
        public void GetBodiesTessellation(ICollection<Tuple<ISolidBody, TessellationInfo, ICollection<KeyValuePair<IFace, TessellationInfo>>>> tessinfo, out ICollection<IBodyRendering> resultbodies)
        {
            resultbodies = new List<IBodyRendering>();
            foreach (Tuple<ISolidBody, TessellationInfo, ICollection<KeyValuePair<IFace, TessellationInfo>>> tessblock in tessinfo)
            {
                ISolidBody iSolidBody = tessblock.Item1;
                TessellationInfo tessinfoBody = tessblock.Item2;
                ICollection<KeyValuePair<IFace, TessellationInfo>> tessfacesdict = tessblock.Item3;
                // Item2 carries the body-level tessellation settings and Item3 the
                // face-and-setting pairs, both handed to the same call.
                IBodyRendering iBodyRendering = ((IBodyWithFacesInternal)iSolidBody).GetFacetRendering(tessinfoBody, tessfacesdict);
                resultbodies.Add(iBodyRendering);
            }
        }

        /// <summary>
        /// Primitive creation takes no existing topology, so there is nothing to check.
        /// </summary>
        public ISolidBody CreateBlock(Point3D origin, Vector dirU, Vector dirV, double dx, double dy, double dz)
        {
            return primaryModeler.CreateBlock(origin, dirU, dirV, dx, dy, dz);
        }

        /// <summary>
        /// The file name is passed as is; reading the file is left to the primary.
        /// </summary>
        public ICollection<ISolidBody> CreateBodiesFromTessFile(string fileName)
        {
            return primaryModeler.CreateBodiesFromTessFile(fileName);
        }

        /// <summary>
        /// The two CreateBSplineSurface overloads differ only in the parameter ranges, and both go
        /// to the primary unchanged.
        /// </summary>
        public ISurface CreateBSplineSurface(int KU, int KV, int NU, int NV, bool closedU, bool closedV, bool periodicU, bool periodicV, IList<double> knotsUList, IList<double> knotsVList, IList<double> controlsList, IList<double> weightsList)
        {
            return primaryModeler.CreateBSplineSurface(KU, KV, NU, NV, closedU, closedV, periodicU, periodicV, knotsUList, knotsVList, controlsList, weightsList);
        }

        public ISurface CreateBSplineSurface(int KU, int KV, int NU, int NV, bool closedU, bool closedV, bool periodicU, bool periodicV, IList<double> knotsUList, IList<double> knotsVList, IList<double> controlsList, IList<double> weightsList, Interval rangeU, Interval rangeV)
        {
            return primaryModeler.CreateBSplineSurface(KU, KV, NU, NV, closedU, closedV, periodicU, periodicV, knotsUList, knotsVList, controlsList, weightsList, rangeU, rangeV);
        }

        /// <summary>
        /// The facet body is not checked, and all out values come straight from the primary.
        /// </summary>
        public bool CreateCADFromMesh(IFacetBody mesh, bool smoothenCurves, bool smoothenCurvesMore, IProgressTrackerTask progressTracker, string[] messages, Point3D[] boundaryLoopPts, List<List<int>> boundaryLoopIndices, List<int> boundaryLoopVerticesMeshIndex, List<IEdge> boundaryEdges, out ISolidBody[] CADbodies, out int numBadQuad, out int numMissingBsplines, out int numPatches)
        {
            return primaryModeler.CreateCADFromMesh(mesh, smoothenCurves, smoothenCurvesMore, progressTracker, messages, boundaryLoopPts, boundaryLoopIndices, boundaryLoopVerticesMeshIndex, boundaryEdges, out CADbodies, out numBadQuad, out numMissingBsplines, out numPatches);
        }

        /// <summary>
        /// solidBody is forwarded without a modeler check, and the lists go to the primary as
        /// given.
        /// </summary>
        public bool IndexMeshForBody(ISolidBody solidBody, TessellationInfo tessellationInfo, List<Point3D> triangleVertices, List<int> triangleIndices, List<int> faceDelimiters, List<List<int>> edgePolyIndices)
        {
            return primaryModeler.IndexMeshForBody(solidBody, tessellationInfo, triangleVertices, triangleIndices, faceDelimiters, edgePolyIndices);
        }

        /// <summary>
        /// Works on plain point pairs, so no topology check applies.
        /// </summary>
        public ICollection<Pair<float[], int[]>> CreateCappingFaces(ICollection<Pair<Point3D, Point3D>> edges, Point3D origin, Direction normal, bool capWithInterior)
        {
            return primaryModeler.CreateCappingFaces(edges, origin, normal, capWithInterior);
        }

        public ISolidBody CreateCompositeSweep(ICollection<ITrimmedCurve> profiles, ITrimmedCurve path)
        {
            return primaryModeler.CreateCompositeSweep(profiles, path);
        }

        /// <summary>
        /// Both cylinder overloads are forwarded unchanged, one with raw float coordinates and one
        /// with points plus combine and unite flags.
        /// </summary>
        public ICollection<ISolidBody> CreateCylindersFromPoints(float[] coords, double r)
        {
            return primaryModeler.CreateCylindersFromPoints(coords, r);
        }

        public ICollection<ISolidBody> CreateCylindersFromPoints(Point3D[] pts, double r, bool combine, bool unite)
        {
            return primaryModeler.CreateCylindersFromPoints(pts, r, combine, unite);
        }

        public Point3D[] CreateEvenlySpacedPolyline(IList<ITrimmedCurve> trimmedCurves, double dist)
        {
            return primaryModeler.CreateEvenlySpacedPolyline(trimmedCurves, dist);
        }

        /// <summary>
        /// The edges given for each surface are not checked against the primary.
        /// </summary>
        public ISurface CreateFilletSurface(ISurface surface1, bool reversed1, IEdge edge1, ISurface surface2, bool reversed2, IEdge edge2, double radius, Point3D start, Point3D end)
        {
            return primaryModeler.CreateFilletSurface(surface1, reversed1, edge1, surface2, reversed2, edge2, radius, start, end);
        }

        /// <summary>
        /// Helix creation is purely geometric and forwarded unchanged.
        /// </summary>
        public IModelerHelixCurve CreateHelix(Point3D axisStart, Point3D axisEnd, Point3D startPos, double helixRadius, double helixPitch, double taperAngle, bool rightHanded, double startParam, double endParam)
        {
            return primaryModeler.CreateHelix(axisStart, axisEnd, startPos, helixRadius, helixPitch, taperAngle, rightHanded, startParam, endParam);
        }

        public ISolidBody CreateLatticeBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius)
        {
            return primaryModeler.CreateLatticeBodyFromStars(verts, latticeEdges, stars, edgeConnections, cylRadius);
        }

        /// <summary>
        /// The loft modeler returned is the primary's own and is not wrapped by this class.
        /// </summary>
        public ILoftModeler CreateLoftModeler()
        {
            return primaryModeler.CreateLoftModeler();
        }

        public bool CreateMeshBodyFromStars(Point3D[] verts, Pair<int, int>[] latticeEdges, int[][] stars, int[][] edgeConnections, double cylRadius, float[] radiusPerStar, out float[] outVertices, out int[] outTriangleIndices)
        {
            return primaryModeler.CreateMeshBodyFromStars(verts, latticeEdges, stars, edgeConnections, cylRadius, radiusPerStar, out outVertices, out outTriangleIndices);
        }

        /// <summary>
        /// Unlike the other creators, the primary's model is wrapped in a MixedModel, so callers
        /// get a model object from this mixed layer.
        /// </summary>
        public IModel CreateModel()
        {
            return new MixedModel(primaryModeler.CreateModel());
        }

        public IModelerCurve CreateModelerCurve(BSplineData bsplineData)
        {
            return primaryModeler.CreateModelerCurve(bsplineData);
        }

        public ICollection<ITrimmedCurve> CreateOutline(ICollection<ITrimmedCurve> projectedCurves, IPlane plane, double tolerance)
        {
            return primaryModeler.CreateOutline(projectedCurves, plane, tolerance);
        }

        public ISolidBody CreatePatchSheet(ISurface surface, double uMin, double uMax, double vMin, double vMax)
        {
            return primaryModeler.CreatePatchSheet(surface, uMin, uMax, vMin, vMax);
        }

        public ISolidBody CreateSheetBodyFrom4Curves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries)
        {
            return primaryModeler.CreateSheetBodyFrom4Curves(boundaryCurves, fixedBoundaries);
        }

        /// <summary>
        /// The facet body, adjacent edges and boundary curves are forwarded without checks.
        /// </summary>
        public ISolidBody CreateSheetBodyFromChoppedMesh(IFacetBody facetBody, Point3D[] cornerPts, int[] cornerPtsIndices, int nU, int nV, IEdge[] adjacentEdges, ITrimmedCurve[] bdyCurves)
        {
            return primaryModeler.CreateSheetBodyFromChoppedMesh(facetBody, cornerPts, cornerPtsIndices, nU, nV, adjacentEdges, bdyCurves);
        }

        public ISolidBody CreateSheetBodyFromMesh(Point3D[] positions, int nPos, int[] indices, int nInd, Point3D[] corners, int nCorner, int nU, int nV, IEdge[] adjacentEdges, int nAdjEdges)
        {
            return primaryModeler.CreateSheetBodyFromMesh(positions, nPos, indices, nInd, corners, nCorner, nU, nV, adjacentEdges, nAdjEdges);
        }

        public ISolidBody CreateSheetBodyFromUntrimmedMesh(Point3D[] positions, int[] indices, Point3D[] corners, Point3D[] trimPts, int nU, int nV, IEdge[] adjacentEdges, bool[] edgeIsTangent, ITrimmedCurve[] bdyCurves)
        {
            return primaryModeler.CreateSheetBodyFromUntrimmedMesh(positions, indices, corners, trimPts, nU, nV, adjacentEdges, edgeIsTangent, bdyCurves);
        }

        public ISolidBody CreateSheetFromSurface(ISurface iSurface)
        {
            return primaryModeler.CreateSheetFromSurface(iSurface);
        }

        public ISolidBody[] CreateSolidFromFacets(Point3D[] vertices, double lengthFactor, bool mergeFaces, IProgressTrackerTask progressTracker, out IBodyRendering[] bodyRendering)
        {
            return primaryModeler.CreateSolidFromFacets(vertices, lengthFactor, mergeFaces, progressTracker, out bodyRendering);
        }

        public ITrimmedCurve CreateSplineByFittingPts(IList<Point3D> samplePnts, Vector startTangent, Vector endTangent, double fitTol, bool periodic, out double actTol)
        {
            return primaryModeler.CreateSplineByFittingPts(samplePnts, startTangent, endTangent, fitTol, periodic, out actTol);
        }

        public ITrimmedCurve CreateSplineUV(IList<ParamUV> points, ISurface surface)
        {
            return primaryModeler.CreateSplineUV(points, surface);
        }

        public ITrimmedCurve CreateSplineUV(ParamUV startUV, ParamUV endUV, ISurface surface)
        {
            return primaryModeler.CreateSplineUV(startUV, endUV, surface);
        }

        public ICollection<ITrimmedCurve> CreateSplineUV(BSplineData data, ISurface surface)
        {
            return primaryModeler.CreateSplineUV(data, surface);
        }

        public ICollection<ITrimmedCurve> CreateSplineUV(ICurve curve, ISurface surface)
        {
            return primaryModeler.CreateSplineUV(curve, surface);
        }

        /// <summary>
        /// Subdivision blocks are made by the primary modeler, not by the attached subdivision
        /// modeler.
        /// </summary>
        public ISolidBody CreateSubDivisionBlock(double sideLength)
        {
            return primaryModeler.CreateSubDivisionBlock(sideLength);
        }

        /// <summary>
        /// The face is not checked here; the control cage body is created by the primary.
        /// </summary>
        public ISolidBody CreateSubDivisionCrtlCageBody(IFace face)
        {
            return primaryModeler.CreateSubDivisionCrtlCageBody(face);
        }

        /// <summary>
        /// Index mesh subdivision bodies are also created by the primary.
        /// </summary>
        public ISolidBody CreateSubDivisionFromIndexMesh(Point3D[] verts, int[] faces)
        {
            return primaryModeler.CreateSubDivisionFromIndexMesh(verts, faces);
        }

        public ISurface CreateSurfacePatchFromCurves(ICollection<ITrimmedCurve> boundaryCurves, bool[] fixedBoundaries)
        {
            return primaryModeler.CreateSurfacePatchFromCurves(boundaryCurves, fixedBoundaries);
        }

        /// <summary>
        /// steps is passed unchanged; no validation happens in this layer.
        /// </summary>
        public IFrame[] CreateTransformsFor3DSweep(ITrimmedCurve trimmedCurve, int steps)
        {
            return primaryModeler.CreateTransformsFor3DSweep(trimmedCurve, steps);
        }

        public ITrimmedCurve CreateTrimmedBSplineCurve(int K, int N, IList<double> knotsList, IList<double> controlsList, IList<double> weightsList, double point_tol, double knot_tol)
        {
            return primaryModeler.CreateTrimmedBSplineCurve(K, N, knotsList, controlsList, weightsList, point_tol, knot_tol);
        }

        /// <summary>
        /// Instead of throwing, bodies owned by other modelers are filtered out of the scene: only
        /// entries whose body Key.Modeler equals the primary Type are copied, in order, into a new
        /// list. For example, a scene of three bodies with one lightweight body forwards two, and
        /// if none remain the primary is not called.
        /// </summary>
        public void CreateWire(RenderingMode renderingMode, Matrix projection, IList<BodyWithTransformation> scene)
        {
            IList<BodyWithTransformation> scene2 = new List<BodyWithTransformation>();
            foreach (BodyWithTransformation bodyWithTransformation in scene)
            {
                if (bodyWithTransformation.Body.Key.Modeler == primaryModeler.Type)
                    scene2.Add(bodyWithTransformation);
            }
            if (scene2.Count > 0)
                primaryModeler.CreateWire(renderingMode, projection, scene2);
        }

        /// <summary>
        /// Uses the same filtering as the shorter overload, with the quality flags, interval and
        /// classification options and filter passed along.
        /// </summary>
        public void CreateWire(RenderingMode renderingMode, RenderingModeQualityFlags qualityFlags, Matrix projection, bool wantInterval, bool wantEdgeClassification, bool wantInteriorAndExterior, Predicate<Visibility> filter, IList<BodyWithTransformation> scene, out RenderingModeQualityFlags obtainedQuality)
        {
            // Out parameters must be assigned on every path, so the caller receives this value
            // when no primary body remains and the primary is not asked.
            obtainedQuality = RenderingModeQualityFlags.NumericalSilhouettesAsPolylines;

            IList<BodyWithTransformation> scene2 = new List<BodyWithTransformation>();
            foreach (BodyWithTransformation bodyWithTransformation in scene)
            {
                if (bodyWithTransformation.Body.Key.Modeler == primaryModeler.Type)
                    scene2.Add(bodyWithTransformation);
            }
            if (scene2.Count > 0)
                primaryModeler.CreateWire(renderingMode, qualityFlags, projection, wantInterval, wantEdgeClassification, wantInteriorAndExterior, filter, scene2, out obtainedQuality);
        }

        /// <summary>
        /// Expression-bundle curve creation is forwarded unchanged.
        /// </summary>
        public ITrimmedCurve curveEvalfromEB_create(IExpressionBundle equation, double min, double max)
        {
            return primaryModeler.curveEvalfromEB_create(equation, min, max);
        }

        /// <summary>
        /// Bodies in the tracker pairs and the dictionary keys are checked; the face values in the
        /// dictionary are not.
        /// </summary>
        public IList<IList<ISolidBody>> DetectAndUnhookCoincidentFaces(IList<Pair<ISolidBody, ITracker>> bodyToTracker, double tol, IMultiValueDictionary<ISolidBody, IFace> newCoinfaceBodyToOldCoinfaceDict)
        {
            foreach (Pair<ISolidBody, ITracker> pair in bodyToTracker)
                ThrowIfNotPrimaryModeler(pair.First);
            foreach (ISolidBody iSolidBody in newCoinfaceBodyToOldCoinfaceDict.Keys)
                ThrowIfNotPrimaryModeler(iSolidBody);
            return primaryModeler.DetectAndUnhookCoincidentFaces(bodyToTracker, tol, newCoinfaceBodyToOldCoinfaceDict);
        }

        public ICollection<ITrimmedCurve> EmbedCurve(ITrimmedCurve curve, ISurface surface)
        {
            return primaryModeler.EmbedCurve(curve, surface);
        }

        /// <summary>
        /// The edge is not checked; the radius and offsets are filled by the primary.
        /// </summary>
        public bool EstimateFilletRadius(IEdge edge, Point3D pt, Direction normal, bool chamfer, out double radius, out double offset1, out double offset2)
        {
            return primaryModeler.EstimateFilletRadius(edge, pt, normal, chamfer, out radius, out offset1, out offset2);
        }

        /// <summary>
        /// All bodies are checked before the coincidence search; an empty list is forwarded.
        /// </summary>
        public bool FindCoincidentFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker, out IList<Pair<IFace, IFace>> concidentFaces)
        {
            foreach (IBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FindCoincidentFacesFPQ(solidBodies, tol, progressTracker, out concidentFaces);
        }

        /// <summary>
        /// The single body is checked before the search for small entities.
        /// </summary>
        public ICollection<ITopology> FindSmallEntities(IBody body, double tolerance)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FindSmallEntities(body, tolerance);
        }

        /// <summary>
        /// Each face is checked through a body: a TransformedFace through its Master's body, any
        /// other face through its own Body. The second face is checked only if the first passes.
        /// </summary>
        public bool IsValidCoincidentPair(IFace face1, IFace face2, double tolerance)
        {
            ThrowIfNotPrimaryModeler(face1 is TransformedFace ? ((TransformedFace)face1).Master.Body : face1.Body);
            ThrowIfNotPrimaryModeler(face2 is TransformedFace ? ((TransformedFace)face2).Master.Body : face2.Body);
            return primaryModeler.IsValidCoincidentPair(face1, face2, tolerance);
        }

        /// <summary>
        /// No modeler check is made on the faces or edges in either pair; the out beam connections
        /// come from the primary.
        /// </summary>
        public ICollection<ICollection<ITopology>> FindCoincidentTopology(Pair<ICollection<IFace>, ICollection<IFace>> faces, Pair<ICollection<IEdge>, ICollection<IEdge>> edges, double tol, TessellationInfo tessellationInfo, IProgressTrackerTask progressTracker, bool searchWithInBodyAsWell, out IList<Pair<Point3D, ICollection<ITopology>>> beamVertexConnections)
        {
            return primaryModeler.FindCoincidentTopology(faces, edges, tol, tessellationInfo, progressTracker, searchWithInBodyAsWell, out beamVertexConnections);
        }

        /// <summary>
        /// The bodies are checked first; wasInterrupted is passed by ref, so whatever the primary
        /// stores there reaches the caller.
        /// </summary>
        public bool FindContactFacesFPQ(IList<IBody> solidBodies, double tol, IProgressTrackerTask progressTracker, ref bool wasInterrupted, out IList<Pair<IFace, IFace>> contactFaces)
        {
            foreach (IBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FindContactFacesFPQ(solidBodies, tol, progressTracker, ref wasInterrupted, out contactFaces);
        }

        /// <summary>
        /// Only the solid bodies are checked; the tracker dictionary and progress task go through
        /// as given.
        /// </summary>
        public IDictionary<IEdge, HashSet<IFace>> FindEdgeFaceInteractions(ICollection<ISolidBody> solidBodies, double tol, IDictionary<ISolidBody, ITracker> trackers, IProgressTrackerTask progressTracker)
        {
            foreach (ISolidBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FindEdgeFaceInteractions(solidBodies, tol, trackers, progressTracker);
        }

        /// <summary>
        /// The body is checked before sliver search; the area and distance limits are passed
        /// through.
        /// </summary>
        public IList<Pair<IFace, IEdge>> FindSliverAppendage(ISolidBody body, double maxArea, double distanceCheck)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FindSliverAppendage(body, maxArea, distanceCheck);
        }

        public ISurface FitBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol)
        {
            return primaryModeler.FitBSplineSurface(nU, nV, dataPts, tol);
        }

        public ISolidBody FitBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol)
        {
            return primaryModeler.FitBSplineSurfaceAndCreateBody(nU, nV, dataPts, tol);
        }

        /// <summary>
        /// Only primary sheet bodies can be flattened through this layer.
        /// </summary>
        public ISolidBody FlattenSheetBody(ISolidBody body, Point3D refPoint)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.FlattenSheetBody(body, refPoint);
        }

        /// <summary>
        /// Floating-point control values are forwarded untouched to the primary.
        /// </summary>
        public int FloatControl(int newControl, int newMask)
        {
            return primaryModeler.FloatControl(newControl, newMask);
        }

        /// <summary>
        /// Every body is checked before the fuzz value is computed.
        /// </summary>
        public bool GetClashGlobalFuzz(IList<IBody> bodies, out double value)
        {
            foreach (IBody body in bodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.GetClashGlobalFuzz(bodies, out value);
        }

        public IDictionary<ITrimmedCurve, Pair<IList<int>, IList<int>>> GetClosestPoints(ICollection<ITrimmedCurve> trimCurves, IDictionary<int, Point3D> indexToPoint, double tol)
        {
            return primaryModeler.GetClosestPoints(trimCurves, indexToPoint, tol);
        }

        /// <summary>
        /// Every body is checked before the quantile is computed; the quantile value itself is
        /// passed unchanged.
        /// </summary>
        public bool GetEdgeLengthsQuantile(IList<IBody> bodies, double quantile, out double value)
        {
            foreach (IBody body in bodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.GetEdgeLengthsQuantile(bodies, quantile, out value);
        }

        /// <summary>
        /// The edge is not checked; both reference points are filled by the primary.
        /// </summary>
        public void GetEdgeReferencePoints(IEdge edge, out Point3D firstPoint, out Point3D secondPoint)
        {
            primaryModeler.GetEdgeReferencePoints(edge, out firstPoint, out secondPoint);
        }

        public ICollection<IEdge> GetFaceEdges(ICollection<IFace> faces)
        {
            return primaryModeler.GetFaceEdges(faces);
        }

        public Box GetFaceExactCostlyBoundingBox(IFace firstFace, Matrix trans)
        {
            return primaryModeler.GetFaceExactCostlyBoundingBox(firstFace, trans);
        }

        public Point3D[] GetFitCubicBezierCurvesPoints(IEnumerable<Point3D> polyLine, int count, double fitTol, bool periodic)
        {
            return primaryModeler.GetFitCubicBezierCurvesPoints(polyLine, count, fitTol, periodic);
        }

        public ICollection<ILoop> GetOuterLoops(IEnumerable<ILoop> loops)
        {
            return primaryModeler.GetOuterLoops(loops);
        }

        /// <summary>
        /// Picks the modeler by the topology's implementation value. The primary comparison runs
        /// first, so a topology matching the primary Type goes there even if that value is also one
        /// of the secondary kinds. Any other unmatched value gives Partition.NotUndoable, and a
        /// secondary kind whose modeler is not attached throws NullReferenceException.
        /// </summary>
        public Partition GetPartition(ITopology modelerObject)
        {
            if (modelerObject.Key.Modeler == primaryModeler.Type)
                return primaryModeler.GetPartition(modelerObject);
            else if (modelerObject.Key.Modeler == ModelerImplementation.Lightweight)
                return lightweightModeler.GetPartition(modelerObject);
            else if (modelerObject.Key.Modeler == ModelerImplementation.SubD)
                return subDivModeler.GetPartition(modelerObject);
            else if (modelerObject.Key.Modeler == ModelerImplementation.Hybrid)
                return hybridModeler.GetPartition(modelerObject);
            else
                return Partition.NotUndoable;
        }

        /// <summary>
        /// This overload and the next return an empty edge list instead of throwing when the target
        /// belongs to another modeler, so callers simply see no projected edges.
        /// </summary>
        public ICollection<IEdge> GetProjectedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, ISolidBody target, ImprintOptionsStruct imprintOptions, ITracker tracker)
        {
            if (target.Key.Modeler != primaryModeler.Type)
                return new List<IEdge>();
            return primaryModeler.GetProjectedCurves(trimmedCurves, direction, target, imprintOptions, tracker);
        }

        public ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurves, ISolidBody target, ITracker tracker)
        {
            if (target.Key.Modeler != primaryModeler.Type)
                return new List<IEdge>();
            return primaryModeler.GetProjectedCurves(trimmedCurves, target, tracker);
        }

        /// <summary>
        /// This overload throws MixedModelerException for a foreign target, unlike the two
        /// overloads above.
        /// </summary>
        public ICollection<IEdge> GetProjectedCurves(ITrimmedCurve trimmedCurves, ISolidBody target, ITracker tracker, double projectionTolerance)
        {
            ThrowIfNotPrimaryModeler(target);
            return primaryModeler.GetProjectedCurves(trimmedCurves, target, tracker, projectionTolerance);
        }

        /// <summary>
        /// Only the blank body is checked; the tool body is forwarded as given.
        /// </summary>
        public void GetIntersectionCurves(ISolidBody iBlank, ISolidBody iTool, out ICollection<ITrimmedCurve> oCurves)
        {
            ThrowIfNotPrimaryModeler(iBlank);
            oCurves = null;
            primaryModeler.GetIntersectionCurves(iBlank, iTool, out oCurves);
        }

        /// <summary>
        /// The curve and lengths are not topology and pass straight through.
        /// </summary>
        public void FindCurveParamsAtLengths(ICurve iCurve, double iStartParam, ICollection<double> iLengths, out ICollection<Pair<bool, double>> oParamResults)
        {
            primaryModeler.FindCurveParamsAtLengths(iCurve, iStartParam, iLengths, out oParamResults);
        }

        /// <summary>
        /// The share-topology tracking attribute is read here and written below through the primary
        /// only.
        /// </summary>
        public int GetShareTopologyTrackingAttribute(ITopology topo)
        {
            return primaryModeler.GetShareTopologyTrackingAttribute(topo);
        }

        /// <summary>
        /// The control cage body must be primary topology; the subdivision bodies come from the
        /// primary.
        /// </summary>
        public ICollection<ISolidBody> GetSubDivisionBodyFromControlCage(ISolidBody ccBody)
        {
            ThrowIfNotPrimaryModeler(ccBody);
            return primaryModeler.GetSubDivisionBodyFromControlCage(ccBody);
        }

        public Point3D[] GetSubDivisionControlCage(IFace face)
        {
            return primaryModeler.GetSubDivisionControlCage(face);
        }

        /// <summary>
        /// The body is checked before its control cage bodies are requested from the primary.
        /// </summary>
        public ICollection<ISolidBody> GetSubDivisonControlCageBodies(ISolidBody body)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.GetSubDivisonControlCageBodies(body);
        }

        /// <summary>
        /// The target is checked; the two ref start points go by reference to the primary, so any
        /// value it stores there reaches the caller.
        /// </summary>
        public ICollection<IEdge> GetWrappedCurves(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, ISolidBody target, ImprintOptionsStruct imprintOptions, ref Point3D startSourcePoint, ref Point3D startTargetPoint, ITracker tracker, ProgressTrackerTask progressTracker)
        {
            ThrowIfNotPrimaryModeler(target);
            return primaryModeler.GetWrappedCurves(trimmedCurves, direction, target, imprintOptions, ref startSourcePoint, ref startTargetPoint, tracker, progressTracker);
        }

        /// <summary>
        /// The target and every tool body are checked before enclosures are handled, so one foreign
        /// tool stops the call.
        /// </summary>
        public void HandleEnclosures(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            foreach (IBody body in toolBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.HandleEnclosures(targetBody, toolBodies, bodyToTracker, tol);
        }

        /// <summary>
        /// Each face is checked through its Body property before the thickness test.
        /// </summary>
        public bool AreThicknessFaces(IFace faceA, IFace faceB, double thicknessTol)
        {
            ThrowIfNotPrimaryModeler(faceA.Body);
            ThrowIfNotPrimaryModeler(faceB.Body);
            return primaryModeler.AreThicknessFaces(faceA, faceB, thicknessTol);
        }

        /// <summary>
        /// Uses the same checks as HandleEnclosures: target first, then each tool body.
        /// </summary>
        public void HandleIntersections(IBody targetBody, IList<IBody> toolBodies, ITracker bodyToTracker, double tol)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            foreach (IBody body in toolBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.HandleIntersections(targetBody, toolBodies, bodyToTracker, tol);
        }

        /// <summary>
        /// The target and then each tool are checked before imprinting.
        /// </summary>
        public void ImprintBodies(IBody target, IList<IBody> tools, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(target);
            foreach (IBody body in tools) ThrowIfNotPrimaryModeler(body);
            primaryModeler.ImprintBodies(target, tools, tracker);
        }

        /// <summary>
        /// Keys of both transform dictionaries are checked; the matrices are not inspected.
        /// </summary>
        public void GetBafflesAndExternalShells(IDictionary<ISolidBody, Matrix> solidBodyToTransforms, IDictionary<ISolidBody, Matrix> surfBodyToTransforms, double tolerance, out Dictionary<ISolidBody, IList<ISolidBody>> solidBaffles, out Dictionary<ISolidBody, IList<ISolidBody>> solidExternalShells)
        {
            foreach (KeyValuePair<ISolidBody, Matrix> pair in solidBodyToTransforms)
                ThrowIfNotPrimaryModeler(pair.Key);
            foreach (KeyValuePair<ISolidBody, Matrix> pair in surfBodyToTransforms)
                ThrowIfNotPrimaryModeler(pair.Key);
            primaryModeler.GetBafflesAndExternalShells(solidBodyToTransforms, surfBodyToTransforms, tolerance, out solidBaffles, out solidExternalShells);
        }

        /// <summary>
        /// Keys of all three dictionaries are checked separately, so a foreign body in any one of
        /// them stops the imprint, even if the maps list different bodies.
        /// </summary>
        public void ImprintCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform, IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol, bool useFacetedApproach)
        {
            foreach (IBody body in bodyToTrimmedCurves.Keys)
                ThrowIfNotPrimaryModeler(body);
            foreach (IBody body in bodyToTransform.Keys)
                ThrowIfNotPrimaryModeler(body);
            foreach (IBody body in bodyToTracker.Keys)
                ThrowIfNotPrimaryModeler(body);
            primaryModeler.ImprintCurvesOnBody(bodyToTrimmedCurves, bodyToTransform, bodyToTracker, progressTracker, tol, useFacetedApproach);
        }

        /// <summary>
        /// Uses the same three-map check as ImprintCurvesOnBody, without the faceted-approach flag.
        /// </summary>
        public void ProjectCurvesOnBody(IDictionary<IBody, IList<Pair<ITrimmedCurve, double>>> bodyToTrimmedCurves, IDictionary<IBody, Matrix> bodyToTransform, IDictionary<IBody, ITracker> bodyToTracker, ProgressTrackerTask progressTracker, double tol)
        {
            foreach (IBody body in bodyToTrimmedCurves.Keys)
                ThrowIfNotPrimaryModeler(body);
            foreach (IBody body in bodyToTransform.Keys)
                ThrowIfNotPrimaryModeler(body);
            foreach (IBody body in bodyToTracker.Keys)
                ThrowIfNotPrimaryModeler(body);
            primaryModeler.ProjectCurvesOnBody(bodyToTrimmedCurves, bodyToTransform, bodyToTracker, progressTracker, tol);
        }

        /// <summary>
        /// The wire bodies in the map keys are checked; the curves are not.
        /// </summary>
        public void ImprintCurvesOnWire(IDictionary<IBody, IList<ITrimmedCurve>> bodyToTrimmedCurves, ProgressTrackerTask progressTracker, double tol)
        {
            foreach (IBody body in bodyToTrimmedCurves.Keys)
                ThrowIfNotPrimaryModeler(body);
            primaryModeler.ImprintCurvesOnWire(bodyToTrimmedCurves, progressTracker, tol);
        }

        /// <summary>
        /// For each entry, the key body and every body in its tool list are checked before anything
        /// is forwarded.
        /// </summary>
        public void ImprintOverlappingBodiesOnEachOther(IDictionary<IBody, IList<IBody>> bodyToToolBodies, ProgressTrackerTask progressTracker, double tol)
        {
            foreach (KeyValuePair<IBody, IList<IBody>> pair in bodyToToolBodies)
            {
                ThrowIfNotPrimaryModeler(pair.Key);
                foreach (IBody body in pair.Value) ThrowIfNotPrimaryModeler(body);
            }
            primaryModeler.ImprintOverlappingBodiesOnEachOther(bodyToToolBodies, progressTracker, tol);
        }

        /// <summary>
        /// Keys of both dictionaries are checked; the edges and selected entities in the values are
        /// not.
        /// </summary>
        public void ImprintOverlappingEdgesOnBodies(IDictionary<IBody, IList<IEdge>> bodyToImprintEdges, IDictionary<IBody, IList<ITopology>> bodyToSelectedEntities, ProgressTrackerTask progressTracker, double tol)
        {
            foreach (IBody body in bodyToImprintEdges.Keys)
                ThrowIfNotPrimaryModeler(body);
            foreach (IBody body in bodyToSelectedEntities.Keys)
                ThrowIfNotPrimaryModeler(body);
            primaryModeler.ImprintOverlappingEdgesOnBodies(bodyToImprintEdges, bodyToSelectedEntities, progressTracker, tol);
        }

        /// <summary>
        /// Faces are forwarded without a modeler check.
        /// </summary>
        public void ImprintOverlappingFaces(IList<IFace> faces, ProgressTrackerTask progressTracker, double tol)
        {
            primaryModeler.ImprintOverlappingFaces(faces, progressTracker, tol);
        }

        /// <summary>
        /// The body is checked; the transform and location pass through.
        /// </summary>
        public void ImprintPointOnBody(IBody body, Matrix bodyTransform, Point3D location, ITracker tracker, double tol)
        {
            ThrowIfNotPrimaryModeler(body);
            primaryModeler.ImprintPointOnBody(body, bodyTransform, location, tracker, tol);
        }

        /// <summary>
        /// Edges in the map keys are not checked.
        /// </summary>
        public void ImprintPointsOnBodyEdges(IDictionary<IEdge, IList<Point3D>> edgeToPointMap, ITracker tracker, double tol)
        {
            primaryModeler.ImprintPointsOnBodyEdges(edgeToPointMap, tracker, tol);
        }

        public ISurface InterpolateBSplineSurface(int nU, int nV, IList<Point3D> dataPts, IList<Knot> knotsU, IList<Knot> knotsV)
        {
            return primaryModeler.InterpolateBSplineSurface(nU, nV, dataPts, knotsU, knotsV);
        }

        /// <summary>
        /// The Intersect and IntersectCurves overloads take surfaces, faces, bodies or curves and
        /// are all forwarded without modeler checks.
        /// </summary>
        public ICollection<ISurfaceCurveIntPoint> Intersect(ISurface surface, ITrimmedCurve curve)
        {
            return primaryModeler.Intersect(surface, curve);
        }

        public ICollection<ISurfaceCurveIntPoint> Intersect(IFace face, ITrimmedCurve curve)
        {
            return primaryModeler.Intersect(face, curve);
        }

        public void Intersect(IBody body, ITrimmedCurve curve, out ICollection<Pair<IFace, ISurfaceCurveIntPoint>> intersections)
        {
            primaryModeler.Intersect(body, curve, out intersections);
        }

        public ISurfaceSurfaceIntersection Intersect(ISurface surf1, ISurface surf2)
        {
            return primaryModeler.Intersect(surf1, surf2);
        }

        public ICollection<IIntersectionGeometry> Intersect(IHasCurve curve1, IHasCurve curve2)
        {
            return primaryModeler.Intersect(curve1, curve2);
        }

        public ICollection<ICurveCurveIntPoint> IntersectCurves(IHasCurve curve1, IHasCurve curve2)
        {
            return primaryModeler.IntersectCurves(curve1, curve2);
        }

        public IList<ICollection<IIntersectionGeometry>> IntersectCurves(IList<ITrimmedCurve> curves, IList<Pair<int, int>> pairs)
        {
            return primaryModeler.IntersectCurves(curves, pairs);
        }

        public ISurface IntpBSplineSurface(int nU, int nV, Point3D[] dataPts, double tol)
        {
            return primaryModeler.IntpBSplineSurface(nU, nV, dataPts, tol);
        }

        public ISolidBody IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, double tol)
        {
            return primaryModeler.IntpBSplineSurfaceAndCreateBody(nU, nV, dataPts, tol);
        }

        public ISolidBody IntpBSplineSurfaceAndCreateBody(int nU, int nV, Point3D[] dataPts, Vector[] boundaryDerivs, double tol)
        {
            return primaryModeler.IntpBSplineSurfaceAndCreateBody(nU, nV, dataPts, boundaryDerivs, tol);
        }

        public bool IsEdgeCoincident(ITrimmedCurve edgeCurve, ITrimmedCurve curve, double tol)
        {
            return primaryModeler.IsEdgeCoincident(edgeCurve, curve, tol);
        }

        /// <summary>
        /// This list overload goes to the primary, while GetBodiesTessellation above asks each body
        /// for its rendering.
        /// </summary>
        public List<IBodyRendering> GetFacetRendering(IList<ISolidBody> bodies, TessellationInfo tessInfo)
        {
            return primaryModeler.GetFacetRendering(bodies, tessInfo);
        }

        public bool DoesBodyHasSelfIntersections(ISolidBody body)
        {
            return primaryModeler.DoesBodyHasSelfIntersections(body);
        }

        public bool IsPointOnEdge(IEdge edge, Point3D point, double tol)
        {
            return primaryModeler.IsPointOnEdge(edge, point, tol);
        }

        /// <summary>
        /// Returns false instead of throwing for a body owned by another modeler, so it works as a
        /// plain test on mixed input.
        /// </summary>
        public bool IsSubDivisionControlCageBody(IBody body)
        {
            if (body.Key.Modeler != primaryModeler.Type)
                return false;
            return primaryModeler.IsSubDivisionControlCageBody(body);
        }

        /// <summary>
        /// The returned IDisposable is the primary's own lock object; no secondary modeler is
        /// locked.
        /// </summary>
        public IDisposable Lock()
        {
            return primaryModeler.Lock();
        }

        /// <summary>
        /// The bodies in the map keys are checked before stitching.
        /// </summary>
        public bool MakeEdgesConformalByStitching(IDictionary<ISolidBody, ITracker> bodyToTrackerMap, double stitchTol, IProgressTrackerTask progressTracker)
        {
            foreach (ISolidBody sBody in bodyToTrackerMap.Keys) ThrowIfNotPrimaryModeler(sBody);
            return primaryModeler.MakeEdgesConformalByStitching(bodyToTrackerMap, stitchTol, progressTracker);
        }

        public ISolidBody MakeSplineFromPoints(ICollection<Point3D> pts, IPlane plane)
        {
            return primaryModeler.MakeSplineFromPoints(pts, plane);
        }

        public ISolidBody MakeSplineFromMeshSelection(IFacetBody facetBody, ICollection<int> triSelection)
        {
            return primaryModeler.MakeSplineFromMeshSelection(facetBody, triSelection);
        }

        /// <summary>
        /// The gap measures take curves, faces and surfaces and are forwarded without modeler
        /// checks.
        /// </summary>
        public double MaxEdgeEdgeGap(ITrimmedCurve first, ITrimmedCurve second)
        {
            return primaryModeler.MaxEdgeEdgeGap(first, second);
        }

        public double MaxEdgeFaceGap(ITrimmedCurve edge, IFace face)
        {
            return primaryModeler.MaxEdgeFaceGap(edge, face);
        }

        public double MaxFaceFaceGap(IFace first, IFace second)
        {
            return primaryModeler.MaxFaceFaceGap(first, second);
        }

        public double MaxCurveCurveGap(ICurve first, ICurve second)
        {
            return primaryModeler.MaxCurveCurveGap(first, second);
        }

        public double MaxCurveSurfaceGap(ICurve curve, ISurface surface)
        {
            return primaryModeler.MaxCurveSurfaceGap(curve, surface);
        }

        /// <summary>
        /// Only the target body is checked; the faces in the collection are not.
        /// </summary>
        public bool MergeFaces(IBody targetBody, ICollection<IFace> faceCollection, double tol, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            return primaryModeler.MergeFaces(targetBody, faceCollection, tol, tracker);
        }

        /// <summary>
        /// The merge precision out value comes from the primary.
        /// </summary>
        public ITrimmedCurve MergeTrimmedCurvesApproximately(IList<ITrimmedCurve> tCurvesToMerge, out double mergePrec)
        {
            return primaryModeler.MergeTrimmedCurvesApproximately(tCurvesToMerge, out mergePrec);
        }

        public ITrimmedCurve MergeTrimmedCurvesSmooth(IList<ITrimmedCurve> tCurvesToMerge, double precision, out IList<double> tangencyDiscontinuities)
        {
            return primaryModeler.MergeTrimmedCurvesSmooth(tCurvesToMerge, precision, out tangencyDiscontinuities);
        }

        /// <summary>
        /// The offset operations below work on curves, edges and faces and are forwarded without
        /// modeler checks.
        /// </summary>
        public IList<ITrimmedCurve> OffsetCurve(ITrimmedCurve trimmedCurve, double offset, IPlane section)
        {
            return primaryModeler.OffsetCurve(trimmedCurve, offset, section);
        }

        public IList<ITrimmedCurve> OffsetCurves(ICollection<ITrimmedCurve> trimmedCurves, double offset, OffsetCurveGapType offsetGapMode, IPlane section, out IMultiValueDictionary<ITrimmedCurve, ITrimmedCurve> trimCurveToOffsetCurves)
        {
            return primaryModeler.OffsetCurves(trimmedCurves, offset, offsetGapMode, section, out trimCurveToOffsetCurves);
        }

        public ICollection<ITrimmedCurve> OffsetEdgesOnFace(ICollection<IEdge> edges, IFace face, double offset)
        {
            return primaryModeler.OffsetEdgesOnFace(edges, face, offset);
        }

        public IList<ITrimmedCurve> OffsetLoops(ICollection<IEdge> seedEdges, double offset, OffsetCurveGapType offsetGapMode, IFace face)
        {
            return primaryModeler.OffsetLoops(seedEdges, offset, offsetGapMode, face);
        }

        /// <summary>
        /// Journal replay notifications reach the primary only.
        /// </summary>
        public void OnFinishReplayJournal(bool closeLog)
        {
            primaryModeler.OnFinishReplayJournal(closeLog);
        }

        public void OnStartReplayJournal(bool createLog)
        {
            primaryModeler.OnStartReplayJournal(createLog);
        }

        public void OnStartReplayJournalStep(int stepNumber)
        {
            primaryModeler.OnStartReplayJournalStep(stepNumber);
        }

        /// <summary>
        /// Vertices are not checked before precision optimization.
        /// </summary>
        public void OptimizeVertexPrecision(ICollection<IVertex> vertices, ITracker tracker)
        {
            primaryModeler.OptimizeVertexPrecision(vertices, tracker);
        }

        /// <summary>
        /// The blend description is forwarded, and the modified body comes back from the primary.
        /// </summary>
        public bool PerformBlend3Faces(IBlend3Faces blend3F, out ISolidBody modifiedBody)
        {
            return primaryModeler.PerformBlend3Faces(blend3F, out modifiedBody);
        }

        /// <summary>
        /// The bodies are checked; the out vertex clusters and split points and the ref
        /// interruption flag come from the primary.
        /// </summary>
        public void PerformBodyLevelImprintWithFPQ(ICollection<ISolidBody> solidBodies, double tol, IProgressTrackerTask progressTracker, out IList<IList<IVertex>> vertexClusters, out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints, ref bool wasInterrupted)
        {
            foreach (ISolidBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.PerformBodyLevelImprintWithFPQ(solidBodies, tol, progressTracker, out vertexClusters, out edgeToSplitPoints, ref wasInterrupted);
        }

        /// <summary>
        /// Uses the same checks as the overload above, with a single tracker passed along.
        /// </summary>
        public void PerformBodyLevelImprintWithFPQTracker(ICollection<ISolidBody> solidBodies, ITracker bodyTracker, double tol, IProgressTrackerTask progressTracker, out IList<IList<IVertex>> vertexClusters, out IDictionary<IEdge, IList<Point3D>> edgeToSplitPoints, ref bool wasInterrupted)
        {
            foreach (ISolidBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.PerformBodyLevelImprintWithFPQTracker(solidBodies, bodyTracker, tol, progressTracker, out vertexClusters, out edgeToSplitPoints, ref wasInterrupted);
        }

        /// <summary>
        /// The generic compound task runs on the primary with its four arguments; arg4 is passed by
        /// ref, so its final value returns to the caller.
        /// </summary>
        public bool PerformCompoundOperation<T1, T2, T3, T4>(OblaLio.Modeler.ModelerTask<T1, T2, T3, T4> task, T1 arg1, T2 arg2, T3 arg3, ref T4 arg4)
        {
            return primaryModeler.PerformCompoundOperation<T1, T2, T3, T4>(task, arg1, arg2, arg3, ref arg4);
        }

        /// <summary>
        /// The bodies are checked before the facet-based imprint; the X-junction flag is passed
        /// unchanged.
        /// </summary>
        public void PerformFacetBasedImprint(ICollection<ISolidBody> solidBodies, double tol, IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted)
        {
            foreach (ISolidBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.PerformFacetBasedImprint(solidBodies, tol, progressTracker, imprintXJunctions, ref wasInterrupted);
        }

        /// <summary>
        /// Uses the same checks as PerformFacetBasedImprint, with a tracker added.
        /// </summary>
        public void PerformFacetBasedImprintWithFPQTracker(ICollection<ISolidBody> solidBodies, ITracker bodyTracker, double tol, IProgressTrackerTask progressTracker, bool imprintXJunctions, ref bool wasInterrupted)
        {
            foreach (ISolidBody body in solidBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.PerformFacetBasedImprintWithFPQTracker(solidBodies, bodyTracker, tol, progressTracker, imprintXJunctions, ref wasInterrupted);
        }

        public void PrecomputeFilletInfo(IEnumerable<IFace> faces)
        {
            primaryModeler.PrecomputeFilletInfo(faces);
        }

        /// <summary>
        /// The edge-to-face map is not checked.
        /// </summary>
        public bool ProjectEdgeFaceInteractions(IDictionary<IEdge, HashSet<IFace>> edgeFaceDic, double tol, ITracker tracker)
        {
            return primaryModeler.ProjectEdgeFaceInteractions(edgeFaceDic, tol, tracker);
        }

        /// <summary>
        /// The first body of each pair is checked; the faces in each pair are not.
        /// </summary>
        public ICollection<ISolidBody> ProjectEdgesOntoFaces(ICollection<Pair<ISolidBody, ICollection<IFace>>> data, double tol, ITracker tracker)
        {
            foreach (Pair<ISolidBody, ICollection<IFace>> pair in data)
                ThrowIfNotPrimaryModeler(pair.First);
            return primaryModeler.ProjectEdgesOntoFaces(data, tol, tracker);
        }

        /// <summary>
        /// The points are projected by the primary, and the evaluations come back through the out
        /// parameter.
        /// </summary>
        public void ProjectPoints(IModelerCurve iCurve, IEnumerable<Point3D> iPoints, out IEnumerable<ICurveEvaluation> oEvals)
        {
            primaryModeler.ProjectPoints(iCurve, iPoints, out oEvals);
        }

        /// <summary>
        /// The target body is checked before the lines are projected.
        /// </summary>
        public ICollection<Pair<IEdge, IFace>> ProjectLinesOnBody(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, double dist, ISolidBody target)
        {
            ThrowIfNotPrimaryModeler(target);
            return primaryModeler.ProjectLinesOnBody(trimmedCurves, direction, dist, target);
        }

        /// <summary>
        /// The target body is checked before the planar curves are projected.
        /// </summary>
        public bool ProjectPlanarCurvesOnBody(ICollection<ITrimmedCurve> trimmedCurves, Direction direction, double dist, ISolidBody target, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(target);
            return primaryModeler.ProjectPlanarCurvesOnBody(trimmedCurves, direction, dist, target, tracker);
        }

        /// <summary>
        /// Curve projections onto planes and surfaces involve no topology and need no check.
        /// </summary>
        public ITrimmedCurve ProjectTrimmedCurve(ITrimmedCurve trimmedCurve, IPlane targetPlane)
        {
            return primaryModeler.ProjectTrimmedCurve(trimmedCurve, targetPlane);
        }

        public ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface)
        {
            return primaryModeler.ProjectTrimmedCurveToSurface(trimmedCurve, targetSurface);
        }

        public ICollection<ITrimmedCurve> ProjectTrimmedCurveToSurface(ITrimmedCurve trimmedCurve, ISurface targetSurface, ICollection<BoxUV> uvBoxes)
        {
            return primaryModeler.ProjectTrimmedCurveToSurface(trimmedCurve, targetSurface, uvBoxes);
        }

        public ITrimmedCurve ProjectTrimmedCurveToSurfaceAsSingleCurve(ITrimmedCurve trimmedCurve, ISurface targetSurface)
        {
            return primaryModeler.ProjectTrimmedCurveToSurfaceAsSingleCurve(trimmedCurve, targetSurface);
        }

        /// <summary>
        /// Both the wire body and the target body are checked.
        /// </summary>
        public ICollection<IEdge> ProjectWireOnBody(ISolidBody inputWireBody, ISolidBody targetBody, ITracker tracker, out IBody projectedWireBody)
        {
            ThrowIfNotPrimaryModeler(inputWireBody);
            ThrowIfNotPrimaryModeler(targetBody);
            return primaryModeler.ProjectWireOnBody(inputWireBody, targetBody, tracker, out projectedWireBody);
        }

        /// <summary>
        /// The body is checked; the edges to remove are not.
        /// </summary>
        public void RemoveImprintedEdges(IBody body, ICollection<IEdge> edges, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(body);
            primaryModeler.RemoveImprintedEdges(body, edges, tracker);
        }

        /// <summary>
        /// Bodies in the tracker map keys are checked before cleanup.
        /// </summary>
        public void RemoveSliversAndShortEdges(IDictionary<IBody, ITracker> bodyToTracker, double tol, bool removeShortEdges, bool removeSlivers)
        {
            foreach (IBody body in bodyToTracker.Keys)
                ThrowIfNotPrimaryModeler(body);
            primaryModeler.RemoveSliversAndShortEdges(bodyToTracker, tol, removeShortEdges, removeSlivers);
        }

        /// <summary>
        /// The body is checked; the transform and cutoff go through unchanged.
        /// </summary>
        public void RepairBodyVerticesInXYPlane(ISolidBody body, Matrix transform, double cutoffTol)
        {
            ThrowIfNotPrimaryModeler(body);
            primaryModeler.RepairBodyVerticesInXYPlane(body, transform, cutoffTol);
        }

        /// <summary>
        /// Every imprinted body is checked before saving.
        /// </summary>
        public void SaveImprintedBodies(ICollection<IBody> imprintedBodies)
        {
            foreach (IBody body in imprintedBodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.SaveImprintedBodies(imprintedBodies);
        }

        /// <summary>
        /// Share-topology attributes are set through the primary only.
        /// </summary>
        public void SetShareTopologyNoMergeAttribute(ICollection<IEdge> edges)
        {
            primaryModeler.SetShareTopologyNoMergeAttribute(edges);
        }

        public void SetShareTopologyTrackingAttribute(ITopology topo, int value)
        {
            primaryModeler.SetShareTopologyTrackingAttribute(topo, value);
        }

        /// <summary>
        /// The bodies are checked; the faces and edges lists are not.
        /// </summary>
        public void CleanupProblematicEntities(IList<IBody> bodies, IList<IFace> faces, IList<IEdge> edges, ITracker bodyToTracker, double tol)
        {
            foreach (IBody body in bodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.CleanupProblematicEntities(bodies, faces, edges, bodyToTracker, tol);
        }

        /// <summary>
        /// The bodies are checked; the protected edge list is passed unchanged.
        /// </summary>
        public void ShortEdgeRemovalByBodyClash(IList<IBody> bodies, ITracker bodyToTracker, double tol, bool doRemoveScars, IList<IEdge> doNotRemoveEdges)
        {
            foreach (IBody body in bodies) ThrowIfNotPrimaryModeler(body);
            primaryModeler.ShortEdgeRemovalByBodyClash(bodies, bodyToTracker, tol, doRemoveScars, doNotRemoveEdges);
        }

        #endregion

        #region ISketchModeler members

        /// <summary>
        /// Abort is signalled to the primary first and then to the lightweight and subdivision
        /// modelers when attached.
        /// </summary>
        public void SignalAbort()
        {
            primaryModeler.SignalAbort();
            if (lightweightModeler != null)
                lightweightModeler.SignalAbort();
            if (subDivModeler != null)
                subDivModeler.SignalAbort();
        }

        /// <summary>
        /// Only the primary is asked, so the result does not reflect a secondary modeler's own
        /// state.
        /// </summary>
        public bool IsAborted()
        {
            bool aborted = primaryModeler.IsAborted();
            return aborted;
        }

        /// <summary>
        /// The mesh and faces are forwarded without checks; the out split bodies come from the
        /// primary.
        /// </summary>
        public List<List<int>> SmoothBoundaryOfMeshWithFaceConstraintsAndSplitCADFaces(IFacetBody mesh, IList<int> vertexIndices, List<IFace> faces, List<List<int>> groups, List<int> bcFaceIndices, out ISolidBody[] splitBodies, List<Point3D> vertices, bool useLooserTolForRemeshing, IProgressTrackerTask progressTracker, string[] messages)
        {
            return primaryModeler.SmoothBoundaryOfMeshWithFaceConstraintsAndSplitCADFaces(mesh, vertexIndices, faces, groups, bcFaceIndices, out splitBodies, vertices, useLooserTolForRemeshing, progressTracker, messages);
        }

        public ISpline SnapCurveToPoints(ISpline inputCurve, IList<Point3D> pts)
        {
            return primaryModeler.SnapCurveToPoints(inputCurve, pts);
        }

        /// <summary>
        /// The solid body is checked; the facet body is not.
        /// </summary>
        public bool SolidMeshGap(ISolidBody body, IFacetBody facetBody, out double gap)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.SolidMeshGap(body, facetBody, out gap);
        }

        /// <summary>
        /// Both solid bodies are checked; the two facet bodies are not.
        /// </summary>
        public bool WarpMeshGaps(ISolidBody bodyO, ISolidBody bodyW, IFacetBody facetBodyOriginal, IFacetBody facetBodyWarped, double fitTol, out double gapQ0, out double gapQ1)
        {
            ThrowIfNotPrimaryModeler(bodyO);
            ThrowIfNotPrimaryModeler(bodyW);
            return primaryModeler.WarpMeshGaps(bodyO, bodyW, facetBodyOriginal, facetBodyWarped, fitTol, out gapQ0, out gapQ1);
        }

        /// <summary>
        /// The wire bodies are checked; the concept topology is not.
        /// </summary>
        public void SplitWiresUsingConceptSelection(ICollection<IBody> wireBodies, ICollection<ITopology> conceptTopology, double tol)
        {
            foreach (IBody wireBody in wireBodies) ThrowIfNotPrimaryModeler(wireBody);
            primaryModeler.SplitWiresUsingConceptSelection(wireBodies, conceptTopology, tol);
        }

        /// <summary>
        /// The vertex is not checked before its control cage index is requested.
        /// </summary>
        public int SubDivisionControlCageVertexIndex(IVertex vertex)
        {
            return primaryModeler.SubDivisionControlCageVertexIndex(vertex);
        }

        /// <summary>
        /// The control cage body is checked; the two faces are not.
        /// </summary>
        public ISolidBody SubDivisionSurfaceBridge(ISolidBody ccBody, IFace face1, IFace face2, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(ccBody);
            return primaryModeler.SubDivisionSurfaceBridge(ccBody, face1, face2, tracker);
        }

        /// <summary>
        /// The control cage body is checked; the faces to extrude are not.
        /// </summary>
        public ICollection<ISolidBody> SubDivisionSurfaceExtrude(ISolidBody ccBody, ICollection<IFace> faces, ITracker tracker, double dist)
        {
            ThrowIfNotPrimaryModeler(ccBody);
            return primaryModeler.SubDivisionSurfaceExtrude(ccBody, faces, tracker, dist);
        }

        /// <summary>
        /// The body is checked; ccBodies is passed by ref to the primary.
        /// </summary>
        public void SubDivisionSurfaceSubDivide(IBody body, ref ICollection<ISolidBody> ccBodies, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(body);
            primaryModeler.SubDivisionSurfaceSubDivide(body, ref ccBodies, tracker);
        }

        /// <summary>
        /// The body is checked; the index-and-point pairs pass through.
        /// </summary>
        public ICollection<ISolidBody> SubDivisionSurfaceUpdateControlPoints(IBody body, ICollection<Pair<int, Point3D>> pts, ITracker tracker)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.SubDivisionSurfaceUpdateControlPoints(body, pts, tracker);
        }

        /// <summary>
        /// Both the target and the tool are checked before subtracting.
        /// </summary>
        public void SubtractBodies(IBody targetBody, IBody toolBody, ITracker bodyToTracker, double tol)
        {
            ThrowIfNotPrimaryModeler(targetBody);
            ThrowIfNotPrimaryModeler(toolBody);
            primaryModeler.SubtractBodies(targetBody, toolBody, bodyToTracker, tol);
        }

        /// <summary>
        /// The two expression-bundle surface creators differ only in their return type, and both
        /// are forwarded.
        /// </summary>
        public ITrimmedSurface surfaceEvalfromEB_create(IExpressionBundle equation, double minX, double maxX, double minY, double maxY)
        {
            return primaryModeler.surfaceEvalfromEB_create(equation, minX, maxX, minY, maxY);
        }

        public IModelerSurface surfaceEvalfromEB_create2(IExpressionBundle equation, double minX, double maxX, double minY, double maxY)
        {
            return primaryModeler.surfaceEvalfromEB_create2(equation, minX, maxX, minY, maxY);
        }

        /// <summary>
        /// The ref box, and the reversed flag in the second form, are passed by reference to the
        /// primary.
        /// </summary>
        public ISurface TrimmedNurbsFromFace(IFace face, ref BoxUV uvBox)
        {
            return primaryModeler.TrimmedNurbsFromFace(face, ref uvBox);
        }

        public ISurface TrimmedNurbsFromFace2(IFace face, ref BoxUV uvBox, ref bool isReversed)
        {
            return primaryModeler.TrimmedNurbsFromFace2(face, ref uvBox, ref isReversed);
        }

        /// <summary>
        /// Returns false without calling the primary when either argument resolves to topology
        /// owned by another modeler, except that trimmed curves are accepted whatever their key.
        /// Arguments that resolve to no topology are not tested. For example, a lightweight face
        /// against a primary edge gives false, with both points at the origin and distance 0.
        /// </summary>
        public bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, IBoundedSpatialWithExtremePointsAndSpan secondBounded, out Point3D firstPoint, out Point3D secondPoint, out double distance)
        {
            // The out values are set first, so they hold the origin and zero on the early false
            // returns.
            firstPoint = Point3D.Origin;
            secondPoint = Point3D.Origin;
            distance = 0;
            ITopology firstTopo = TryGetTopologyFromBoundedSpatial(firstBounded);
            if (firstTopo != null && firstTopo.Key.Modeler != primaryModeler.Type && !(firstTopo is ITrimmedCurve))
            {
                return false;
            }
            ITopology secondTopo = TryGetTopologyFromBoundedSpatial(secondBounded);
            if (secondTopo != null && secondTopo.Key.Modeler != primaryModeler.Type && !(secondTopo is ITrimmedCurve))
            {
                return false;
            }
            return primaryModeler.TryGetClosestSpan(firstBounded, secondBounded, out firstPoint, out secondPoint, out distance);
        }

        /// <summary>
        /// Uses the same checks as the overload above, and passes each argument's transform on to
        /// the primary.
        /// </summary>
        public bool TryGetClosestSpan(IBoundedSpatialWithExtremePointsAndSpan firstBounded, Matrix firstTrans, IBoundedSpatialWithExtremePointsAndSpan secondBounded, Matrix secondTrans, out Point3D firstPoint, out Point3D secondPoint, out double distance)
        {
            firstPoint = Point3D.Origin;
            secondPoint = Point3D.Origin;
            distance = 0;
            ITopology firstTopo = TryGetTopologyFromBoundedSpatial(firstBounded);
            if (firstTopo != null && firstTopo.Key.Modeler != primaryModeler.Type && !(firstTopo is ITrimmedCurve))
            {
                return false;
            }
            ITopology secondTopo = TryGetTopologyFromBoundedSpatial(secondBounded);
            if (secondTopo != null && secondTopo.Key.Modeler != primaryModeler.Type && !(secondTopo is ITrimmedCurve))
            {
                return false;
            }
            return primaryModeler.TryGetClosestSpan(firstBounded, firstTrans, secondBounded, secondTrans, out firstPoint, out secondPoint, out distance);
        }

        /// <summary>
        /// The face collections are not checked before the collision test.
        /// </summary>
        public bool TryGetCollision(ICollection<IFace> facesA, Matrix transformA, ICollection<IFace> facesB, Matrix transformB, out IFace faceA, out IFace faceB)
        {
            return primaryModeler.TryGetCollision(facesA, transformA, facesB, transformB, out faceA, out faceB);
        }

        /// <summary>
        /// Both UV length overloads and TryGetUVFactor are forwarded without checks.
        /// </summary>
        public bool TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, ISurface surface, out double length)
        {
            return primaryModeler.TryGetSplineUVLength(startUV, endUV, surface, out length);
        }

        public bool TryGetSplineUVLength(ParamUV startUV, ParamUV endUV, IFace face, out double length)
        {
            return primaryModeler.TryGetSplineUVLength(startUV, endUV, face, out length);
        }

        public bool TryGetUVFactor(IFace face, out double uFactor, out double vFactor)
        {
            return primaryModeler.TryGetUVFactor(face, out uFactor, out vFactor);
        }

        /// <summary>
        /// The control cage body is checked before it is updated.
        /// </summary>
        public void UpdateControlCageBody(ISolidBody ccBody, ITracker tracker, bool afterSubdivide)
        {
            ThrowIfNotPrimaryModeler(ccBody);
            primaryModeler.UpdateControlCageBody(ccBody, tracker, afterSubdivide);
        }

        /// <summary>
        /// The enumerator and fin visitor are handed to the primary unchanged.
        /// </summary>
        public bool WalkEdgeBoundingBoxes(IEdgeBoundBoxEnumerator walkEdges)
        {
            return primaryModeler.WalkEdgeBoundingBoxes(walkEdges);
        }

        public bool WalkFinBoxUVs(IEnumerable<IFin> walkFins, VisitFinMethod visitFin)
        {
            return primaryModeler.WalkFinBoxUVs(walkFins, visitFin);
        }

        /// <summary>
        /// Each Warp overload checks the solid body first; the facet bodies and displacements are
        /// not checked.
        /// </summary>
        public bool Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, ITracker tracker, IProgressTrackerTask progressTrackerTask)
        {
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.Warp(body, facetBodyOriginal, facetBodyDeformed, tracker, progressTrackerTask);
        }

        public ICollection<ISolidBody> Warp(ISolidBody body, IFacetBody facetBodyOriginal, IFacetBody facetBodyDeformed, bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages)
        {
            faceMap = null;
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.Warp(body, facetBodyOriginal, facetBodyDeformed, negateDeformation, fitTol, out faceMap, tracker, progressTrackerTask, progressMessages);
        }

        public ICollection<ISolidBody> Warp(ISolidBody body, IFacetBody facetBodyOriginal, List<Vector> vertexDisplacement,
            bool negateDeformation, double fitTol, out IDictionary<IFace, IFace> faceMap, ITracker tracker, IProgressTrackerTask progressTrackerTask, string[] progressMessages)
        {
            faceMap = null;
            ThrowIfNotPrimaryModeler(body);
            return primaryModeler.Warp(body, facetBodyOriginal, vertexDisplacement, negateDeformation, fitTol, out faceMap, tracker, progressTrackerTask, progressMessages);
        }

        /// <summary>
        /// The wrap variants pass the curves, frames and target faces to the primary without
        /// modeler checks.
        /// </summary>
        public void WrapPlanarCurves(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
        {
            primaryModeler.WrapPlanarCurves(sourceCurves, sourcePoint, sourceDir, sourceNormal, targetFaces, targetPoint, targetDir, targetNormal, out wrappedCurves, tracker, progressTracker, modelerStatus, connected);
        }

        public void WrapPlanarCurvesOld(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
        {
            primaryModeler.WrapPlanarCurvesOld(sourceCurves, sourcePoint, sourceDir, sourceNormal, targetFaces, targetPoint, targetDir, targetNormal, out wrappedCurves, tracker, progressTracker, modelerStatus, connected);
        }

        public void WrapPlanarCurvesParallel(IList<ITrimmedCurve> sourceCurves, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, int cores, out IList<ITrimmedCurve> wrappedCurves, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus, bool connected)
        {
            primaryModeler.WrapPlanarCurvesParallel(sourceCurves, sourcePoint, sourceDir, sourceNormal, targetFaces, targetPoint, targetDir, targetNormal, cores, out wrappedCurves, tracker, progressTracker, modelerStatus, connected);
        }

        public void WrapPlanarCurvesParallelOld(IList<ITrimmedCurve> trueCurveList, Point3D unwrap, Direction sourceDir, Direction sourceNormal, IList<IFace> toList, Point3D point3D, Direction targetDir, Direction targetNormal, int numThreads, out IList<ITrimmedCurve> wrappedTrimmedCurves, ITracker tracker, ProgressTrackerTask o, IModelerStatus modelerStatus, bool connected)
        {
            primaryModeler.WrapPlanarCurvesParallelOld(trueCurveList, unwrap, sourceDir, sourceNormal, toList, point3D, targetDir, targetNormal, numThreads, out wrappedTrimmedCurves, tracker, o, modelerStatus, connected);
        }

        /// <summary>
        /// Point wrapping is forwarded without checks.
        /// </summary>
        public void WrapPoints(IList<Point3D> sourcePoints, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IList<Point3D> wrappedPoints, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus)
        {
            primaryModeler.WrapPoints(sourcePoints, sourcePoint, sourceDir, sourceNormal, targetFaces, targetPoint, targetDir, targetNormal, out wrappedPoints, tracker, progressTracker, modelerStatus);
        }

        /// <summary>
        /// The source bodies are checked; the target faces are not.
        /// </summary>
        public ICollection<IEdge> WrapSheet(IList<IBody> sourceBodies, Point3D sourcePoint, Direction sourceDir, Direction sourceNormal, IList<IFace> targetFaces, Point3D targetPoint, Direction targetDir, Direction targetNormal, out IBody wrappedBody, ITracker tracker, ProgressTrackerTask progressTracker, IModelerStatus modelerStatus)
        {
            foreach (IBody body in sourceBodies) ThrowIfNotPrimaryModeler(body);
            return primaryModeler.WrapSheet(sourceBodies, sourcePoint, sourceDir, sourceNormal, targetFaces, targetPoint, targetDir, targetNormal, out wrappedBody, tracker, progressTracker, modelerStatus);
        }

        #endregion

        /// <summary>
        /// Dispatches on the requested implementation value in the same order as GetPartition:
        /// primary Type first, then lightweight, subdivision and hybrid. An unknown value gives
        /// default(TTopology), which is null for reference types, and a secondary kind with no
        /// attached modeler throws NullReferenceException.
        /// </summary>
        TTopology IModelerBase.GetByKey<TTopology>(int key, ModelerImplementation modeler)
        {
            if (modeler == primaryModeler.Type)
                return primaryModeler.GetByKey<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.Lightweight)
                return lightweightModeler.GetByKey<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.SubD)
                return subDivModeler.GetByKey<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.Hybrid)
                return hybridModeler.GetByKey<TTopology>(key, modeler);
            else
                return default(TTopology);
        }

        /// <summary>
        /// Uses the same dispatch as GetByKey, for topology lookup.
        /// </summary>
        TTopology IModelerBase.GetTopology<TTopology>(int key, ModelerImplementation modeler)
        {
            if (modeler == primaryModeler.Type)
                return primaryModeler.GetTopology<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.Lightweight)
                return lightweightModeler.GetTopology<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.SubD)
                return subDivModeler.GetTopology<TTopology>(key, modeler);
            else if (modeler == ModelerImplementation.Hybrid)
                return hybridModeler.GetTopology<TTopology>(key, modeler);
            else
                return default(TTopology);
        }

        #region Undo

        /// <summary>
        /// Each call opens a new composite transaction over the modelers present at this moment; a
        /// modeler attached later is not part of it.
        /// </summary>
        public ITransaction CreateTransaction()
        {
            return new MixedModelerTransaction(this);
        }

        /// <summary>
        /// Marks of any other type are reported as not contained; a mixed mark asks each present
        /// modeler about its own part.
        /// </summary>
        public bool DoesContainUndoMark(IUndoMark mark)
        {
            MixedModelerUndoMark mixedMark = mark as MixedModelerUndoMark;
            if (mixedMark == null)
                return false;

            return mixedMark.IsContainedByModelers();
        }

        /// <summary>
        /// Gets the current UndoMark of the Mixed Modeler. This may be a combined mark from different Modelers.
        /// </summary>
        public IUndoMark CurrentUndoMark
        {
            // Returns the entry stored for the active target, as last set by InitializeUndo, the
            // ActiveTarget setter, CreateUndoMark, GotoMark or an uncommitted transaction's
            // Dispose.
            get
            {
                int targetId = ActiveTarget;
                MixedModelerUndoMark mark = null;
                currentMarkDictionary.TryGetValue(targetId, out mark);
                mark.AssertCurrent();
                return mark;
            }
        }

        public IList<IUndoMark> UndoMarks
        {
            get { throw new NotImplementedException(); }
        }

        public IUndoMark RootMark
        {
            get { throw new NotImplementedException(); }
        }

        /// <summary>
        /// True when any present modeler reports changes after its root mark; the OR combines the
        /// primary with the lightweight and subdivision modelers.
        /// </summary>
        public bool AnyChangesAfterRootMark
        {
            get
            {
                bool aboveRoot = false;

                aboveRoot |= primaryModeler.AnyChangesAfterRootMark;

                if (lightweightModeler != null)
                    aboveRoot |= lightweightModeler.AnyChangesAfterRootMark;

                if (subDivModeler != null)
                    aboveRoot |= subDivModeler.AnyChangesAfterRootMark;

                return aboveRoot;
            }
        }

        public int? CompareOrderOfMark(IUndoMark mark1, IUndoMark mark2)
        {
            MixedModelerUndoMark mixedMark1 = mark1 as MixedModelerUndoMark;
            MixedModelerUndoMark mixedMark2 = mark2 as MixedModelerUndoMark;

            // The order is unknown when either mark is not a mixed modeler mark
            if (mixedMark1 == null || mixedMark2 == null)
                return null;

            // The composite comparison consults each modeler in which either mark owns a
            // component.
            return MixedModelerUndoMark.CompareOrderOfMarks(mixedMark1, mixedMark2);
        }

        /// <summary>
        /// A non-root mark creates one new mark in each present modeler and replaces the active
        /// target's entry in the dictionary, making it current.
        /// </summary>
        public IUndoMark CreateUndoMark()
        {
            int targetId = ActiveTarget;

            MixedModelerUndoMark mark = new MixedModelerUndoMark(this, false);
            currentMarkDictionary[targetId] = mark;
            return mark;
        }

        /// <summary>
        /// Removes all marks of the target from the modelers.
        /// </summary>
        public void DeleteAllMarks(int target, bool force)
        {
            // Each present modeler clears its own marks for the given target, and force is passed
            // to each.
            primaryModeler.DeleteAllMarks(target, force);
            if (lightweightModeler != null)
                lightweightModeler.DeleteAllMarks(target, force);
            if (subDivModeler != null)
                subDivModeler.DeleteAllMarks(target, force);
        }

        /// <summary>
        /// Removes the mark and older marks from the modelers.
        /// </summary>
        public void DeleteMarkAndOlder(IUndoMark mark)
        {
            // Marks of another type are ignored without error.
            MixedModelerUndoMark mixedMark = mark as MixedModelerUndoMark;
            if (mixedMark == null)
                return;
            // Which modelers delete depends on the ownership flags the mark recorded, not on which
            // modelers are attached now.
            mixedMark.DeleteMarkAndOlder();
        }

        public void GotoMark(IUndoMark mark)
        {
            // The mark's own target, not the active target, keys the dictionary update below.
            int targetId = mark.Target;
            MixedModelerUndoMark mixedMark = mark as MixedModelerUndoMark;
            if (mixedMark == null)
                return;

            // Moves each modeler to its part of the mark; the dictionary then records the mark as
            // current for its target, so CurrentUndoMark returns it.
            mixedMark.GoTo();
            mixedMark.AssertCurrent();

            currentMarkDictionary[targetId] = mixedMark;
        }

        public IUndoMark RedoMark(IUndoMark fromMark)
        {
            MixedModelerUndoMark mixedMark = fromMark as MixedModelerUndoMark;
            if (mixedMark == null)
                return null;
            // A mark of another type yields null; otherwise the composite mark assembles its own
            // redo mark.
            return mixedMark.RedoMark();
        }

        /// <summary>
        /// Used in recover undo after the application terminated because of an exception, etc.
        /// </summary>
        /// <returns></returns>
        public bool Recover()
        {
            int targetId = ActiveTarget;
            bool changed = false;
            MixedModelerUndoMark lastMark = currentMarkDictionary[targetId];

            // Each present modeler attempts recovery and the results are ORed, so true means at
            // least one modeler reported a change.
            changed |= primaryModeler.Recover();
            if (lightweightModeler != null)
                changed |= lightweightModeler.Recover();
            if (subDivModeler != null)
                changed |= subDivModeler.Recover();

            return changed;
        }

        #endregion

        public override string ToString()
        {
            // String.Format writes a null argument as an empty string, so with no secondary
            // modelers the result is the primary's text followed by two bars.
            return String.Format("{0}|{1}|{2}", primaryModeler, lightweightModeler, subDivModeler);
        }

        public ISolidBody CreateFaceBodyFromIndexMesh(Point3D[] pts, int[] triangleIndices, List<ITrimmedCurve> loopCurves)
        {
            return primaryModeler.CreateFaceBodyFromIndexMesh(pts, triangleIndices, loopCurves);
        }

        /// <summary>
        /// The entities are inspected by the primary without a modeler check.
        /// </summary>
        public void Inspect(ICollection<ITopology> entities, InspectOptions options, out InspectResult problems)
        {
            primaryModeler.Inspect(entities, options, out problems);
        }

        /// <summary>
        /// Both repair entry points pass the check messages and options straight to the primary.
        /// </summary>
        public bool RepairBody(ICollection<CheckMessage> issues, RepairOptions options, ITracker tracker)
        {
            return primaryModeler.RepairBody(issues, options, tracker);
        }

        public bool Repair(CheckMessage issue, RepairOptions options, ITracker tracker)
        {
            return primaryModeler.Repair(issue, options, tracker);
        }

        /// <summary>
        /// The topology is not checked before the self-intersection test.
        /// </summary>
        public bool IsSelfIntersecting(ITopology iTopo)
        {
            return primaryModeler.IsSelfIntersecting(iTopo);
        }

        /// <summary>
        /// Profile curves are revolved by the primary; the angle is passed in degrees as given.
        /// </summary>
        public IBody RevolveProfileCurves(ICollection<ITrimmedCurve> profileCurves, Point3D origin, Direction axis,
            double angleInDegrees)
        {
            return primaryModeler.RevolveProfileCurves(profileCurves, origin, axis, angleInDegrees);
        }

        #region FindFeatures

        /// <summary>
        /// The feature finders below pass the caller's result collections to the primary and apply
        /// no modeler check to the body, faces or edges.
        /// </summary>
        public void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, ICollection<KeyValuePair<ICollection<IFace>, bool>> holes)
        {
            primaryModeler.FindBoltHoles(body, cutoffRadiusMax, fitError, holes);
        }

        public void FindBoltHoles(ISolidBody body, double cutoffRadiusMax, double fitError, ICollection<ICollection<IFace>> holes)
        {
            primaryModeler.FindBoltHoles(body, cutoffRadiusMax, fitError, holes);
        }

        public void FindLogos(ISolidBody body, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError, ICollection<ICollection<IFace>> logos)
        {
            primaryModeler.FindLogos(body, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
        }

        public void FindLogos(IDictionary<IFace, IFaceInfo> facesAndTess, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError,
            ICollection<ICollection<IFace>> logos)
        {
            primaryModeler.FindLogos(facesAndTess, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
        }

        public void FindLogos(ICollection<IFace> faces, double minHeight, double maxHeight, double maxFilletRadioAsSharp, double fitError,
            ICollection<ICollection<IFace>> logos)
        {
            primaryModeler.FindLogos(faces, minHeight, maxHeight, maxFilletRadioAsSharp, fitError, logos);
        }

        public void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol, ICollection<Pair<IModelerHelixCurve, ICollection<IEdge>>> helixes)
        {
            primaryModeler.FindHelixes(inTheseEdges, minRadius, maxRadius, radiusErrorTol, helixes);
        }

        public void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius,
            double radiusErrorTol, ICollection<Triple<IModelerHelixCurve, ICollection<IEdge>, double>> helixes)
        {
            primaryModeler.FindHelixes(inTheseEdges, minRadius, maxRadius, radiusErrorTol, helixes);
        }

        public void FindHelixes(ICollection<IEdge> inTheseEdges, double minRadius, double maxRadius, double radiusErrorTol, ICollection<IHelixRecognizeResult> helices)
        {
            primaryModeler.FindHelixes(inTheseEdges, minRadius, maxRadius, radiusErrorTol, helices);
        }

        /// <summary>
        /// The curvature results go into the collection the caller passes.
        /// </summary>
        public void FindMiniumRadiusOfCurvature(IFace iface, ICollection<Pair<double, SurfaceEvaluation>> results)
        {
            primaryModeler.FindMiniumRadiusOfCurvature(iface, results);
        }

        public void FindMiniumRadiusOfCurvature(IFace iface, ICollection<Pair<double, SurfaceEvaluation>> results, bool useSurfaceDomain)
        {
            primaryModeler.FindMiniumRadiusOfCurvature(iface, results, useSurfaceDomain);
        }

        #endregion

        #region Offset Face
        /// <summary>
        /// The body is not checked; the error information comes back from the primary.
        /// </summary>
        public bool OffsetBodyFaces(ISolidBody body, ICollection<KeyValuePair<IFace, double>> faceData, OffsetBodyFacesOptions opts, out OffsetErrorInfo errorInfo, ITracker tracker)
        {
            return primaryModeler.OffsetBodyFaces(body, faceData, opts, out errorInfo, tracker);
        }
        #endregion

        private partial class MixedModelerUndoMark : IUndoMark
        {
            /// <summary>
            /// The target that was active when the mark was made; GotoMark uses it as the
            /// dictionary key.
            /// </summary>
            int target;
            /// <summary>
            /// Owning mixed modeler, whose fields show which secondary modelers are present at each
            /// call.
            /// </summary>
            MixedModeler modeler;

            /// <summary>
            /// False for marks from the first constructor; RedoMark produces a mark with the
            /// opposite value.
            /// </summary>
            bool isReversed;

            /// <summary>
            /// Each flag is true when this mark created, rather than borrowed, the component for
            /// that modeler; DeleteMarkAndOlder and CompareOrderOfMarks act on a modeler only when
            /// its flag is set.
            /// </summary>
            bool primaryMarked;
            bool lightweightMarked;
            bool subDivMarked;
            /// <summary>
            /// Records whether the mark was made as a root mark; RedoMark copies it from the
            /// current mark.
            /// </summary>
            bool wasRoot;

            /// <summary>
            /// Per-modeler component marks; the secondary ones stay null when that modeler was
            /// absent at creation.
            /// </summary>
            IUndoMark primaryMark;
            IUndoMark lightweightMark;
            IUndoMark subDivMark;

            /// <summary>
            /// A root mark stands for the modelers' current marks on a target that has none yet;
            /// any other mark creates a mark in each modeler present.
            /// </summary>
            public MixedModelerUndoMark(MixedModeler modeler, bool isRoot)
            {
                this.modeler = modeler;
                // The target comes from the primary rather than from a parameter, so a mark
                // describes the primary's active target at creation time.
                target = modeler.primaryModeler.ActiveTarget;
                wasRoot = isRoot;
                // The flags are the inverse of isRoot, so a root mark owns none of its components
                // and a non-root mark owns each one it creates.
                primaryMarked = !isRoot;
                primaryMark = isRoot ? modeler.primaryModeler.CurrentUndoMark : modeler.primaryModeler.CreateUndoMark();
                if (modeler.lightweightModeler != null)
                {
                    lightweightMarked = !isRoot;
                    lightweightMark = isRoot ? modeler.lightweightModeler.CurrentUndoMark : modeler.lightweightModeler.CreateUndoMark();
                }
                if (modeler.subDivModeler != null)
                {
                    subDivMarked = !isRoot;
                    subDivMark = isRoot ? modeler.subDivModeler.CurrentUndoMark : modeler.subDivModeler.CreateUndoMark();
                }
            }

            /// <summary>
            /// Used by RedoMark to build a mark from explicit parts; the values are stored without
            /// checks.
            /// </summary>
            public MixedModelerUndoMark(MixedModeler modeler, int target, bool isReversed, IUndoMark primaryMark,
                IUndoMark lightweightMark, IUndoMark subDivMark, bool primaryMarked, bool lightweightMarked,
                bool subDivMarked, bool wasRoot)
            {
                this.modeler = modeler;
                this.target = target;
                this.isReversed = isReversed;
                this.primaryMark = primaryMark;
                this.lightweightMark = lightweightMark;
                this.subDivMark = subDivMark;
                this.primaryMarked = primaryMarked;
                this.lightweightMarked = lightweightMarked;
                this.subDivMarked = subDivMarked;
                this.wasRoot = wasRoot;
            }

            /// <summary>
            /// Builds the redo mark from each modeler's redo mark with the reversed flag inverted; a
            /// secondary modeler that is not present gives none, as in the constructor. The marked flags and wasRoot are copied from the current mark, not from this one.
            /// </summary>
            public MixedModelerUndoMark RedoMark()
            {
                // CurrentUndoMark is looked up for the owner's active target, which can differ
                // from this mark's target; its flags are what the redo mark inherits.
                MixedModelerUndoMark currentMark = (MixedModelerUndoMark)modeler.CurrentUndoMark;

                IUndoMark primaryRedoMark = modeler.PrimaryModeler.RedoMark(primaryMark);
                IUndoMark lightweightRedoMark = modeler.LightweightModeler?.RedoMark(lightweightMark);
                IUndoMark subDivRedoMark = modeler.SubDivModeler?.RedoMark(subDivMark);

                return new MixedModelerUndoMark(modeler, target, !isReversed, primaryRedoMark,
                    lightweightRedoMark, subDivRedoMark,
                    currentMark.primaryMarked, currentMark.lightweightMarked, currentMark.subDivMarked,
                    currentMark.wasRoot);
            }

            public bool IsReversed
            {
                get { return isReversed; }
            }

            /// <summary>
            /// Empty only when each component the mark holds is empty; missing secondary components
            /// are skipped. For example, an empty primary component and a non-empty lightweight
            /// component give false.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    bool empty = true;
                    empty &= primaryMark.IsEmpty;
                    if (lightweightMark != null)
                        empty &= lightweightMark.IsEmpty;
                    if (subDivMark != null)
                        empty &= subDivMark.IsEmpty;
                    return empty;
                }
            }

            /// <summary>
            /// Combined like IsEmpty: deleted only when each non-null component reports deletion.
            /// </summary>
            public bool IsDeleted
            {
                get
                {
                    bool deleted = true;
                    deleted &= primaryMark.IsDeleted;
                    if (lightweightMark != null)
                        deleted &= lightweightMark.IsDeleted;
                    if (subDivMark != null)
                        deleted &= subDivMark.IsDeleted;
                    return deleted;
                }
            }

            public int Target
            {
                get { return target; }
            }

            /// <summary>
            /// Presence is judged from the owning modeler's fields at call time, not from which
            /// components this mark holds.
            /// </summary>
            public bool IsContainedByModelers()
            {
                bool valid = true;
                valid &= modeler.primaryModeler.DoesContainUndoMark(primaryMark);
                if (modeler.lightweightModeler != null)
                    valid &= modeler.LightweightModeler.DoesContainUndoMark(lightweightMark);
                if (modeler.subDivModeler != null)
                    valid &= modeler.SubDivModeler.DoesContainUndoMark(subDivMark);
                return valid;
            }

            /// <summary>
            /// A modeler already at its component mark is left alone, so only modelers whose state
            /// differs are moved; the primary is handled first, then the lightweight and then the
            /// subdivision modeler.
            /// </summary>
            public void GoTo()
            {
                if (!IsCurrent(modeler.primaryModeler, primaryMark))
                    modeler.PrimaryModeler.GotoMark(primaryMark);

                if ((modeler.lightweightModeler != null) && !IsCurrent(modeler.lightweightModeler, lightweightMark))
                    modeler.LightweightModeler.GotoMark(lightweightMark);

                if ((modeler.subDivModeler != null) && !IsCurrent(modeler.subDivModeler, subDivMark))
                    modeler.SubDivModeler.GotoMark(subDivMark);
            }

            public void DeleteMarkAndOlder()
            {
                if (primaryMarked)
                    modeler.primaryModeler.DeleteMarkAndOlder(primaryMark);
                if (lightweightMarked)
                    modeler.lightweightModeler.DeleteMarkAndOlder(lightweightMark);
                if (subDivMarked)
                    modeler.subDivModeler.DeleteMarkAndOlder(subDivMark);
            }

            /// <summary>
            /// Compares in each modeler where either mark owns a component and keeps the result
            /// with the larger absolute value; on equal magnitude the earlier result stays. For
            /// example, primary 0 and lightweight -1 give -1, and primary -1 and subdivision 2 give
            /// 2. Two root marks give null, because no modeler is asked.
            /// </summary>
            public static int? CompareOrderOfMarks(MixedModelerUndoMark mark1, MixedModelerUndoMark mark2)
            {
                int? lightweightCompare = null;
                int? subDivCompare = null;
                int? compare = null;

                // mark1's owning modeler is used for every comparison, so both marks are expected
                // to come from the same mixed modeler.
                if (mark1.primaryMarked || mark2.primaryMarked)
                    compare = mark1.modeler.primaryModeler.CompareOrderOfMark(mark1.primaryMark, mark2.primaryMark);

                if (mark1.lightweightMarked || mark2.lightweightMarked)
                {
                    lightweightCompare = mark1.modeler.lightweightModeler.CompareOrderOfMark(mark1.lightweightMark, mark2.lightweightMark);
                    if (lightweightCompare != null)
                    {
                        if (compare == null)
                            compare = lightweightCompare;
                        else if (Math.Abs(lightweightCompare.Value) > Math.Abs(compare.Value))
                            compare = lightweightCompare;
                    }
                }
                if (mark1.subDivMarked || mark2.subDivMarked)
                {
                    subDivCompare = mark1.modeler.subDivModeler.CompareOrderOfMark(mark1.subDivMark, mark2.subDivMark);
                    if (subDivCompare != null)
                    {
                        if (compare == null)
                            compare = subDivCompare;
                        else if (Math.Abs(subDivCompare.Value) > Math.Abs(compare.Value))
                            compare = subDivCompare;
                    }
                }

                return compare;
            }

            public void AssertCurrent()
            {
                IsCurrent(modeler.primaryModeler, primaryMark);
                if (modeler.LightweightModeler != null)
                    IsCurrent(modeler.lightweightModeler, lightweightMark);

                if (modeler.SubDivModeler != null)
                    IsCurrent(modeler.subDivModeler, subDivMark);
            }

            /// <summary>
            /// A mark counts as current when it is the object the modeler reports or when the
            /// modeler orders the two as equal; a null comparison result counts as not current.
            /// </summary>
            static bool IsCurrent(IModelerBase undoable, IUndoMark mark)
            {
                IUndoMark currentMark = undoable.CurrentUndoMark;
                return mark == currentMark || undoable.CompareOrderOfMark(mark, currentMark) == 0;
            }

            public override string ToString()
            {
                return string.Format(
                    "Modeler {0}, IsEmpty {1}, IsDeleted {2}, IsReversed {3}, Target {4},  PrimaryMark: {5}, LightweightMark: {6}, SubDivMark: {7}",
                    modeler, IsEmpty, IsDeleted, IsReversed, Target,
                    primaryMark, lightweightMark, subDivMark);
            }
        }

        private partial class MixedModelerTransaction : ITransaction
        {
            /// <summary>
            /// Owning modeler, used at Dispose to write the saved mark back into its dictionary.
            /// </summary>
            MixedModeler modeler;
            /// <summary>
            /// Inner transactions; the secondary ones stay null when that modeler was absent at
            /// construction.
            /// </summary>
            ITransaction primaryTransaction;
            ITransaction lightweightTransaction;
            ITransaction subDivTransaction;
            /// <summary>
            /// Null when the active target had no entry when the transaction began, and cleared by
            /// Commit.
            /// </summary>
            MixedModelerUndoMark mark;

            /// <summary>
            /// Opens a transaction in each modeler present and keeps the target's current mark,
            /// which Dispose restores unless the transaction is committed.
            /// </summary>
            public MixedModelerTransaction(MixedModeler modeler)
            {
                this.modeler = modeler;
                // The primary transaction is opened first, then the lightweight and subdivision
                // ones when attached.
                primaryTransaction = modeler.primaryModeler.CreateTransaction();
                if (modeler.lightweightModeler != null)
                    lightweightTransaction = modeler.lightweightModeler.CreateTransaction();
                if (modeler.subDivModeler != null)
                    subDivTransaction = modeler.subDivModeler.CreateTransaction();
                // TryGetValue leaves mark null when the target has no entry; the dictionary must
                // exist, so InitializeUndo has to have run.
                modeler.currentMarkDictionary.TryGetValue(modeler.ActiveTarget, out mark);
            }

            /// <summary>
            /// Commits in the same order as creation and then clears the saved mark, so a following
            /// Dispose only disposes the inner transactions.
            /// </summary>
            public void Commit()
            {
                primaryTransaction.Commit();
                if (lightweightTransaction != null)
                    lightweightTransaction.Commit();
                if (subDivTransaction != null)
                    subDivTransaction.Commit();
                mark = null;
            }

            /// <summary>
            /// The inner transactions are disposed first, and then any saved mark becomes current
            /// again. For example, a transaction started at mark A, CreateUndoMark then made B the
            /// entry, and Dispose without Commit makes A the entry again.
            /// </summary>
            public void Dispose()
            {
                primaryTransaction.Dispose();
                if (lightweightTransaction != null)
                    lightweightTransaction.Dispose();
                if (subDivTransaction != null)
                    subDivTransaction.Dispose();

                if (mark != null)
                {
                    mark.AssertCurrent();
                    // The saved mark's own Target is the key, so the restore applies to the target
                    // that was active when the transaction began, even if ActiveTarget has changed
                    // since.
                    modeler.currentMarkDictionary[mark.Target] = mark;
                }
            }
        }
    }
}
