namespace OblaLio
{
    /// <summary>
    /// The definition of a custom object: its custom type and its evaluation.
    /// </summary>
    public interface ICustomObjectDef : IDefinition
    {
        /// <summary>
        /// The custom type: the full name of the add-in's wrapper class.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// Gets the evaluation of the definition.
        /// </summary>
        new ICustomObject GetEvaluation(IEvalContext context);
    }
}
