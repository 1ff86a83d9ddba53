namespace OblaLio.ElroNia.ComponentReferences
{
    /// <summary>
    /// The placement transform of a component, as the model manager reads and sets it.
    /// </summary>
    public interface IMelmedexTransformationDefinition
    {
    }
}
