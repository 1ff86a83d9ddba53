using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace OblaLio
{
  public partial class ConnectedMesh : IFaceInfo, IFacetBody, IDisposable
  {
    private ThicknessClass thicknessClass;
    private HashSet<int> m_NonmanifoldVertices;
    private Dictionary<int, Pair<int[], Point3D[]>> m_loops;
    private HoleFiller holeFiller;
    internal unsafe ConnectedMeshInternal* m_ptMesh;
    internal int[] m_FaceRanges;
    internal IProgressTrackerTask progressTracker;
    internal CMWrapperProgress internalCMWrapperProgress;

    public bool HasNonManifoldVertices
    {
      get
      {
        // The first access runs the search and caches the result as a set, which is empty if
        // nothing was found.
        if (this.m_NonmanifoldVertices == null)
          this.FindNonManifoldVertices();
        HashSet<int> nonmanifoldVertices = this.m_NonmanifoldVertices;
        return nonmanifoldVertices != null && nonmanifoldVertices.Count > 0;
      }
    }

    public int[] FaceRanges => this.m_FaceRanges;

    public unsafe ConnectedMesh.FaceList Faces => new ConnectedMesh.FaceList(this.m_ptMesh);

    public unsafe ConnectedMesh.EdgeList Edges => new ConnectedMesh.EdgeList(this.m_ptMesh);

    public unsafe ConnectedMesh.VertexList Vertices => new ConnectedMesh.VertexList(this.m_ptMesh);

    public bool HasThicknessClass => this.thicknessClass != null;

    /// <summary>
    /// Bounding box and normals are always computed. Edge and vertex angles are computed only when
    /// full is true.
    /// </summary>
    internal unsafe ConnectedMesh(ConnectedMeshInternal* meshInternal, bool full)
    {
      this.m_ptMesh = meshInternal;
      this.ComputeBoundingBox();
      this.ComputeTriangleNormals();
      if (!full)
        return;
      this.ComputeEdgeAngles();
      this.ComputeVertexAngles();
    }

    internal unsafe ConnectedMesh()
    {
      // This leaves the mesh without native data; TestVertexForNonManifold and AverageEdgeLength
      // check for this null pointer.
      this.m_ptMesh = (ConnectedMeshInternal*) null;
    }

    public void SetProgressTracker(IProgressTrackerTask progressTracker)
    {
      this.progressTracker = progressTracker;
      this.internalCMWrapperProgress = new CMWrapperProgress(progressTracker);
    }

    public void RemoveProgressTracker()
    {
      this.progressTracker = (IProgressTrackerTask) null;
      (this.internalCMWrapperProgress as IDisposable)?.Dispose();
    }

    public unsafe nint MeshInternal => new IntPtr((void*) this.m_ptMesh);

    /// <summary>
    /// V - E + F. A closed mesh with no handles gives 2; for example, a triangulated cube has 8 -
    /// 18 + 12 = 2.
    /// </summary>
    public int EulerNumber => this.FaceCount() + (this.VertexCount() - this.EdgeCount());

    public ConnectedMesh Clone(bool copyInternal) => this.CreateCopy(copyInternal);

    /// <summary>
    /// The feature kernel's shrinkwrap of this mesh (as IFMModeler.ShrinkwrapInternal takes its
    /// sizes, angles and selections; null selections are empty), as a new mesh. Null when the
    /// kernel makes no wrap.
    /// </summary>
    public ConnectedMesh Shrinkwrap(double min, double max, double secondarySelectionGapSize, bool useFeatureAngle, double featureAngle,
        double maxFeatureAngle, double curvatureAngle, ICollection<int> selectedFacets, ICollection<int> selectedFeatureEdges,
        List<int[]> zoneFacets, IProgressTrackerTask progressTracker)
    {
      IFMModeler fmModeler = DefaultModeler.FMModeler;
      float[] vertexPositions;
      if (fmModeler == null || !fmModeler.ShrinkwrapInternal(this, selectedFacets ?? new List<int>(), selectedFeatureEdges ?? new List<int>(),
              min, max, secondarySelectionGapSize, useFeatureAngle, featureAngle, maxFeatureAngle, curvatureAngle, zoneFacets ?? new List<int[]>(),
              progressTracker, out vertexPositions)
          || vertexPositions == null || vertexPositions.Length < 9)
        return null;
      Point3D[] corners = new Point3D[vertexPositions.Length / 3];
      for (int i = 0; i < corners.Length; i++)
        corners[i] = new Point3D(vertexPositions[3 * i], vertexPositions[3 * i + 1], vertexPositions[3 * i + 2]);
      return ConnectedMesh.Create(corners);
    }

    public unsafe ConnectedMesh GetCopy(Matrix transform) => (ConnectedMesh) new TriangleIndexMeshTransformed(this.m_ptMesh, transform);

    public static ConnectedMesh Create(float[] vertices, int[] triangleIndices) => ConnectedMesh.Create(vertices, triangleIndices, (IProgressTrackerTask) null);

    public static ConnectedMesh Create(
      float[] vertices,
      int[] triangleIndices,
      IProgressTrackerTask progressTracker)
    {
      return ConnectedMesh.Create(vertices, triangleIndices, progressTracker, (int[]) null);
    }

    public static ConnectedMesh Create(
      float[] vertices,
      int[] triangleIndices,
      int[] edgeTuples,
      IProgressTrackerTask progressTracker)
    {
      ConnectedMesh connectedMesh = ConnectedMesh.Create(vertices, triangleIndices, progressTracker, (int[]) null);
      // Edges are marked only after the mesh has been fully built from the vertices and triangles.
      connectedMesh.MarkEdges(edgeTuples);
      return connectedMesh;
    }

    public unsafe void SetThicknessClass()
    {
      // A second call keeps the existing instance.
      if (this.thicknessClass != null)
        return;
      this.thicknessClass = new ThicknessClass(this.m_ptMesh);
    }

    public void RemoveThicknessClass()
    {
      // The null-conditional call lets this run when no thickness class is set, or a second time.
      this.thicknessClass?.Dispose();
      this.thicknessClass = (ThicknessClass) null;
    }

    public unsafe void SetBVHf() => Module1.pmg(this.m_ptMesh);

    public unsafe void RemoveBVHf() => Module1.pmh(this.m_ptMesh);

    public unsafe void SetPNTriangles() => Module1.pmo(this.m_ptMesh);

    public unsafe void RemovePNTriangles() => Module1.pmp(this.m_ptMesh);

    public unsafe void ComputeNormalForTriangle(int i) => Module1.sla(this.m_ptMesh, i);

    public unsafe void ComputeEdgeAngle(int i) => Module1.slk(this.m_ptMesh, i);

    public unsafe void ReverseTriangle(int i) => Module1.pig(this.m_ptMesh, i);

    public unsafe void ReverseVertexNormal(int i) => Module1.pih(this.m_ptMesh, i);

    public unsafe void ComputeVertexAngle(int i) => Module1.slj(this.m_ptMesh, i);

    public unsafe double ComputeVertexAngleDeficiencies(int vertexIndex, bool useArea) => Module1.sli(this.m_ptMesh, vertexIndex, useArea);

    /// <summary>
    /// Fills deficiencies (one entry per vertex) with the angle deficiency of each vertex of
    /// vertexIndices, or of every vertex when vertexIndices is null.
    /// </summary>
    public void ComputeVertexAngleDeficiencies(double[] deficiencies, IList<int> vertexIndices, bool useArea)
    {
      if (vertexIndices == null)
      {
        int count = this.VertexCount();
        for (int i = 0; i < count; ++i)
          deficiencies[i] = this.ComputeVertexAngleDeficiencies(i, useArea);
        return;
      }
      foreach (int i in vertexIndices)
        deficiencies[i] = this.ComputeVertexAngleDeficiencies(i, useArea);
    }

    public unsafe void ComputeVertexNormal(int i) => Module1.sld(this.m_ptMesh, i);

    public unsafe void ComputeVertexCurvature(int i) => Module1.slh(this.m_ptMesh, i);

    public static void StartOpenVDB() => Module1.StartOpenVDBInternal();

    public unsafe ConnectedMesh CreateRegularLatticeFromSeedMesh(
      Point3D low,
      Point3D high,
      double sideLength,
      double radius,
      bool makeFull)
    {
      ConnectedMesh connectedMesh = null;
      ConnectedMeshInternal* connectedMeshInternal = Module1.CreateConnectedMeshFromLatticeSeedMesh(this.m_ptMesh, low, high, sideLength, radius, makeFull);
      if (connectedMeshInternal != null)
        connectedMesh = new ConnectedMesh(connectedMeshInternal, false);
      return connectedMesh;
    }

    public unsafe ConnectedMesh ExtendSheet(
      double distance,
      HashSet<int> edgeIndices,
      bool stitch)
    {
      ConnectedMeshInternal* connectedMeshInternal1;
      // Without stitch, Module1.pjk's result is wrapped. With stitch, the new native mesh is
      // changed in place and returned, and the value Module1.pjk returns is not used.
      if (!stitch)
      {
        connectedMeshInternal1 = Module1.pjk(this.m_ptMesh, distance, edgeIndices, false);
      }
      else
      {
        // The block is sized for the native mesh (144 bytes). It is handed to Module1.mws together
        // with this mesh, and the result becomes the mesh that gets extended.
        ConnectedMeshInternal* connectedMeshInternal2 = (ConnectedMeshInternal*) ((byte*) Module1.@new(144UL));
        bool flag = false;
        ConnectedMeshInternal* connectedMeshInternal3;
        try
        {
          if (connectedMeshInternal2 != null)
          {
            connectedMeshInternal3 = Module1.mws(connectedMeshInternal2, this.m_ptMesh);
            flag = true;
          }
          else
          {
            connectedMeshInternal3 = (ConnectedMeshInternal*) null;
            flag = true;
          }
        }
        finally
        {
          // The flag is set only once Module1.mws returns. If it throws, the flag stays false and
          // the raw 144-byte block is released here instead of leaking.
          if (!flag)
            Module1.delete((void*) connectedMeshInternal2, 144UL);
        }
        connectedMeshInternal1 = connectedMeshInternal3;
        Module1.pjk(connectedMeshInternal3, distance, edgeIndices, stitch);
      }
      return new ConnectedMesh(connectedMeshInternal1);
    }

    /// <summary>
    /// This overload changes this mesh's own native data. The overload below works on a new native
    /// mesh and returns it.
    /// </summary>
    public unsafe void Offset(double offset) => new OffsetClass(offset, this.m_ptMesh).Offset();

    public unsafe ConnectedMesh Offset(int[] vertexIndexArray, double offset, HashSet<int> facetIndices)
    {
      ConnectedMeshInternal* connectedMeshInternal1;
      // This uses the same allocate-then-construct pattern as ExtendSheet, so the offset is
      // applied to the new native mesh built from this one.
      ConnectedMeshInternal* connectedMeshInternal2 = (ConnectedMeshInternal*) ((byte*) Module1.@new(144UL));
      bool flag = false;
      ConnectedMeshInternal* connectedMeshInternal3;
      try
      {
        if (connectedMeshInternal2 != null)
        {
          connectedMeshInternal3 = Module1.mws(connectedMeshInternal2, this.m_ptMesh);
          flag = true;
        }
        else
        {
          connectedMeshInternal3 = (ConnectedMeshInternal*) null;
          flag = true;
        }
      }
      finally
      {
        if (!flag)
          Module1.delete((void*) connectedMeshInternal2, 144UL);
      }
      connectedMeshInternal1 = connectedMeshInternal3;
      new OffsetClass(offset, connectedMeshInternal3, vertexIndexArray, facetIndices).Offset();
      return new ConnectedMesh(connectedMeshInternal1);
    }

    public unsafe int[] FindOverhangingTriangles(double angle, Direction up) => new OverhangClass(angle, up, this.m_ptMesh).FindOverhangingTriangles();

    public unsafe bool FindSpikes(
      double vertexAngle,
      double edgeAngle,
      int convexity,
      ref int[] spikingVertices,
      ref int[] spikingEdges)
    {
      // Spike detection is given the non-manifold set, so it is computed first if it is not cached
      // yet.
      if (this.m_NonmanifoldVertices == null)
        this.FindNonManifoldVertices();
      return new SpikeClass(vertexAngle, edgeAngle, convexity, this.m_ptMesh, this.m_NonmanifoldVertices).FindSpikes(ref spikingVertices, ref spikingEdges);
    }

    public unsafe void StripNonManifoldVolumes() => Module1.pms(this.m_ptMesh, true, 0.0);

    public unsafe bool ComputeClosestPoints(
      Point3D[] pts,
      ref Point3D[] closestPts,
      bool verify)
    {
      // This returns false until SetThicknessClass has been called. Initialise runs on every call.
      if (this.thicknessClass == null)
        return false;
      // The tolerance is 100 times the fit tolerance; for example, a fit tolerance of 1e-5 gives
      // 1e-3.
      double lengthAccuracy = Accuracy.FitTolerance * 100.0;
      this.thicknessClass.Initialise();
      new RelaxGridPointsToMeshClass(pts, (Matrix) null, -1, -1, this.m_ptMesh, this.thicknessClass, lengthAccuracy, 0.0, false, false, false, false, false, false, 0, false).ComputeClosestPointsMT(ref closestPts);
      return true;
    }

    public unsafe bool TryGetMassProperties(
      double[] mp,
      bool surfaceAreaOnly,
      bool volumeOnly)
    {
      return Module1.sml(this.m_ptMesh, mp, surfaceAreaOnly, volumeOnly);
    }

    public unsafe double Volume() => Module1.smm(this.m_ptMesh, 0L, -1);

    public bool SelectBoundaryEdgeLoop(
      int facetIndex,
      int edgeIndex,
      out Pair<int[], Point3D[]> pair)
    {
      return this.SelectBoundaryEdgeLoop(facetIndex, edgeIndex, false, -1.0, out pair);
    }

    public unsafe int IsBoundaryTriangle(int facetIndex) => Module1.pmu(this.m_ptMesh, facetIndex);

    public virtual Box FacetBodyBoundingBox() => this.BoundingBox;

    public static unsafe ConnectedMesh LoadOpenVDB(
      string filename,
      IProgressTrackerTask progressTracker)
    {
      ConnectedMesh connectedMesh = null;
      IntPtr hglobalAnsi = Marshal.StringToHGlobalAnsi(filename);
      ConnectedMeshInternal* connectedMeshInternal = Module1.LoadOpenVDBInternal((sbyte*) ((void*) hglobalAnsi), progressTracker);
      Marshal.FreeHGlobal(hglobalAnsi);
      if (connectedMeshInternal != null)
        connectedMesh = new ConnectedMesh(connectedMeshInternal);
      return connectedMesh;
    }

    public unsafe bool SaveOpenVDB(string filename)
    {
      IntPtr hglobalAnsi = Marshal.StringToHGlobalAnsi(filename);
      void* voidPointer = hglobalAnsi.ToPointer();
      Box boundingBox = this.BoundingBox;
      // The voxel side is the bounding-box diameter divided into 160 steps; for example, a
      // diameter of 320 gives voxels of side 2.
      float voxelSide = (float) boundingBox.Diameter / 160f;
      bool saved = Module1.SaveOpenVDBInternal((sbyte*) voidPointer, this.m_ptMesh, voxelSide);
      Marshal.FreeHGlobal(hglobalAnsi);
      return saved;
    }

    public unsafe ConnectedMesh CollapseShortEdges(double edgeLength)
    {
      ConnectedMesh mesh = this.CreateCopy(true);
      // Normals are recomputed only when Module1.plt returns true.
      if (Module1.plt(mesh.m_ptMesh, edgeLength))
        mesh.ComputeTriangleNormals();
      return mesh;
    }

    public unsafe ConnectedMesh ContractMesh()
    {
      ConnectedMeshInternal* connectedMeshInternal1;
      // This uses the same allocate-then-construct pattern. Module1.uyh then runs on the new
      // native mesh, and that mesh is wrapped and returned.
      ConnectedMeshInternal* connectedMeshInternal2 = (ConnectedMeshInternal*) ((byte*) Module1.@new(144UL));
      bool flag = false;
      ConnectedMeshInternal* connectedMeshInternal3;
      try
      {
        if (connectedMeshInternal2 != null)
        {
          connectedMeshInternal3 = Module1.mws(connectedMeshInternal2, this.m_ptMesh);
          flag = true;
        }
        else
        {
          connectedMeshInternal3 = (ConnectedMeshInternal*) null;
          flag = true;
        }
      }
      finally
      {
        if (!flag)
          Module1.delete((void*) connectedMeshInternal2, 144UL);
      }
      connectedMeshInternal1 = connectedMeshInternal3;
      Module1.uyh(connectedMeshInternal3);
      return new ConnectedMesh(connectedMeshInternal1);
    }

    public unsafe ConnectedMesh TransformVertices(int[] vertexIndices, Matrix transform)
    {
      ConnectedMeshInternal* connectedMeshInternal1;
      // This uses the same allocate-then-construct pattern, so the vertex transform is applied to
      // the new native mesh built from this one.
      ConnectedMeshInternal* connectedMeshInternal2 = (ConnectedMeshInternal*) ((byte*) Module1.@new(144UL));
      bool flag = false;
      ConnectedMeshInternal* connectedMeshInternal3;
      try
      {
        if (connectedMeshInternal2 != null)
        {
          connectedMeshInternal3 = Module1.mws(connectedMeshInternal2, this.m_ptMesh);
          flag = true;
        }
        else
        {
          connectedMeshInternal3 = (ConnectedMeshInternal*) null;
          flag = true;
        }
      }
      finally
      {
        if (!flag)
          Module1.delete((void*) connectedMeshInternal2, 144UL);
      }
      connectedMeshInternal1 = connectedMeshInternal3;
      Module1.pie(connectedMeshInternal3, vertexIndices, transform);
      // A mirror flips triangle winding, so this extra call is made only for mirroring transforms.
      if (transform.IsMirror)
        Module1.ForkConnectedMeshTasksPair(connectedMeshInternal3);
      ConnectedMesh connectedMesh = new ConnectedMesh(connectedMeshInternal1);
      // Face ranges are copied into a new array so the two meshes never share one.
      if (this.m_FaceRanges != null)
      {
        int[] mFaceRanges = this.m_FaceRanges;
        connectedMesh.m_FaceRanges = new int[mFaceRanges.Length];
        mFaceRanges = this.m_FaceRanges;
        Array.Copy((Array) mFaceRanges, (Array) connectedMesh.m_FaceRanges, mFaceRanges.Length);
      }
      return connectedMesh;
    }

    public unsafe int[] FindNonManifoldVertices()
    {
      HashSet<int> manifoldVertices = this.m_NonmanifoldVertices;
      int[] nonmanifoldVertices;
      // On the first call the seeker's array is returned as is, and it may be null. The set is
      // cached, and is empty when the seeker returns null.
      if (manifoldVertices == null)
      {
        int[] numArray = new NonManifoldVertexSeeker(this.m_ptMesh).Search();
        if (numArray != null)
          this.m_NonmanifoldVertices = new HashSet<int>((IEnumerable<int>) numArray);
        else
          this.m_NonmanifoldVertices = new HashSet<int>();
        nonmanifoldVertices = numArray;
      }
      else
      {
        int[] numArray;
        // On later calls the array is rebuilt from the set. It is null when the set is empty, and
        // its order follows set enumeration rather than the seeker's order.
        if (manifoldVertices.Count > 0)
          numArray = new int[this.m_NonmanifoldVertices.Count];
        else
          numArray = (int[]) null;
        nonmanifoldVertices = numArray;
        int index = 0;
        foreach (int nonmanifoldVertex in this.m_NonmanifoldVertices)
        {
          nonmanifoldVertices[index] = nonmanifoldVertex;
          ++index;
        }
      }
      return nonmanifoldVertices;
    }

    public unsafe bool TestVertexForNonManifold(int i)
    {
      ConnectedMeshInternal* mPtMesh = this.m_ptMesh;
      // A mesh with no native data reports false.
      return mPtMesh != null && Module1.pky(mPtMesh, i);
    }

    public unsafe bool SplitNonManifoldVertex(int i)
    {
      // This returns true only when the returned set is non-empty.
      return Module1.pjv(this.m_ptMesh, new HashSet<int>() { i }).Count > 0;
    }

    public unsafe ConnectedMesh Stitch(ConnectedMesh other, bool stitchVoid)
    {
      // Stitching works on a copy. Because topology changes, box, normals, edge angles and vertex
      // angles are all recomputed.
      ConnectedMesh mesh = this.CreateCopy(true);
      Module1.StitchMeshes(mesh.m_ptMesh, other.m_ptMesh, stitchVoid);
      mesh.ComputeBoundingBox();
      mesh.ComputeTriangleNormals();
      mesh.ComputeEdgeAngles();
      mesh.ComputeVertexAngles();
      return mesh;
    }

    /// <summary>
    /// This mesh with each of the others stitched on in turn (087 ConnectedMeshHelper joins the
    /// thickened face groups so); this mesh itself when there are none.
    /// </summary>
    public ConnectedMesh Stitch(IList<ConnectedMesh> others)
    {
      ConnectedMesh mesh = this;
      foreach (ConnectedMesh other in others)
        mesh = mesh.Stitch(other, false);
      return mesh;
    }

    /// <summary>
    /// As Stitch(others), which reports no progress: the tracker is not used.
    /// </summary>
    public ConnectedMesh Stitch(IList<ConnectedMesh> others, IProgressTrackerTask progressTracker)
    {
      return this.Stitch(others);
    }

    public unsafe ConnectedMesh CreateSideFaces(double offset, ConnectedMesh other)
    {
      ConnectedMesh connectedMesh = null;
      ConnectedMeshInternal* connectedMeshInternal = Module1.pjl(this.m_ptMesh, offset, other.m_ptMesh);
      if (connectedMeshInternal != null)
        connectedMesh = new ConnectedMesh(connectedMeshInternal);
      return connectedMesh;
    }

    public unsafe bool AddSideFaces(double offset, ConnectedMesh other, bool createFull)
    {
      bool flag = false;
      // Derived data is refreshed only when side faces were actually added; on failure the mesh
      // keeps its previous values.
      if (Module1.pjj(this.m_ptMesh, offset, other.m_ptMesh, createFull))
      {
        flag = true;
        this.ComputeBoundingBox();
        this.ComputeTriangleNormals();
        this.ComputeEdgeAngles();
        this.ComputeVertexAngles();
      }
      return flag;
    }

    public bool CalculateMinimumThickness(double minThickness, ref float[] vertexDistances)
    {
      return this.thicknessClass != null;
    }

    public unsafe bool ComputeThickness(
      ref double[] distanceArray,
      ref Point3D[] pts,
      IProgressTrackerTask progressTracker)
    {
      new ThicknessClass(ref distanceArray, ref pts, progressTracker, this.m_ptMesh).ComputeThickness();
      return true;
    }

    public unsafe bool DeleteFacets(ICollection<int> facetsToDelete) => this.DeleteFacesInternal(facetsToDelete, 0L);

    public unsafe ISolidBody ConvertToSolid(
      Matrix trans,
      bool mergeFaces,
      IProgressTrackerTask progressTracker,
      ref IBodyRendering bodyRendering)
    {
      return Module1.pjg(this.m_ptMesh, trans, mergeFaces, progressTracker, ref bodyRendering);
    }

    public unsafe bool Create2DBuckets(
      int xCount,
      int yCount,
      double xStep,
      double yStep,
      double xStart,
      double yStart,
      ref IList<int>[,] buckets)
    {
      return Module1.SortTriangleIndicesIntoSquareBuckets(this.m_ptMesh, xCount, yCount, xStep, yStep, xStart, yStart, ref buckets);
    }

    public unsafe bool ThicknessCompute(
      double[] dists1,
      Point3D[] pts1,
      double[] printDir,
      IProgressTrackerTask progressTracker)
    {
      return new Thickness().Compute(this.m_ptMesh, dists1, pts1, printDir, progressTracker);
    }

    /// <summary>
    /// The distance from each vertex of this mesh (placed by transform) to the target mesh (placed by
    /// targetTransform), and the nearest point found on it, in dists1 and pts1; the same from the target's
    /// vertices back to this mesh in dists2 and pts2. clearanceData gets the least distance (slot 0) with
    /// its point on this mesh (slots 1-3) and on the target (slots 4-6); with isMeshClearance the distance
    /// is the clearance between the two meshes.
    /// </summary>
    public unsafe bool DistanceCompute(
      Matrix transform,
      ConnectedMesh target,
      Matrix targetTransform,
      double[] dists1,
      Point3D[] pts1,
      double[] dists2,
      Point3D[] pts2,
      IProgressTrackerTask progressTracker,
      double[] clearanceData,
      bool isMeshClearance)
    {
      return Module1.ComputeConnectedMeshDistance(this.m_ptMesh, transform, target.m_ptMesh, targetTransform, dists1, pts1, dists2, pts2, progressTracker, clearanceData, isMeshClearance);
    }

    public unsafe double AverageEdgeLength()
    {
      // -1 is returned when there is no native mesh.
      double original = -1.0;
      ConnectedMeshInternal* mPtMesh = this.m_ptMesh;
      if (mPtMesh != null)
        original = Module1.plv(mPtMesh);
      return original;
    }

    public static double ComputePercentageForHex3DStructure(
      double sideLength,
      double thickness)
    {
      return Module1.Hex3DPatternPercentage(sideLength, thickness);
    }

    public static unsafe ConnectedMesh CreateRegularCubeLattice(
      Point3D low,
      Point3D high,
      double sideLength,
      double thickness,
      bool reverse)
    {
      return new ConnectedMesh(Module1.CreateConnectedMeshFromRegularCubeLattice(low, high, sideLength, thickness, (int[]) null));
    }

    public virtual unsafe void DebugDumpObj(string filename) => Module1.piq(this.m_ptMesh, filename);

    public unsafe void DebugDumpObjWithGroups(
      string filename,
      List<int[]> groups,
      List<string> groupNames)
    {
      // Each array is copied into a List<int> so that both overloads pass the same shape to
      // Module1.pis.
      List<List<int>> groups1 = new List<List<int>>();
      foreach (int[] numArray in groups)
      {
        List<int> intList = new List<int>((IEnumerable<int>) numArray);
        groups1.Add(intList);
      }
      Module1.pis(this.m_ptMesh, filename, groups1, groupNames);
    }

    public unsafe void DebugDumpObjWithGroups(
      string filename,
      List<List<int>> groups,
      List<string> groupNames)
    {
      Module1.pis(this.m_ptMesh, filename, groups, groupNames);
    }

    public unsafe void DebugInfillDump() => Module1.pit(this.m_ptMesh);

    /// <summary>
    /// On .NET Framework 4 and later, this attribute lets the method handle corrupted-state
    /// exceptions such as access violations.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      this.wsm();
    }

    public void Dispose()
    {
      this.Dispose(true);
      // The finalizer is suppressed because Dispose has already released the native data.
      GC.SuppressFinalize((object) this);
    }

    /// <summary>
    /// Wraps a native mesh with everything derived: box, triangle normals, edge and vertex angles.
    /// </summary>
    internal unsafe ConnectedMesh(ConnectedMeshInternal* meshInternal)
      : this(meshInternal, true)
    {
    }

    public Box BoundingBox { get; private set; }

    public Box MeshBox => this.BoundingBox;

    public unsafe int FaceCount() => this.m_ptMesh == null ? 0 : Module1.ConnectedMeshFaceCount(this.m_ptMesh);

    public unsafe int EdgeCount() => this.m_ptMesh == null ? 0 : Module1.ConnectedMeshEdgeCount(this.m_ptMesh);

    public unsafe int VertexCount() => this.m_ptMesh == null ? 0 : Module1.ConnectedMeshVertexCount(this.m_ptMesh);

    public unsafe void ComputeBoundingBox() => this.BoundingBox = this.m_ptMesh == null ? Box.Empty : Module1.ConnectedMeshBox(this.m_ptMesh);

    /// <summary>
    /// The per-index computations, run for every triangle, edge or vertex at once; each writes only its
    /// own entry of the native mesh.
    /// </summary>
    public void ComputeTriangleNormals() => Parallel.For(0, this.FaceCount(), new Action<int>(this.ComputeNormalForTriangle));

    public void ComputeEdgeAngles() => Parallel.For(0, this.EdgeCount(), new Action<int>(this.ComputeEdgeAngle));

    public void ComputeVertexAngles() => Parallel.For(0, this.VertexCount(), new Action<int>(this.ComputeVertexAngle));

    public static unsafe ConnectedMesh Create(
      float[] vertices,
      int[] triangleIndices,
      IProgressTrackerTask progressTracker,
      int[] faceRanges)
    {
      ConnectedMesh connectedMesh = null;
      ConnectedMeshInternal* connectedMeshInternal = Module1.CreateConnectedMeshFromIndexedTriangles(vertices, triangleIndices, progressTracker);
      if (connectedMeshInternal != null)
      {
        connectedMesh = new ConnectedMesh(connectedMeshInternal);
        connectedMesh.m_FaceRanges = faceRanges;
      }
      return connectedMesh;
    }

    /// <summary>
    /// edgeTuples holds two vertex indices for each edge to mark; null marks nothing.
    /// </summary>
    public unsafe void MarkEdges(int[] edgeTuples)
    {
      if (edgeTuples == null)
        return;
      Module1.MarkConnectedMeshEdges(this.m_ptMesh, edgeTuples);
    }

    /// <summary>
    /// Whether the given edge (0, 1 or 2) of the facet is one MarkEdges marked.
    /// </summary>
    public unsafe bool IsMarkedEdge(int facetIndex, int edgeIndexInFace)
    {
      return Module1.IsConnectedMeshEdgeMarked(this.m_ptMesh, this.FacetBodyFaceEdge(facetIndex, edgeIndexInFace));
    }

    /// <summary>
    /// The indices of the marked edges, or null when there are none.
    /// </summary>
    public unsafe int[] GetMarkedEdges() => this.m_ptMesh == null ? (int[]) null : Module1.ConnectedMeshMarkedEdges(this.m_ptMesh);

    public bool HasMarkedEdges
    {
      get
      {
        int[] markedEdges = this.GetMarkedEdges();
        return markedEdges != null && markedEdges.Length > 0;
      }
    }

    /// <summary>
    /// The facets of the region, bounded by marked edges, that holds the given facet.
    /// </summary>
    public unsafe int[] GetPolygonFromIndex(int facetIndex) => Module1.ConnectedMeshPolygonFromFacet(this.m_ptMesh, facetIndex);

    /// <summary>
    /// The smallest and largest angle over the edges that have one (a boundary edge's angle is -1); 0
    /// when no edge has one.
    /// </summary>
    public double MinEdgeAngle
    {
      get
      {
        double minimum = double.MaxValue;
        int edgeCount = this.EdgeCount();
        for (int edgeIndex = 0; edgeIndex < edgeCount; ++edgeIndex)
        {
          double angle = this.FacetBodyEdgeAngle(edgeIndex);
          if (angle != -1.0 && angle < minimum)
            minimum = angle;
        }
        return minimum == double.MaxValue ? 0.0 : minimum;
      }
    }

    public double MaxEdgeAngle
    {
      get
      {
        double maximum = double.MinValue;
        int edgeCount = this.EdgeCount();
        for (int edgeIndex = 0; edgeIndex < edgeCount; ++edgeIndex)
        {
          double angle = this.FacetBodyEdgeAngle(edgeIndex);
          if (angle != -1.0 && angle > maximum)
            maximum = angle;
        }
        return maximum == double.MinValue ? 0.0 : maximum;
      }
    }

    /// <summary>
    /// With copyInternal the native mesh is copied (the allocate-then-construct pattern of ExtendSheet),
    /// and the copy owns it; without it the copy wraps the same native mesh. Face ranges are copied.
    /// </summary>
    public virtual unsafe ConnectedMesh CreateCopy(bool copyInternal)
    {
      ConnectedMeshInternal* connectedMeshInternal = this.m_ptMesh;
      if (copyInternal && connectedMeshInternal != null)
      {
        ConnectedMeshInternal* block = (ConnectedMeshInternal*) ((byte*) Module1.@new(144UL));
        bool flag = false;
        try
        {
          connectedMeshInternal = block != null ? Module1.mws(block, this.m_ptMesh) : (ConnectedMeshInternal*) null;
          flag = true;
        }
        finally
        {
          if (!flag)
            Module1.delete((void*) block, 144UL);
        }
      }
      ConnectedMesh connectedMesh = connectedMeshInternal != null ? new ConnectedMesh(connectedMeshInternal, false) : new ConnectedMesh();
      if (this.m_FaceRanges != null)
      {
        connectedMesh.m_FaceRanges = new int[this.m_FaceRanges.Length];
        Array.Copy((Array) this.m_FaceRanges, (Array) connectedMesh.m_FaceRanges, this.m_FaceRanges.Length);
      }
      return connectedMesh;
    }

    /// <summary>
    /// The boundary loop through the given edge of the given facet: its edge indices and its points.
    /// </summary>
    public unsafe bool SelectBoundaryEdgeLoop(
      int facetIndex,
      int edgeIndex,
      bool limitByAngle,
      double angleLimit,
      out Pair<int[], Point3D[]> pair)
    {
      pair = new Pair<int[], Point3D[]>();
      int[] edges;
      Point3D[] points;
      if (!Module1.SelectConnectedMeshBoundaryLoop(this.m_ptMesh, facetIndex, edgeIndex, limitByAngle, angleLimit, out edges, out points))
        return false;
      pair = new Pair<int[], Point3D[]>(edges, points);
      return true;
    }

    /// <summary>
    /// Topology changes, so on success the derived data is recomputed and the non-manifold set is
    /// searched again on its next use.
    /// </summary>
    private unsafe bool DeleteFacesInternal(ICollection<int> facetsToDelete, long vertexMap)
    {
      if (!Module1.DeleteConnectedMeshFaces(this.m_ptMesh, facetsToDelete, vertexMap))
        return false;
      this.m_NonmanifoldVertices = (HashSet<int>) null;
      this.ComputeBoundingBox();
      this.ComputeTriangleNormals();
      this.ComputeEdgeAngles();
      this.ComputeVertexAngles();
      return true;
    }

    /// <summary>
    /// Releases what this wrapper owns: the thickness class, the progress relay and the native mesh
    /// (members torn down, then its 144-byte block freed, as Module1.DeleteConnectedMesh does).
    /// </summary>
    private unsafe void wsm()
    {
      this.RemoveThicknessClass();
      this.RemoveProgressTracker();
      ConnectedMeshInternal* mPtMesh = this.m_ptMesh;
      if (mPtMesh == null)
        return;
      Module1.DestroyConnectedMeshMembers(mPtMesh);
      Module1.delete((void*) mPtMesh, 144UL);
      this.m_ptMesh = (ConnectedMeshInternal*) null;
    }

    /// <summary>
    /// Writes the indexed mesh: the vertex count, then x, y and z of each vertex as floats, then the
    /// triangle count and the three vertex indices of each triangle.
    /// </summary>
    /// <summary>
    /// Fills the holes whose boundary loops the edge index arrays give (each a closed chain of
    /// boundary edges, in any order). A loop is capped by a fan over its own vertices with cap,
    /// else patched by a fan around a new vertex at its centre; the new facets run against the
    /// facets beside the hole. vertices takes x, y, z of every vertex of the mesh followed by the
    /// new ones; indices takes the corners of the new facets (three a facet), one list for all loops,
    /// or one a loop with separately. The fan fill does not follow the guide curves. False when no
    /// loop could be filled.
    /// </summary>
    public bool FillHoles2A(IList<int[]> edges, IList<ITrimmedCurve> curves, bool cap, bool separately, ref IList<double> vertices, ref IList<IList<int>> indices, IProgressTrackerTask progressTracker)
    {
      int vertexCount = this.VertexCount();
      List<double> allDoubles = new List<double>(3 * vertexCount);
      for (int which = 0; which < vertexCount; ++which)
      {
        allDoubles.Add(this.IndexedMeshX(which));
        allDoubles.Add(this.IndexedMeshY(which));
        allDoubles.Add(this.IndexedMeshZ(which));
      }
      List<IList<int>> regions = new List<IList<int>>();
      List<int> together = new List<int>();
      foreach (int[] loopEdges in edges ?? (IList<int[]>) new List<int[]>())
      {
        progressTracker?.Step();
        List<int> loop = this.ChainBoundaryLoop(loopEdges);
        if (loop == null || loop.Count < 3)
          continue;
        List<int> facets = separately ? new List<int>() : together;
        int count = loop.Count;
        if (cap)
        {
          for (int i = 1; i + 1 < count; ++i)
          {
            facets.Add(loop[0]);
            facets.Add(loop[i]);
            facets.Add(loop[i + 1]);
          }
        }
        else
        {
          double x = 0.0, y = 0.0, z = 0.0;
          foreach (int vertex in loop)
          {
            x += allDoubles[3 * vertex];
            y += allDoubles[3 * vertex + 1];
            z += allDoubles[3 * vertex + 2];
          }
          int centre = allDoubles.Count / 3;
          allDoubles.Add(x / count);
          allDoubles.Add(y / count);
          allDoubles.Add(z / count);
          for (int i = 0; i < count; ++i)
          {
            facets.Add(loop[i]);
            facets.Add(loop[(i + 1) % count]);
            facets.Add(centre);
          }
        }
        if (separately)
          regions.Add(facets);
      }
      if (!separately && together.Count > 0)
        regions.Add(together);
      if (regions.Count == 0)
        return false;
      vertices = allDoubles;
      indices = regions;
      return true;
    }

    /// <summary>
    /// The vertices of the boundary loop the edges make, in the order that runs against the facets
    /// beside it; null when the edges do not close into one loop.
    /// </summary>
    private List<int> ChainBoundaryLoop(int[] loopEdges)
    {
      if (loopEdges == null || loopEdges.Length < 3)
        return null;
      Dictionary<int, List<int>> next = new Dictionary<int, List<int>>();
      foreach (int edge in loopEdges)
      {
        int start = this.FacetBodyEdgeStartVertexIndex(edge);
        int end = this.FacetBodyEdgeEndVertexIndex(edge);
        if (!next.ContainsKey(start))
          next[start] = new List<int>();
        if (!next.ContainsKey(end))
          next[end] = new List<int>();
        next[start].Add(end);
        next[end].Add(start);
      }
      int first = this.FacetBodyEdgeStartVertexIndex(loopEdges[0]);
      List<int> loop = new List<int> { first };
      int previous = -1;
      int current = first;
      while (true)
      {
        int following = -1;
        foreach (int candidate in next[current])
        {
          if (candidate != previous)
          {
            following = candidate;
            break;
          }
        }
        if (following < 0)
          return null;
        if (following == first)
          break;
        if (loop.Count > loopEdges.Length)
          return null;
        loop.Add(following);
        previous = current;
        current = following;
      }

      // A facet beside the hole holding the edge from loop[0] to loop[1] in its own order means
      // the fill must run the other way.
      int firstEdge = this.GetEdgeIndex(loop[0], loop[1]);
      int[] beside = firstEdge < 0 ? null : this.FacetsAdjacentToEdge(firstEdge, false);
      if (beside != null && beside.Length > 0)
      {
        int i0, i1, i2;
        this.IndexedMeshTriangle(beside[0], out i0, out i1, out i2);
        int[] corners = new int[] { i0, i1, i2 };
        for (int k = 0; k < 3; ++k)
        {
          if (corners[k] == loop[0] && corners[(k + 1) % 3] == loop[1])
          {
            loop.Reverse();
            break;
          }
        }
      }
      return loop;
    }

    public virtual void Write(BinaryStreamWriter binWriter)
    {
      int vertexCount = this.VertexCount();
      binWriter.Write(vertexCount);
      for (int which = 0; which < vertexCount; ++which)
      {
        binWriter.Write((float) this.IndexedMeshX(which));
        binWriter.Write((float) this.IndexedMeshY(which));
        binWriter.Write((float) this.IndexedMeshZ(which));
      }
      int faceCount = this.FaceCount();
      binWriter.Write(faceCount);
      for (int which = 0; which < faceCount; ++which)
      {
        int i0, i1, i2;
        this.IndexedMeshTriangle(which, out i0, out i1, out i2);
        binWriter.Write(i0);
        binWriter.Write(i1);
        binWriter.Write(i2);
      }
    }

    /// <summary>
    /// A view of the native vertex positions, without copying them; it is valid while the mesh is.
    /// </summary>
    public unsafe ConnectedMesh.VerticesPositions GetVerticesPositions()
    {
      return new ConnectedMesh.VerticesPositions(this.VertexCount(), this.m_ptMesh == null ? (MeshPosition*) null : Module1.ConnectedMeshPositions(this.m_ptMesh));
    }

    /// <summary>
    /// A closed mesh: every edge has a triangle on each side.
    /// </summary>
    public bool IsSolid => this.Closed();

    /// <summary>
    /// No vertex is non-manifold (the cached search of HasNonManifoldVertices).
    /// </summary>
    public bool IsManifold => !this.HasNonManifoldVertices;

    /// <summary>
    /// The index of the edge between the two vertices, or -1 when they share none.
    /// </summary>
    public unsafe int GetEdgeIndex(int vertex0, int vertex1) => Module1.ConnectedMeshEdgeIndex(this.m_ptMesh, vertex0, vertex1);

    /// <summary>
    /// A mesh without native data, for the caller to fill (SetFromIndexedMesh).
    /// </summary>
    public static ConnectedMesh Create() => new ConnectedMesh();

    public static ConnectedMesh Create(Point3D[] vertices) => ConnectedMesh.Create(vertices, 1.0, (IProgressTrackerTask) null, (int[]) null);

    public static ConnectedMesh Create(Point3D[] vertices, double lengthFactor, IProgressTrackerTask progressTracker)
    {
      return ConnectedMesh.Create(vertices, lengthFactor, progressTracker, (int[]) null);
    }

    /// <summary>
    /// vertices holds three points for each triangle. Points within length accuracy of each other are
    /// one vertex (UniqueVertexFinder), numbered in the order of the points that stand for them; the indexed
    /// mesh is built from those.
    /// </summary>
    public static ConnectedMesh Create(Point3D[] vertices, double lengthFactor, IProgressTrackerTask progressTracker, int[] faceIdRanges)
    {
      ConnectedMesh.UniqueVertexFinder uniqueVertexFinder = new ConnectedMesh.UniqueVertexFinder(vertices, lengthFactor, progressTracker);
      uniqueVertexFinder.Sort();
      uniqueVertexFinder.SyncMates();
      int length = vertices.Length;
      int[] numbers = new int[length];
      List<float> coordinates = new List<float>();
      int count = 0;
      for (int index = 0; index < length; ++index)
      {
        int first = uniqueVertexFinder.m_index2[index].index;
        if (first == index)
        {
          numbers[index] = count++;
          coordinates.Add((float) vertices[index].X);
          coordinates.Add((float) vertices[index].Y);
          coordinates.Add((float) vertices[index].Z);
        }
      }
      int[] triangleIndices = new int[length - length % 3];
      for (int index = 0; index < triangleIndices.Length; ++index)
        triangleIndices[index] = numbers[uniqueVertexFinder.m_index2[index].index];
      return ConnectedMesh.Create(coordinates.ToArray(), triangleIndices, progressTracker, faceIdRanges);
    }

    // IFaceInfo: one facet vertex for each triangle corner, indexed in order; a mesh has no edge curves.
    public int FacetsIndicesCount => 3 * this.FaceCount();

    public int FacetsVerticesCount => 3 * this.FaceCount();

    public int EdgesIndicesCount => 0;

    public int EdgesRangesCount => 0;

    public unsafe FacetsIndices GetFacetsIndices() => (FacetsIndices) new ConnectedMesh.FacetsIndicesInternal(this.m_ptMesh, this.FacetsIndicesCount);

    public unsafe FacetsVertices GetFacetsVertices() => (FacetsVertices) new ConnectedMesh.FacetsVerticesInternal(this.m_ptMesh, this.FacetsVerticesCount);

    public EdgesIndices GetEdgesIndices() => (EdgesIndices) null;

    public EdgesRanges GetEdgesRanges() => (EdgesRanges) null;

    // IFacetBody
    public unsafe Point3D CalculateCorrespondingPoint(IFacetBody facetBodyDeformed, Point3D pt, bool insideFace)
    {
      return Module1.ConnectedMeshCorrespondingPoint(this.m_ptMesh, ((ConnectedMesh) facetBodyDeformed).m_ptMesh, pt, insideFace);
    }

    public unsafe Point3D[] FindCorrespondingEdgePoints(IFacetBody deformedMeshFacetBody, Point3D startPt, Point3D midPt, Point3D endPt)
    {
      return Module1.ConnectedMeshCorrespondingEdgePoints(this.m_ptMesh, ((ConnectedMesh) deformedMeshFacetBody).m_ptMesh, startPt, midPt, endPt);
    }

    /// <summary>
    /// Replaces this mesh's native data with a mesh built from the points and triangles.
    /// </summary>
    public unsafe void SetFromIndexedMesh(Point3D[] points, int[] triangles)
    {
      float[] vertices = new float[points.Length * 3];
      for (int index = 0; index < points.Length; ++index)
      {
        vertices[3 * index] = (float) points[index].X;
        vertices[3 * index + 1] = (float) points[index].Y;
        vertices[3 * index + 2] = (float) points[index].Z;
      }
      ConnectedMeshInternal* connectedMeshInternal = Module1.CreateConnectedMeshFromIndexedTriangles(vertices, triangles, this.progressTracker);
      ConnectedMeshInternal* mPtMesh = this.m_ptMesh;
      if (mPtMesh != null)
      {
        Module1.DestroyConnectedMeshMembers(mPtMesh);
        Module1.delete((void*) mPtMesh, 144UL);
      }
      this.m_ptMesh = connectedMeshInternal;
      this.m_NonmanifoldVertices = (HashSet<int>) null;
      this.m_FaceRanges = (int[]) null;
      this.ComputeBoundingBox();
      this.ComputeTriangleNormals();
      this.ComputeEdgeAngles();
      this.ComputeVertexAngles();
    }

    public void IndexedMeshData(out double[] pts, out int[] triangles)
    {
      int vertexCount = this.VertexCount();
      pts = new double[vertexCount * 3];
      for (int which = 0; which < vertexCount; ++which)
      {
        pts[3 * which] = this.IndexedMeshX(which);
        pts[3 * which + 1] = this.IndexedMeshY(which);
        pts[3 * which + 2] = this.IndexedMeshZ(which);
      }
      int faceCount = this.FaceCount();
      triangles = new int[faceCount * 3];
      for (int which = 0; which < faceCount; ++which)
        this.IndexedMeshTriangle(which, out triangles[3 * which], out triangles[3 * which + 1], out triangles[3 * which + 2]);
    }

    public unsafe Point3D ClosestPoint(Point3D pt, bool usePNTriangles) => Module1.ConnectedMeshClosestPoint(this.m_ptMesh, pt, usePNTriangles);

    public unsafe bool IndexedMeshTriangle(int which, out int i0, out int i1, out int i2)
    {
      i0 = i1 = i2 = -1;
      if (which < 0 || which >= this.FaceCount())
        return false;
      Module1.ConnectedMeshTriangle(this.m_ptMesh, which, out i0, out i1, out i2);
      return true;
    }

    public unsafe double IndexedMeshX(int which) => Module1.ConnectedMeshVertexPosition(this.m_ptMesh, which).X;

    public unsafe double IndexedMeshY(int which) => Module1.ConnectedMeshVertexPosition(this.m_ptMesh, which).Y;

    public unsafe double IndexedMeshZ(int which) => Module1.ConnectedMeshVertexPosition(this.m_ptMesh, which).Z;

    public unsafe bool IndexMeshSetX(int vertexIndex, double value)
    {
      if (vertexIndex < 0 || vertexIndex >= this.VertexCount())
        return false;
      Point3D position = Module1.ConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex);
      Module1.SetConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex, new Point3D(value, position.Y, position.Z));
      return true;
    }

    public unsafe bool IndexMeshSetY(int vertexIndex, double value)
    {
      if (vertexIndex < 0 || vertexIndex >= this.VertexCount())
        return false;
      Point3D position = Module1.ConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex);
      Module1.SetConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex, new Point3D(position.X, value, position.Z));
      return true;
    }

    public unsafe bool IndexMeshSetZ(int vertexIndex, double value)
    {
      if (vertexIndex < 0 || vertexIndex >= this.VertexCount())
        return false;
      Point3D position = Module1.ConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex);
      Module1.SetConnectedMeshVertexPosition(this.m_ptMesh, vertexIndex, new Point3D(position.X, position.Y, value));
      return true;
    }

    public unsafe bool Closed() => this.m_ptMesh != null && Module1.ConnectedMeshIsClosed(this.m_ptMesh);

    /// <summary>
    /// A new mesh from the points and triangles; this one is left as it is.
    /// </summary>
    public IFacetBody CreateFacetBody(Point3D[] points, int[] triangles)
    {
      ConnectedMesh connectedMesh = new ConnectedMesh();
      connectedMesh.SetFromIndexedMesh(points, triangles);
      return (IFacetBody) connectedMesh;
    }

    public unsafe double FacetBodyEdgeAngle(int edgeIndex) => Module1.ConnectedMeshEdgeAngle(this.m_ptMesh, edgeIndex);

    public unsafe int FacetBodyEdgeStartVertexIndex(int edgeIndex) => Module1.ConnectedMeshEdgeVertex(this.m_ptMesh, edgeIndex, 0);

    public unsafe int FacetBodyEdgeEndVertexIndex(int edgeIndex) => Module1.ConnectedMeshEdgeVertex(this.m_ptMesh, edgeIndex, 1);

    public unsafe int FacetBodyFaceEdge(int faceIndex, int edgeIndexInFace) => Module1.ConnectedMeshFaceEdge(this.m_ptMesh, faceIndex, edgeIndexInFace);

    public bool TryGetMassProperties(double[] mp) => this.TryGetMassProperties(mp, false, false);

    /// <summary>
    /// Derived data after vertices moved: box, triangle normals, edge angles and, with full, vertex
    /// angles too.
    /// </summary>
    private void RecomputeAfterVertexChange(bool full)
    {
      this.ComputeBoundingBox();
      this.ComputeTriangleNormals();
      this.ComputeEdgeAngles();
      if (full)
        this.ComputeVertexAngles();
    }

    /// <summary>
    /// Moves vertex i to positions[i], for every vertex the array reaches, in this mesh.
    /// </summary>
    public unsafe void AdjustVerticesInPlace(Point3D[] positions)
    {
      int count = Math.Min(positions.Length, this.VertexCount());
      for (int index = 0; index < count; ++index)
        Module1.SetConnectedMeshVertexPosition(this.m_ptMesh, index, positions[index]);
      this.RecomputeAfterVertexChange(true);
    }

    public ConnectedMesh ReplaceVertices(int[] vertexIndices, Point3D[] positions) => this.ReplaceVertices(vertexIndices, positions, true);

    /// <summary>
    /// A copy of this mesh with vertex vertexIndices[i] moved to positions[i]; null indices move
    /// vertex i to positions[i]. Without full the vertex angles of the copy are not recomputed.
    /// </summary>
    public unsafe ConnectedMesh ReplaceVertices(int[] vertexIndices, Point3D[] positions, bool full)
    {
      ConnectedMesh mesh = this.CreateCopy(true);
      int count = vertexIndices == null ? Math.Min(positions.Length, mesh.VertexCount()) : vertexIndices.Length;
      for (int index = 0; index < count; ++index)
        Module1.SetConnectedMeshVertexPosition(mesh.m_ptMesh, vertexIndices == null ? index : vertexIndices[index], positions[index]);
      mesh.RecomputeAfterVertexChange(full);
      return mesh;
    }

    /// <summary>
    /// Adds the facets that hold the vertex to facets.
    /// </summary>
    public unsafe void GetFacetsFromVertex(int vertexIndex, ref HashSet<int> facets)
    {
      if (facets == null)
        facets = new HashSet<int>();
      int[] vertexFacets = Module1.ConnectedMeshVertexFacets(this.m_ptMesh, vertexIndex);
      if (vertexFacets != null)
        facets.UnionWith((IEnumerable<int>) vertexFacets);
    }

    /// <summary>
    /// A facet holding the vertex, the vertex's corner (0, 1 or 2) in it and the vertex position;
    /// false when no facet holds the vertex.
    /// </summary>
    public bool GetFacetAndVertexIndexFromVertexIndex(int vertexIndex, ref int facetIndex, ref int vertexIndexInFacet, ref Point3D position)
    {
      HashSet<int> facets = new HashSet<int>();
      this.GetFacetsFromVertex(vertexIndex, ref facets);
      foreach (int facet in facets)
      {
        for (int corner = 0; corner < 3; ++corner)
        {
          if (this.GetVertexIndex(facet, corner) == vertexIndex)
          {
            facetIndex = facet;
            vertexIndexInFacet = corner;
            position = this.Vertices[vertexIndex].Position;
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// The vertex at the given corner (0, 1 or 2) of the facet.
    /// </summary>
    public unsafe int GetVertexIndex(int facetIndex, int corner)
    {
      int i0, i1, i2;
      Module1.ConnectedMeshTriangle(this.m_ptMesh, facetIndex, out i0, out i1, out i2);
      return corner == 0 ? i0 : (corner == 1 ? i1 : i2);
    }

    public int GetEdgeIndexFromFacetAndFacetEdge(int facetIndex, int edgeIndexInFacet) => this.FacetBodyFaceEdge(facetIndex, edgeIndexInFacet);

    public unsafe int[] FacetsAdjacentToEdge(int edgeIndex, bool includeNonManifold) => Module1.ConnectedMeshFacetsAdjacentToEdge(this.m_ptMesh, edgeIndex, includeNonManifold);

    public Point3D EdgeMidPoint(int edgeIndex)
    {
      ConnectedMeshEdge edge = this.Edges[edgeIndex];
      ConnectedMesh.VertexList vertices = this.Vertices;
      return Point3D.GetCentroid(new Point3D[] { vertices[edge.Start].Position, vertices[edge.End].Position });
    }

    public Point3D FacetCentroid(int facetIndex)
    {
      ConnectedMeshFace face = this.Faces[facetIndex];
      ConnectedMesh.VertexList vertices = this.Vertices;
      return Point3D.GetCentroid(new Point3D[] { vertices[face.V0].Position, vertices[face.V1].Position, vertices[face.V2].Position });
    }

    /// <summary>
    /// The length of every edge, into lengths (sized to the edge count).
    /// </summary>
    public void ComputeEdgeLengths(double[] lengths, IProgressTrackerTask progressTracker)
    {
      ConnectedMesh.EdgeList edges = this.Edges;
      ConnectedMesh.VertexList vertices = this.Vertices;
      for (int index = 0; index < edges.Count; ++index)
      {
        ConnectedMeshEdge edge = edges[index];
        lengths[index] = Point3D.GetDistanceOfTwoPoints(vertices[edge.Start].Position, vertices[edge.End].Position);
      }
    }

    public unsafe void ComputeEdgeCurvatures(double[] curvatures, IProgressTrackerTask progressTracker) => Module1.ConnectedMeshEdgeCurvatures(this.m_ptMesh, curvatures, progressTracker);

    /// <summary>
    /// The facets that share a vertex with the selection, together with it.
    /// </summary>
    public HashSet<int> ExpandSelection(ICollection<int> facets)
    {
      HashSet<int> expanded = new HashSet<int>((IEnumerable<int>) facets);
      foreach (int facet in facets)
      {
        for (int corner = 0; corner < 3; ++corner)
          this.GetFacetsFromVertex(this.GetVertexIndex(facet, corner), ref expanded);
      }
      return expanded;
    }

    /// <summary>
    /// The selection without the facets that share a vertex with a facet outside it.
    /// </summary>
    public HashSet<int> ShrinkSelection(ICollection<int> facets)
    {
      HashSet<int> selection = new HashSet<int>((IEnumerable<int>) facets);
      HashSet<int> shrunk = new HashSet<int>();
      foreach (int facet in selection)
      {
        HashSet<int> around = new HashSet<int>();
        for (int corner = 0; corner < 3; ++corner)
          this.GetFacetsFromVertex(this.GetVertexIndex(facet, corner), ref around);
        if (selection.IsSupersetOf((IEnumerable<int>) around))
          shrunk.Add(facet);
      }
      return shrunk;
    }

    /// <summary>
    /// The selection with its holes: the facets outside it fall into regions joined across edges; the
    /// largest region is the outside, every other one is enclosed by the selection and added.
    /// </summary>
    public HashSet<int> FillHoleInSelection(ICollection<int> facets)
    {
      HashSet<int> filled = new HashSet<int>((IEnumerable<int>) facets);
      int faceCount = this.FaceCount();
      int[] region = new int[faceCount];
      List<List<int>> regions = new List<List<int>>();
      for (int seed = 0; seed < faceCount; ++seed)
      {
        if (filled.Contains(seed) || region[seed] != 0)
          continue;
        List<int> members = new List<int>();
        regions.Add(members);
        Stack<int> stack = new Stack<int>();
        stack.Push(seed);
        region[seed] = regions.Count;
        while (stack.Count > 0)
        {
          int facet = stack.Pop();
          members.Add(facet);
          for (int edgeInFacet = 0; edgeInFacet < 3; ++edgeInFacet)
          {
            int[] neighbours = this.Edges[this.FacetBodyFaceEdge(facet, edgeInFacet)].Faces;
            if (neighbours == null)
              continue;
            foreach (int neighbour in neighbours)
            {
              if (!filled.Contains(neighbour) && region[neighbour] == 0)
              {
                region[neighbour] = regions.Count;
                stack.Push(neighbour);
              }
            }
          }
        }
      }
      int outside = -1;
      for (int index = 0; index < regions.Count; ++index)
      {
        if (outside < 0 || regions[index].Count > regions[outside].Count)
          outside = index;
      }
      for (int index = 0; index < regions.Count; ++index)
      {
        if (index != outside)
          filled.UnionWith((IEnumerable<int>) regions[index]);
      }
      return filled;
    }

    /// <summary>
    /// V - E + F of the facets (their vertices and edges counted once); false for no facets.
    /// </summary>
    public bool EulerNumberofSelection(ICollection<int> facets, out int euler)
    {
      euler = 0;
      if (facets == null || facets.Count == 0)
        return false;
      HashSet<int> vertices = new HashSet<int>();
      HashSet<int> edges = new HashSet<int>();
      foreach (int facet in facets)
      {
        for (int corner = 0; corner < 3; ++corner)
        {
          vertices.Add(this.GetVertexIndex(facet, corner));
          edges.Add(this.FacetBodyFaceEdge(facet, corner));
        }
      }
      euler = vertices.Count - edges.Count + facets.Count;
      return true;
    }

    /// <summary>
    /// A new mesh of the given facets only: their vertices, numbered in the order the facets first
    /// use them.
    /// </summary>
    public ConnectedMesh CopyFacets(int[] facets)
    {
      Dictionary<int, int> numbers = new Dictionary<int, int>();
      List<float> coordinates = new List<float>();
      int[] triangleIndices = new int[facets.Length * 3];
      for (int index = 0; index < facets.Length; ++index)
      {
        for (int corner = 0; corner < 3; ++corner)
        {
          int vertex = this.GetVertexIndex(facets[index], corner);
          int number;
          if (!numbers.TryGetValue(vertex, out number))
          {
            number = numbers.Count;
            numbers.Add(vertex, number);
            Point3D position = this.Vertices[vertex].Position;
            coordinates.Add((float) position.X);
            coordinates.Add((float) position.Y);
            coordinates.Add((float) position.Z);
          }
          triangleIndices[3 * index + corner] = number;
        }
      }
      return ConnectedMesh.Create(coordinates.ToArray(), triangleIndices, this.progressTracker);
    }

    /// <summary>
    /// The loop of edges running on from the given edge while the edge directions agree within
    /// threshold (a cosine): its edge indices and its points.
    /// </summary>
    public unsafe bool SelectIsoEdgeLoop(int edgeIndex, double threshold, out Pair<int[], Point3D[]> pair)
    {
      pair = new Pair<int[], Point3D[]>();
      int[] edges;
      Point3D[] points;
      if (!Module1.SelectConnectedMeshIsoEdgeLoop(this.m_ptMesh, edgeIndex, threshold, out edges, out points))
        return false;
      pair = new Pair<int[], Point3D[]>(edges, points);
      return true;
    }

    /// <summary>
    /// For each point: its closest point on the mesh, the distance to it and, when facets is given,
    /// the facet it lies on.
    /// </summary>
    public unsafe bool ComputeClosestPointsBVH(Point3D[] pts, Point3D[] closestPts, double[] distances, int[] facets = null)
    {
      return Module1.ConnectedMeshClosestPointsBVH(this.m_ptMesh, pts, closestPts, distances, facets);
    }

    /// <summary>
    /// As ComputeClosestPointsBVH, the distance negative for a point inside the mesh.
    /// </summary>
    public unsafe bool ComputeClosestPointsWithSignedDistances(Point3D[] pts, ref Point3D[] closestPts, ref double[] distances)
    {
      return Module1.ConnectedMeshClosestPointsSigned(this.m_ptMesh, pts, closestPts, distances);
    }

    /// <summary>
    /// For each point, the closest point of the mesh whose normal agrees with the point's normal.
    /// </summary>
    public unsafe bool ComputeClosestSimilarPoint(Point3D[] pts, ref Point3D[] closestPts, Vector[] normals, IProgressTrackerTask progressTracker)
    {
      return Module1.ConnectedMeshClosestSimilarPoints(this.m_ptMesh, pts, closestPts, normals, progressTracker);
    }

    /// <summary>
    /// The thickness at each vertex into distances, with the thickness class SetThicknessClass made;
    /// false without one.
    /// </summary>
    public unsafe bool CalculateThickness(double maxDistance, ref double[] distances, Direction printDirection, IProgressTrackerTask progressTracker)
    {
      if (this.thicknessClass == null)
        return false;
      return Module1.ConnectedMeshCalculateThickness(this.m_ptMesh, maxDistance, distances, printDirection, progressTracker);
    }

    /// <summary>
    /// Splits the mesh into regions bounded by edges sharper than the angle (radians); one facet list
    /// a region goes into regions.
    /// </summary>
    public unsafe void AutoSegment(double angle, List<List<int>> regions) => Module1.AutoSegmentConnectedMesh(this.m_ptMesh, angle, regions);

    public unsafe int[] GetNonManifoldEdges() => Module1.ConnectedMeshNonManifoldEdges(this.m_ptMesh);

    public unsafe ICollection<int>[] SeparateNonManifoldForApollo() => Module1.SeparateConnectedMeshNonManifold(this.m_ptMesh);

    /// <summary>
    /// The facets reached from the facet across edges not sharper than the angle (a negative angle
    /// stops at none), and the edges that bound them.
    /// </summary>
    public unsafe void FloodFillFromMeshPoint(int facetIndex, double angle, bool nearestOnly, bool markedEdgesOnly, out int[] facets, out int[] edges)
    {
      Module1.FloodFillConnectedMesh(this.m_ptMesh, facetIndex, angle, nearestOnly, markedEdgesOnly, out facets, out edges);
    }

    /// <summary>
    /// The shell (connected or, with manifold, manifold) holding the facet, as a new mesh, and its
    /// facets in this mesh.
    /// </summary>
    public unsafe bool ExtractShell(int facetIndex, bool manifold, bool deleteFromThis, IProgressTrackerTask progressTracker, out ConnectedMesh shell, out int[] facets)
    {
      shell = (ConnectedMesh) null;
      ConnectedMeshInternal* shellInternal;
      if (!Module1.ExtractConnectedMeshShell(this.m_ptMesh, facetIndex, manifold, deleteFromThis, progressTracker, out shellInternal, out facets) || shellInternal == null)
        return false;
      shell = new ConnectedMesh(shellInternal);
      return true;
    }

    /// <summary>
    /// A copy with the triangles whose smallest angle is under the threshold (degrees) mended by
    /// swapping edges.
    /// </summary>
    public unsafe ConnectedMesh FixBadTrianglesBySwappingEdges(double thresholdInDegree)
    {
      ConnectedMesh mesh = this.CreateCopy(true);
      if (Module1.SwapConnectedMeshEdgesOfBadTriangles(mesh.m_ptMesh, thresholdInDegree))
        mesh.RecomputeAfterVertexChange(true);
      return mesh;
    }

    public unsafe void RemoveDuplicates()
    {
      Module1.RemoveConnectedMeshDuplicates(this.m_ptMesh);
      this.m_NonmanifoldVertices = (HashSet<int>) null;
      this.RecomputeAfterVertexChange(true);
    }

    /// <summary>
    /// A smoothed copy (guided normal field smoothing), the facets of faceSubset only when given;
    /// stageNames name the progress stages. Null when the native smoothing gives nothing.
    /// </summary>
    public unsafe ConnectedMesh GuidedNormalFieldSmoothing(double maximumGuideRotationPerEdge, ICollection<int> faceSubset, ICollection<int> fixedVertices, IProgressTrackerTask progressTracker, params string[] stageNames)
    {
      ConnectedMeshInternal* smoothed = Module1.GuidedNormalFieldSmoothConnectedMesh(this.m_ptMesh, maximumGuideRotationPerEdge, faceSubset, fixedVertices, progressTracker, stageNames);
      return smoothed != null ? new ConnectedMesh(smoothed) : (ConnectedMesh) null;
    }

    /// <summary>
    /// The subdivided mesh (SubDivideClass's settings: interpolating, smoothing edges, angle
    /// tolerance, edge indices, fixed vertices); triMap takes the new facets of the subdivided ones.
    /// </summary>
    public unsafe ConnectedMesh SubDivide(bool interpolating, bool smoothEdges, double angleTolerance, HashSet<int> facets, HashSet<int> edgeIndices, HashSet<int> fixedVertices, HashSet<int> vertexIndices, ref int[] triMap, bool useTriMap, int[] triInMap, IProgressTrackerTask progressTracker)
    {
      ConnectedMeshInternal* subdivided = Module1.SubDivideConnectedMesh(this.m_ptMesh, interpolating, smoothEdges, angleTolerance, facets, edgeIndices, fixedVertices, vertexIndices, ref triMap, useTriMap, triInMap, progressTracker);
      return subdivided != null ? new ConnectedMesh(subdivided) : (ConnectedMesh) null;
    }

    public unsafe ConnectedMesh SubDivideTrianglesToEdgeLength(double maxEdgeLength, IProgressTrackerTask progressTracker)
    {
      ConnectedMeshInternal* subdivided = Module1.SubDivideConnectedMeshToEdgeLength(this.m_ptMesh, maxEdgeLength, progressTracker);
      return subdivided != null ? new ConnectedMesh(subdivided) : (ConnectedMesh) null;
    }

    public unsafe ConnectedMesh CreateTetMesh(double size, bool full, ref int inside)
    {
      ConnectedMeshInternal* tetMesh = Module1.CreateConnectedMeshTetMesh(this.m_ptMesh, size, full, ref inside);
      return tetMesh != null ? new ConnectedMesh(tetMesh, false) : (ConnectedMesh) null;
    }

    /// <summary>
    /// The mesh of the voxels (of side refVoxelSize, dimX by dimY by dimZ from low) inside this mesh.
    /// </summary>
    public unsafe ConnectedMesh CreateVoxelizedVertsion(Point3D low, int dimX, int dimY, int dimZ, double refVoxelSize, IProgressTrackerTask progressTracker)
    {
      ConnectedMeshInternal* voxelized = Module1.CreateConnectedMeshVoxelized(this.m_ptMesh, low, dimX, dimY, dimZ, refVoxelSize, progressTracker);
      return voxelized != null ? new ConnectedMesh(voxelized) : (ConnectedMesh) null;
    }

    public static unsafe ConnectedMesh CreateLatticeStructure(Point3D start, Point3D end, double curve, double radius, bool full)
    {
      ConnectedMeshInternal* lattice = Module1.CreateConnectedMeshLatticeStructure(start, end, curve, radius, full);
      return lattice != null ? new ConnectedMesh(lattice, full) : (ConnectedMesh) null;
    }

    /// <summary>
    /// The points moved by the displacements of the mesh vertices near them (within epsilon), scaled by
    /// percentage, into warpedPoints.
    /// </summary>
    public unsafe void WarpPoints(Vector[] displacements, Point3D[] points, Point3D[] warpedPoints, double percentage, double epsilon)
    {
      Module1.WarpPointsByConnectedMesh(this.m_ptMesh, displacements, points, warpedPoints, percentage, epsilon);
    }

    /// <summary>
    /// The texture parameters of the listed vertices; every other vertex, or all with null, takes
    /// defaultParam.
    /// </summary>
    public unsafe void UpdateUV(IList<KeyValuePair<int, ParamUV>> vertexParams, ParamUV defaultParam) => Module1.UpdateConnectedMeshUV(this.m_ptMesh, vertexParams, defaultParam);

    public static unsafe ConnectedMesh CreateFromMSH(string fileName, List<string> zoneNames)
    {
      ConnectedMeshInternal* mesh = Module1.ReadConnectedMeshMSH(fileName, zoneNames);
      return mesh != null ? new ConnectedMesh(mesh) : (ConnectedMesh) null;
    }

    public static unsafe ConnectedMesh CreateFromFMD(string fileName, List<string> zoneNames)
    {
      ConnectedMeshInternal* mesh = Module1.ReadConnectedMeshFMD(fileName, zoneNames);
      return mesh != null ? new ConnectedMesh(mesh) : (ConnectedMesh) null;
    }

    public static unsafe ConnectedMesh ReadVtkFile(string fileName)
    {
      ConnectedMeshInternal* mesh = Module1.ReadConnectedMeshVtk(fileName);
      return mesh != null ? new ConnectedMesh(mesh) : (ConnectedMesh) null;
    }

    public static void GetDisplacementsFromTwoStls(List<Point3D[]> first, List<Point3D[]> second, string outputFile)
    {
      Module1.WriteDisplacementsFromTwoStls(first, second, outputFile);
    }

    /// <summary>
    /// Writes the mesh, placed by transform and scaled by lengthFactor, as a Fluent MSH file: the
    /// facet and edge groups become face and edge zones under the given names.
    /// </summary>
    public unsafe bool SaveMSH(string fileName, string bodyName, List<string> faceZoneNameIds, List<HashSet<int>> facetGroups, List<string> edgeZoneNameIds, List<HashSet<int>> edgeGroups, Matrix transform, double lengthFactor)
    {
      return Module1.SaveConnectedMeshMSH(this.m_ptMesh, fileName, bodyName, faceZoneNameIds, facetGroups, edgeZoneNameIds, edgeGroups, transform, lengthFactor);
    }

    /// <summary>
    /// Reads what Write writes: the vertex count, the x, y and z floats of each vertex, the triangle
    /// count and the three vertex indices of each triangle.
    /// </summary>
    public static ConnectedMesh Read(BinaryStreamReader binReader)
    {
      int vertexCount = binReader.ReadInt32();
      float[] vertices = new float[vertexCount * 3];
      for (int index = 0; index < vertices.Length; ++index)
        vertices[index] = binReader.ReadSingle();
      int faceCount = binReader.ReadInt32();
      int[] triangleIndices = new int[faceCount * 3];
      for (int index = 0; index < triangleIndices.Length; ++index)
        triangleIndices[index] = binReader.ReadInt32();
      return ConnectedMesh.Create(vertices, triangleIndices, (IProgressTrackerTask) null);
    }

    public unsafe Vector VertexNormal(int vertexIndex) => Module1.ConnectedMeshVertexNormal(this.m_ptMesh, vertexIndex).UnitVector;

    /// <summary>
    /// The closest point of the mesh to pt and the normal there.
    /// </summary>
    public unsafe void ComputeClosestPoint(Point3D pt, ref Point3D closestPt, ref Vector normal)
    {
      // Three floats each, as the native position and vector blocks hold them.
      float* position = stackalloc float[3];
      float* closest = stackalloc float[3];
      float* closestNormal = stackalloc float[3];
      position[0] = (float) pt.X;
      position[1] = (float) pt.Y;
      position[2] = (float) pt.Z;
      Module1.ConnectedMeshClosestPointAndNormal(this.m_ptMesh, (MeshPosition*) position, (MeshPosition*) closest, (MeshVector*) closestNormal);
      closestPt = new Point3D((double) closest[0], (double) closest[1], (double) closest[2]);
      normal = new Vector((double) closestNormal[0], (double) closestNormal[1], (double) closestNormal[2]);
    }

    /// <summary>
    /// The mesh thickened by thickness along its normals (the other side flipped inward with
    /// flipInward), closed with side faces when makeSolid.
    /// </summary>
    public unsafe ConnectedMesh Thicken(double thickness, bool makeSolid, bool flipInward)
    {
      ConnectedMeshInternal* thickened = Module1.ThickenConnectedMesh(this.m_ptMesh, thickness, makeSolid, flipInward);
      return thickened != null ? new ConnectedMesh(thickened) : (ConnectedMesh) null;
    }

    /// <summary>
    /// A copy with the gaps narrower than the tolerance closed; null when the native mending gives
    /// nothing.
    /// </summary>
    public unsafe ConnectedMesh FixSmallGaps(double tolerance, bool full, IProgressTrackerTask progressTracker)
    {
      ConnectedMeshInternal* mended = Module1.FixConnectedMeshSmallGaps(this.m_ptMesh, tolerance, progressTracker);
      return mended != null ? new ConnectedMesh(mended, full) : (ConnectedMesh) null;
    }

    public unsafe void DebugDump(string filename) => Module1.DebugDumpConnectedMesh(this.m_ptMesh, filename);

    public unsafe ConnectedMesh FindAndFixFolds(double maxAngle)
    {
      ConnectedMeshInternal* mended = Module1.FixConnectedMeshFolds(this.m_ptMesh, maxAngle);
      return mended != null ? new ConnectedMesh(mended) : (ConnectedMesh) null;
    }

    /// <summary>
    /// The points of the shortest closed loop of edges through the vertex; null when there is none.
    /// </summary>
    public unsafe Point3D[] ShortestLoop(int vertexIndex) => Module1.ConnectedMeshShortestLoop(this.m_ptMesh, vertexIndex);

    /// <summary>
    /// The edges whose angle is over the tolerance.
    /// </summary>
    public unsafe int[] FindFeatureEdges(double tolerance) => Module1.ConnectedMeshFeatureEdges(this.m_ptMesh, tolerance);

    /// <summary>
    /// The solid the mesh sweeps through, placed by each transform in turn.
    /// </summary>
    public unsafe ConnectedMesh Make3DSweep(Matrix[] transforms, double resolution, IProgressTrackerTask progressTracker)
    {
      ConnectedMeshInternal* swept = Module1.SweepConnectedMesh(this.m_ptMesh, transforms, resolution, progressTracker);
      return swept != null ? new ConnectedMesh(swept) : (ConnectedMesh) null;
    }

    /// <summary>
    /// The up direction that leaves the fewest triangles overhanging by more than the angle.
    /// </summary>
    public unsafe Direction FindMinimumOverhangingTrianglesUpDirection(double maxOverhangingAngle) => Module1.ConnectedMeshMinimumOverhangUpDirection(this.m_ptMesh, maxOverhangingAngle);

    public delegate float CallbackFunc(float x, float y, float z);

    private class UniqueVertexFinder
    {
      public connector[] m_index1;
      public connector[] m_index2;
      public unsafe NativeLayouts.EpHandle* m_uniqueVertices;
      public unsafe NativeLayouts.TriangleVertexBuffer* m_triangleVertices;
      public Point3D[] m_vertices;
      public int m_length;
      public double m_tol2;
      public double m_lengthFactor;
      public IProgressTrackerTask m_progressTracker;
      public unsafe int* m_mapping;

      public unsafe UniqueVertexFinder(
        Point3D[] vertexArray,
        double lengthFactor,
        IProgressTrackerTask progressTracker)
      {
        this.m_vertices = vertexArray;
        this.m_progressTracker = progressTracker;
        int vertexCount = vertexArray.Length;
        this.m_length = vertexCount;
        ulong requestedCount = (ulong) vertexCount;
        // The count is capped at 2^62-1 so that count*4 bytes cannot overflow a ulong; anything
        // larger asks for ulong.MaxValue instead of a wrapped small size. For example, 1000
        // vertices request 4000 bytes.
        this.m_mapping = (int*) Module1.wfh(requestedCount <= 4611686018427387903UL ? requestedCount * 4UL : ulong.MaxValue);
        this.m_lengthFactor = lengthFactor;
        this.m_tol2 = Accuracy.LengthAccuracySquared;
        int length = this.m_length;
        this.m_index1 = new connector[length];
        this.m_index2 = new connector[length];
        int index = 0;
        // With an empty vertex array no connectors are built, and Sort and SyncMates do nothing.
        if (0 >= length)
          return;
        do
        {
          this.m_index1[index] = new connector();
          ref connector local = ref this.m_index2[index];
          local = new connector();
          ref connector mate1 = ref this.m_index1[index];
          ref connector mate2 = ref local;
          // Each m_index1 connector and its m_index2 partner point at each other. After m_index1
          // is reordered, vertex i can still find its sorted slot through m_index2[i].mate.
          mate1.mate = mate2;
          mate2.mate = mate1;
          this.m_index1[index].index = index;
          // old_index keeps the vertex's position in m_vertices, because index is overwritten with
          // the sorted position in Sort.
          this.m_index1[index].old_index = index;
          this.m_index2[index].index = index;
          ++index;
        }
        while (index < this.m_length);
      }

      public void Sort()
      {
        myPoint3DComparer comparer = new myPoint3DComparer();
        comparer.vertices = this.m_vertices;
        Array.Sort<connector>(this.m_index1, (IComparer<connector>) comparer);
        int index = 0;
        if (0 >= this.m_length)
          return;
        do
        {
          // index now holds the sorted position, which FindIndex starts from.
          this.m_index1[index].index = index;
          ++index;
        }
        while (index < this.m_length);
      }

      public void FindIndex(int i)
      {
        int index = this.m_index2[i].mate.index;
        // Only neighbours in sort order are compared, and squared distance is tested against
        // squared tolerance. Each step compares one adjacent pair, so a run of points can span
        // more than the tolerance in total. For example, if sorted slots 5, 6 and 7 are each
        // within tolerance of the previous one, the vertex in slot 7 maps to the vertex in slot 5.
        while (index > 0 && Point3D.GetDistanceSquaredOfTwoPoints(this.m_vertices[this.m_index1[index].old_index], this.m_vertices[this.m_index1[index - 1].old_index]) <= this.m_tol2)
          --index;
        this.m_index2[i].index = this.m_index1[index].old_index;
      }

      /// <summary>
      /// Each iteration writes only m_index2[i].index and only reads m_index1, so no two iterations
      /// write the same slot.
      /// </summary>
      public void SyncMates() => Parallel.For(0, this.m_length, new Action<int>(this.FindIndex));
    }

    public class VerticesPositions
    {
      public readonly int Count;
      internal unsafe MeshPosition* m_ptData;

      internal unsafe VerticesPositions(int count, MeshPosition* ptData)
      {
        this.Count = count;
        this.m_ptData = ptData;
      }

      /// <summary>
      /// Position i, read from the native x, y and z floats.
      /// </summary>
      public unsafe Point3D this[int i]
      {
        get
        {
          float* position = (float*) (this.m_ptData + i);
          return new Point3D((double) position[0], (double) position[1], (double) position[2]);
        }
      }
    }

    public class VerticesNormals
    {
      public readonly int Count;
      internal unsafe TriangleVertex* m_ptData;

      internal unsafe VerticesNormals(int count, TriangleVertex* ptData)
      {
        this.Count = count;
        this.m_ptData = ptData;
      }
    }

    public class VerticesAngles
    {
      public readonly int Count;
      internal unsafe TriangleVertex* m_ptData;

      internal unsafe VerticesAngles(int count, TriangleVertex* ptData)
      {
        this.Count = count;
        this.m_ptData = ptData;
      }
    }

    public partial class FaceList : IEnumerable<ConnectedMeshFace>
    {
      public readonly int Count;
      internal unsafe ConnectedMeshInternal* m_ptMesh;

      /// <summary>
      /// The faces in index order.
      /// </summary>
      public IEnumerator<ConnectedMeshFace> GetEnumerator()
      {
        for (int i = 0; i < this.Count; i++)
          yield return this[i];
      }

      System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
      {
        return this.GetEnumerator();
      }

      internal unsafe FaceList(ConnectedMeshInternal* mesh)
      {
        this.m_ptMesh = mesh;
        this.Count = mesh == null ? 0 : Module1.ConnectedMeshFaceCount(mesh);
      }

      public unsafe ConnectedMeshFace this[int i]
      {
        get
        {
          ConnectedMeshFace connectedMeshFace = new ConnectedMeshFace();
          Module1.ConnectedMeshTriangle(this.m_ptMesh, i, out connectedMeshFace.V0, out connectedMeshFace.V1, out connectedMeshFace.V2);
          connectedMeshFace.E0 = Module1.ConnectedMeshFaceEdge(this.m_ptMesh, i, 0);
          connectedMeshFace.E1 = Module1.ConnectedMeshFaceEdge(this.m_ptMesh, i, 1);
          connectedMeshFace.E2 = Module1.ConnectedMeshFaceEdge(this.m_ptMesh, i, 2);
          connectedMeshFace.Normal = Module1.ConnectedMeshFaceNormal(this.m_ptMesh, i);
          return connectedMeshFace;
        }
      }

      /// <summary>
      /// The normal at corner i (facet i / 3): the vertex normal with vertexNormals, else the facet's.
      /// </summary>
      public unsafe Direction GetNormal(bool vertexNormals, int i)
      {
        if (!vertexNormals)
          return Module1.ConnectedMeshFaceNormal(this.m_ptMesh, i / 3);
        int i0, i1, i2;
        Module1.ConnectedMeshTriangle(this.m_ptMesh, i / 3, out i0, out i1, out i2);
        return Module1.ConnectedMeshVertexNormal(this.m_ptMesh, i % 3 == 0 ? i0 : (i % 3 == 1 ? i1 : i2));
      }
    }

    public partial class EdgeList
    {
      public readonly int Count;
      internal unsafe ConnectedMeshInternal* m_ptMesh;

      internal unsafe EdgeList(ConnectedMeshInternal* mesh)
      {
        this.m_ptMesh = mesh;
        this.Count = mesh == null ? 0 : Module1.ConnectedMeshEdgeCount(mesh);
      }

      public unsafe ConnectedMeshEdge this[int i]
      {
        get
        {
          ConnectedMeshEdge connectedMeshEdge = new ConnectedMeshEdge();
          connectedMeshEdge.Start = Module1.ConnectedMeshEdgeVertex(this.m_ptMesh, i, 0);
          connectedMeshEdge.End = Module1.ConnectedMeshEdgeVertex(this.m_ptMesh, i, 1);
          connectedMeshEdge.Faces = Module1.ConnectedMeshEdgeFaces(this.m_ptMesh, i);
          connectedMeshEdge.Angle = Module1.ConnectedMeshEdgeAngle(this.m_ptMesh, i);
          return connectedMeshEdge;
        }
      }
    }

    public partial class VertexList
    {
      public readonly int Count;
      internal unsafe ConnectedMeshInternal* m_ptMesh;

      internal unsafe VertexList(ConnectedMeshInternal* mesh)
      {
        this.m_ptMesh = mesh;
        this.Count = mesh == null ? 0 : Module1.ConnectedMeshVertexCount(mesh);
      }

      public unsafe ConnectedMeshVertex this[int i]
      {
        get
        {
          ConnectedMeshVertex connectedMeshVertex = new ConnectedMeshVertex();
          connectedMeshVertex.Position = Module1.ConnectedMeshVertexPosition(this.m_ptMesh, i);
          connectedMeshVertex.Normal = Module1.ConnectedMeshVertexNormal(this.m_ptMesh, i);
          connectedMeshVertex.Edges = Module1.ConnectedMeshVertexEdges(this.m_ptMesh, i);
          return connectedMeshVertex;
        }
      }
    }

    private class FacetsIndicesInternal : FacetsIndices
    {
      internal unsafe ConnectedMeshInternal* m_ptMesh;

      public override int this[int i]
      {
        // Face indices are the identity: entry i is face i.
        get => i;
        set => throw new NotSupportedException();
      }

      internal unsafe FacetsIndicesInternal(ConnectedMeshInternal* ptMesh, int count)
        : base(count)
      {
        this.m_ptMesh = ptMesh;
      }
    }

    private class FacetsVerticesInternal : FacetsVertices
    {
      internal unsafe ConnectedMeshInternal* m_ptMesh;

      /// <summary>
      /// Vertex i is corner i % 3 of triangle i / 3, read from the native mesh.
      /// </summary>
      public override unsafe FaceVertex this[int i]
      {
        get => Module1.ConnectedMeshFacetVertex(this.m_ptMesh, i);
        set => throw new NotSupportedException();
      }

      internal unsafe FacetsVerticesInternal(
        ConnectedMeshInternal* ptMesh,
        int count)
        : base(count)
      {
        this.m_ptMesh = ptMesh;
      }
    }

    private class MultipleCopyClass
    {
      private unsafe NativeLayouts.EtAllocator* connectedSets;
      private ConnectedMesh[] returnArray;
      private IProgressTrackerTask progressTracker;
      private unsafe ConnectedMeshInternal* m_ptMesh;
      private int step;
      private bool interrupted;
      private bool doCopy;
    }

    public enum BooleanType
    {
      Unite,
      Subtract,
      Intersect,
      Unkown,
    }
  }
}
