namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// A component of the model tree: a part or an assembly.
    /// </summary>
    public interface IMelmedexComponentReference
    {
    }
}
