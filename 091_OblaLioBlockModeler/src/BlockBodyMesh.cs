using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{
  /// <summary>
  /// Holds display mesh arrays and flags for one blocking mesh. updateState starts at zero, and
  /// Update raises it above zero.
  /// </summary>
  public class BlockBodyMesh : IMelmedexBlockMesh, IMelmedexRenderMesh
  {
    private static int updateStateCount = 0;
    private int updateState;

    private MelmedexMeshState blockingMeshState;
    private Point3D[] vertices;
    private int[] polygons;
    private int[] edges;
    private float[] qvalues;
    private bool validMesh;
    private bool upToDate;
    private bool obsolete;

    /// <summary>
    /// This method updates the block body mesh.
    /// </summary>
    /// <param name="vertices"> input mesh nodes.</param>
    /// <param name="polygons"> input mesh polygons.</param>
    /// <param name="edges"> input mesh edges.</param>
    /// <param name="qvalues"> input mesh quality values.</param>
    public void Update(Point3D[] vertices, int[] polygons, int[] edges, float[] qvalues = null)
    {
      // The arrays are kept by reference, so later changes made by the caller show through.
      this.vertices = vertices;
      this.polygons = polygons;
      this.edges = edges;
      this.qvalues = qvalues;
      // The mesh is valid only when vertices, polygons and edges are all non-null and non-empty.
      // qvalues may be null.
      this.validMesh = (vertices != null) && (vertices.Length != 0) && (polygons != null) && (polygons.Length != 0)
        && (edges != null) && (edges.Length != 0);
      // Update sets UpToDate to true but leaves Obsolete as it is.
      this.upToDate = true;
      // The static counter is shared by all instances, so the values are unique and increasing
      // across meshes, and IsEmpty stays false after any Update.
      this.updateState = ++updateStateCount;

    }

    /// <summary>
    /// This method sets and gets a boolean signalling whether the mesh is obsolete. 
    /// </summary>
    public bool Obsolete
    {
      get
      {
        return this.obsolete;
      }

      set
      {
        this.obsolete = value;
      }
    }

    /// <summary>
    /// This method sets and gets a boolean signalling whether the mesh is uptodate.
    /// </summary>
    public bool UpToDate
    {
      get
      {
        return this.upToDate;
      }

      set
      {
        this.upToDate = value;
      }
    }

    /// <summary>
    /// This method returns a bool to check if a valid mesh exists.
    /// </summary>
    
    public bool ValidMesh
    {
      get
      {
        return this.validMesh;
      }
    }

    /// <summary>
    /// Gets a value indicating whether check if this mesh is empty. 
    /// </summary>
    public bool IsEmpty => this.updateState == 0;

    /// <summary>
    /// Gets a value indicating the state returned by TryGetMesh indicates that to which extent the 
    /// mesh is updated.
    /// </summary>
    public int UpdateState => this.updateState;

    /// <summary>
    /// This method returns an array of the nodes, elements, and quality values of the block body mesh.
    /// </summary>
    /// <param name="vertices"> vertices of the mesh.</param>
    /// <param name="polygons"> polygons of the mesh.</param>
    /// <param name="edges"> edges of the mesh.</param>
    /// <param name="qvalues"> qvalues of the mesh.</param>
    /// <returns> returns if a valid mesh is retrieved.</returns>
    public bool TryGetMesh(out Point3D[] vertices, out int[] polygons, out int[] edges, out float[] qvalues)
    {
      // The arrays are returned even when the method returns false, so callers must check the
      // result before using them.
      vertices = this.vertices;
      polygons = this.polygons;
      edges = this.edges;
      qvalues = this.qvalues;

      return this.validMesh;
    }

    /// <summary>
    /// This method returns a bool checking if this mesh type is capable of returning mesh statistics.
    /// </summary>
    public bool HasStatistics => true;

    /// <summary>
    /// Gets the number of node count.
    /// </summary>
    /// <param name="topologyEval"> input evaluation token.</param>
    /// <returns> returns the number of node count.</returns>
    public int GetNodeCount(IEvaluation topologyEval)
    {
      return 0;
    }

    /// <summary>
    /// Gets the number of element count.
    /// </summary>
    /// <param name="topologyEval"> input evaluation token.</param>
    /// <returns> returns the number of element count.</returns>
    public int GetElementCount(IEvaluation topologyEval)
    {
      return 0;
    }

    /// <summary>
    /// This method returns the mesh state.
    /// </summary>
    public MelmedexMeshState MeshState
    {
      get
      {
        // The conditional operator binds more loosely than |, so a non-empty mesh gets
        // Meshed|Modal|UpdateAvailable and an empty one gets Undefined.
        return IsEmpty ? MelmedexMeshState.Undefined : MelmedexMeshState.Meshed
          | MelmedexMeshState.Modal | MelmedexMeshState.UpdateAvailable;
      }
    }

    /// <summary>
    /// Sets the mesh state of the body mesh.
    /// </summary>
    /// <param name="setState"> input mesh state.</param>
    public void SetMeshState(MelmedexMeshState setState)
    {
      // The value is stored but never read by MeshState.
      blockingMeshState = setState;
    }

    public void UpdateMeshState()
    {
    }

    /// <summary>
    /// Gets the part Id.
    /// </summary>
    public uint PartId { get; }
  }
}
