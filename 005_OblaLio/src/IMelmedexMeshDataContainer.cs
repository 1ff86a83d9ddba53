namespace OblaLio
{
    /// <summary>
    /// The mesh data a document keeps for meshing: its analysis mesh inputs and outputs (the session model manager
    /// holds one for each document).
    /// </summary>
    public interface IMelmedexMeshDataContainer
    {
    }
}
