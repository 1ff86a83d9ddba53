namespace OblaLio
{
    /// <summary>
    /// Marks a definition that can be resumed from its modeler definition.
    /// </summary>
    public interface ICanResumeFromModelerDefinition
    {
    }
}
