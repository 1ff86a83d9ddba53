using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;

namespace OblaLio.BlockModeler
{
  /// <summary>
  /// Reports mesh statistics from the blocking data it wraps and holds no mesh arrays of its own.
  /// </summary>
  public class BlockMeshProxy : IMelmedexBlockMesh
  {
    private static int updateStateCount;

    /// <summary>
    /// This gets incremented when Update is called.
    /// </summary>
    private int updateState;

    private IHexaBlocking _hexaBlocking;

    public BlockMeshProxy(IHexaBlocking blockingData)
    {
      this._hexaBlocking = blockingData;
    }

    public void Update()
    {
      // The shared static counter gives each Update a value above zero, so IsEmpty turns false
      // after the first call.
      this.updateState = ++updateStateCount;
    }

    public bool TryGetStatistics(IMelmedexTopologyReference refId, out int numElements, out int numNodes)
    {
      // Both counts are filled in, and the method returns true.
      numElements = this._hexaBlocking.GetNumElements();
      numNodes = this._hexaBlocking.GetNumMeshNodes();
      return true;
    }

    public bool IsEmpty => this.updateState == 0;

    public int UpdateState => this.updateState;

    /// <summary>
    /// Constant flags that do not depend on updateState or on SetMeshState.
    /// </summary>
    public MelmedexMeshState MeshState => MelmedexMeshState.Meshed | MelmedexMeshState.Modal
      | MelmedexMeshState.UpdateAvailable;

    /// <summary>
    /// Sets the mesh state of the body mesh.
    /// </summary>
    /// <param name="setState"> input mesh state.</param>
    public void SetMeshState(MelmedexMeshState setState)
    {
    }

    public void UpdateMeshState()
    {
    }

    public bool HasStatistics => true;

    public int GetNodeCount(IEvaluation topologyEval)
    {
      return this._hexaBlocking.GetNumMeshNodes();
    }

    public int GetElementCount(IEvaluation topologyEval)
    {
      return this._hexaBlocking.GetNumElements();
    }

    public uint PartId { get; }
  }
}
