namespace OblaLio.ElroNia.SupplementalDataReferences
{
    /// <summary>
    /// A parameter to attach to a component.
    /// </summary>
    public interface IMelmedexParameterDefinition
    {
    }
}
