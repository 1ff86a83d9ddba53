namespace OblaLio
{
    /// <summary>
    /// Definition of a special results solution. The face and body tables look for one among the
    /// document's definitions to tell whether the document carries special results.
    /// </summary>
    public interface ISpecialResultsSolutionBaseDef : IDefinition
    {
    }
}
