namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// A use of a child topology under a parent topology in a frame.
    /// </summary>
    public interface IMelmedexTopologyUse
    {
    }
}
