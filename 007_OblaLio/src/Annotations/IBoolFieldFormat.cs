namespace OblaLio.Annotations
{
    /// <summary>
    /// The format of a field that holds a true or false value.
    /// </summary>
    public interface IBoolFieldFormat : IFieldFormat
    {
    }
}
