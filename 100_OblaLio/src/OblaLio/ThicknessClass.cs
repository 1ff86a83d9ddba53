using System;
using OblaLio.Geometry;

namespace OblaLio
{
  /// <summary>
  /// The construction, set-up and clean-up of ThicknessClass (its fields and helpers are in Thickness.cs).
  /// </summary>
  partial class ThicknessClass
  {
    public unsafe ThicknessClass(global::ConnectedMeshInternal* ptMesh)
    {
      m_ptMesh = ptMesh;
    }

    /// <summary>
    /// The arrays get one entry per vertex of the mesh: they are made (or remade at that length) here
    /// and ComputeThickness fills them.
    /// </summary>
    public unsafe ThicknessClass(ref double[] distanceArray, ref Point3D[] pts, IProgressTrackerTask progressTracker, global::ConnectedMeshInternal* ptMesh)
    {
      m_ptMesh = ptMesh;
      var vertexCount = ptMesh == null ? 0 : global::Module1.ConnectedMeshVertexCount(ptMesh);
      if (distanceArray == null || distanceArray.Length != vertexCount)
      {
        distanceArray = new double[vertexCount];
      }
      if (pts == null || pts.Length != vertexCount)
      {
        pts = new Point3D[vertexCount];
      }
      this.distanceArray = distanceArray;
      this.pts = pts;
      SetProgressTracker(progressTracker, vertexCount);
    }

    /// <summary>
    /// Builds the octree over the mesh once: octreeSize cells a side, about one triangle a cell (the cube
    /// root of the triangle count, at least 1), over the mesh box. Later calls do nothing.
    /// </summary>
    public unsafe void Initialise()
    {
      if (initialized || m_ptMesh == null)
      {
        return;
      }
      var faceCount = global::Module1.ConnectedMeshFaceCount(m_ptMesh);
      octreeSize = Math.Max(1, (int)Math.Ceiling(Math.Pow(faceCount, 1.0 / 3.0)));
      octreeSize2 = octreeSize * octreeSize;
      octreeSize3 = octreeSize2 * octreeSize;
      var box = global::Module1.ConnectedMeshBox(m_ptMesh);
      var min = box.MinNoCheck;
      var max = box.MaxNoCheck;
      minX = (float)min.X;
      minY = (float)min.Y;
      minZ = (float)min.Z;
      maxX = (float)max.X;
      maxY = (float)max.Y;
      maxZ = (float)max.Z;
      xInterval = (maxX - minX) / octreeSize;
      yInterval = (maxY - minY) / octreeSize;
      zInterval = (maxZ - minZ) / octreeSize;
      global::Module1.BuildThicknessOctree(m_ptMesh, octreeSize, ref boxes, ref octree, ref octreeBoxes);
      initialized = true;
    }

    /// <summary>
    /// Fills the distance and point arrays: for each vertex, the thickness of the mesh there and the
    /// point across it; the print direction, when set, is passed along.
    /// </summary>
    public unsafe void ComputeThickness()
    {
      Initialise();
      global::Module1.ComputeConnectedMeshThickness(m_ptMesh, distanceArray, perVertexDistanceArray, pts, printDir, progressTracker);
    }

    /// <summary>
    /// Frees the octree buffers and the print direction; the mesh is not this class's to free.
    /// </summary>
    private unsafe void UnmanagedCleanup()
    {
      if (boxes != null)
      {
        global::Module1.TidyMeshPositionBuffer(boxes);
        global::Module1.delete(boxes);
        boxes = null;
      }
      if (octreeBoxes != null)
      {
        global::Module1.TidyMeshPositionBuffer(octreeBoxes);
        global::Module1.delete(octreeBoxes);
        octreeBoxes = null;
      }
      if (octree != null)
      {
        global::Module1.TidyPointerBuffer(octree);
        global::Module1.delete(octree);
        octree = null;
      }
      if (printDir != null)
      {
        UnSetPrintDir();
      }
      initialized = false;
    }
  }
}
