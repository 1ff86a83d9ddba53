namespace OblaLio
{
    /// <summary>
    /// An object a named selection stores with its selection (a clipboard wrapper, a table wrapper), beside the
    /// evaluations it refers to.
    /// </summary>
    public interface IStoredSelectionObject
    {
    }
}
