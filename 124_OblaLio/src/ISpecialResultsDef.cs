namespace OblaLio
{
    /// <summary>
    /// Marks the definitions that hold special results (solutions, conditions, calculations, the face and
    /// body tables); the document package keeps them in a part of their own for exchange.
    /// </summary>
    public interface ISpecialResultsDef : IDefinition
    {
    }
}
