/*
 * Groups mesh thickness helpers around a native connected mesh. ThicknessClass holds the state for
 * a thickness pass: distance arrays, a progress tracker with precomputed milestone counts, octree
 * cell sizes and bounds, and an unmanaged print direction. SetPrintDir allocates that direction
 * and UnSetPrintDir frees it. OffsetClass and Thickness pass their arguments straight to Module1's
 * OffsetConnectedMesh and ComputeConnectedMeshThicknessAlong.
 */
using System;
using System.Collections.Generic;
using OblaLio.UserInterface;
using OblaLio.Geometry;

namespace OblaLio
{
  partial class ThicknessClass : IDisposable
  {
    private double[] distanceArray = null;

    // If non-null, this will be used preferentially to distanceArray
    private double[] perVertexDistanceArray = null;

    private OblaLio.Geometry.Point3D[] pts = null;
    private IProgressTrackerTask progressTracker = null;

    private unsafe global::ConnectedMeshInternal* m_ptMesh = null;

    int[] steps = null;
    unsafe private global::NativeLayouts.EpHandle* boxes = null;

    unsafe private global::NativeLayouts.EtAllocator* octree = null;
    unsafe private global::NativeLayouts.EpHandle* octreeBoxes = null;
    /// <summary>
    /// IndexToBuckets treats octreeSize as the number of cells in one row and octreeSize2 as the
    /// number of cells in one z layer of a flat cell index.
    /// </summary>
    int octreeSize, octreeSize2, octreeSize3;
    float minX, minY, minZ, maxX, maxY, maxZ, xInterval, yInterval, zInterval;
    bool initialized;

    bool showFilling;
    double minThickness;
    bool visualize;

    #region Destructor and Disposer
    ~ThicknessClass() { this.Dispose(false); }
    /// <summary>
    /// Call this to clean and free.
    /// </summary>
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
    /// <summary>
    /// Release the occupied resource.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool disposing)
    {
      // The disposing flag is ignored, so explicit disposal and the finalizer run the same
      // cleanup.
      UnmanagedCleanup();
    }
    #endregion

    public unsafe global::ConnectedMeshInternal* GetConnectedMeshInternal()
    {
      return m_ptMesh;
    }

    public Int32 OctreeSize() { return octreeSize; }

    public void SetVertexDistanceArray(Double[] inArray) { distanceArray = inArray; }

    public void SetPerVertexDistanceArray(Double[] inArray) { perVertexDistanceArray = inArray; }

    public void SetProgressTracker(IProgressTrackerTask inProgressTracker, Int32 totalSize)
    {
      this.progressTracker = inProgressTracker;
      if (inProgressTracker is null)
      {
        steps = null;
        return;
      }

      // steps gets ten counts at tenths of totalSize, rounded down: totalSize 105 gives modu 10
      // and steps 10, 20, ..., 100. Below 10, every entry is 0.
      var modu = (Int32)Math.Floor(totalSize / 10.0);
      var step = modu;
      steps = new Int32[10];
      for (var i = 0; i < 10; ++i)
      {
        steps[i] = step;
        step += modu;
      }
    }

    public unsafe void SetPrintDir(Direction dir)
    {
      // Allocates 12 bytes, the size UnSetPrintDir also passes, and builds the vector from dir
      // with mve. If mve throws, the memory is freed before rethrowing, and a null allocation
      // leaves printDir null.
      var memory = (global::MeshVector*)global::Module1.@new(12ul);
      global::MeshVector* vector;
      try
      {
        vector = memory != null ? global::Module1.mve(memory, dir) : null;
      }
      catch
      {
        global::Module1.delete(memory, 12ul);
        throw;
      }
      printDir = vector;
    }

    public unsafe void UnSetPrintDir()
    {
      // Frees with the size SetPrintDir used; nulling the field stops later use of the freed
      // memory.
      global::Module1.delete(printDir, 12ul);
      printDir = null;
    }

    private unsafe void IndexToBuckets(Int32 i, Int32* x, Int32* y, Int32* z)
    {
      var tempIndex = i;
      *z = 0;
      // Repeated subtraction splits i into layer, row and column. With octreeSize 4 and
      // octreeSize2 16, i = 37 gives z 2 (37 - 32 = 5), then y 1 (5 - 4 = 1), then x 1.
      while (tempIndex >= octreeSize2)
      {
        tempIndex = tempIndex - octreeSize2;
        *z = *z + 1;
      }
      *y = 0;
      while (tempIndex >= octreeSize)
      {
        tempIndex = tempIndex - octreeSize;
        *y = *y + 1;
      }
      *x = tempIndex;
    }
    private Boolean IntervalClash(float s1, float e1, float s2, float e2)
    {
      var result = false;
      // Closed intervals overlap when either one contains an endpoint of the other, so touching
      // ends count: [0, 1] and [1, 2] clash through s1 <= s2 <= e1.
      if ((s1 <= s2 && s2 <= e1) || (s1 <= e2 && e2 <= e1))
      {
        result = true;
      }
      else if ((s2 <= s1 && s1 <= e2) || (s2 <= e1 && e1 <= e2))
      {
        result = true;
      }
      return result;
    }

    private unsafe global::MeshVector* printDir = null;
    bool interrupted = false;
  }

  class OffsetClass
  {
    public unsafe OffsetClass(double offset, global::ConnectedMeshInternal* inM_ptMesh, int[] inVertexIndexArray, System.Collections.Generic.HashSet<int> inFacetIndices)
    {
      m_Offset = offset;
      unsafe
      {
        m_ptMesh = inM_ptMesh;
      }
      boundaryVertices = null;
      vertexIndexArray = inVertexIndexArray;
      facetIndices = inFacetIndices;
    }

    public unsafe OffsetClass(double offset, global::ConnectedMeshInternal* inM_ptMesh)
    {
      m_Offset = offset;
      unsafe
      {
        m_ptMesh = inM_ptMesh;
      }
      boundaryVertices = null;
      // Without an index array or facet set, Offset passes both as null.
      vertexIndexArray = null;
      facetIndices = null;
    }

    /// <summary>
    /// Moves the mesh's vertices (all of them, or those of vertexIndexArray, limited to facetIndices
    /// when given) by m_Offset along their normals, in the native mesh itself.
    /// </summary>
    public unsafe void Offset()
    {
      global::Module1.OffsetConnectedMesh(m_ptMesh, m_Offset, vertexIndexArray, facetIndices);
    }

    double m_Offset;
    unsafe global::ConnectedMeshInternal* m_ptMesh;
    System.Collections.Generic.HashSet<int> boundaryVertices;
    int[] vertexIndexArray;
    System.Collections.Generic.HashSet<int> facetIndices;
  }

  /// <summary>
  /// Thickness of a mesh measured along print directions: for each entry, the distance through the
  /// mesh and the point where it is found.
  /// </summary>
  class Thickness
  {
    /// <summary>
    /// printDir holds x, y and z of the direction; the results go to dists and pts.
    /// </summary>
    public unsafe bool Compute(global::ConnectedMeshInternal* ptMesh, double[] dists, OblaLio.Geometry.Point3D[] pts, double[] printDir, IProgressTrackerTask progressTracker)
    {
      return global::Module1.ComputeConnectedMeshThicknessAlong(ptMesh, dists, pts, printDir, progressTracker);
    }
  }
}
