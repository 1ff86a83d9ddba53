namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// A topology frame that the model manager creates under a parent topology.
    /// </summary>
    public interface IMelmedexTopologyFrame
    {
    }
}
