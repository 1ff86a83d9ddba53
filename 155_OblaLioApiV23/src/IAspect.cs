namespace OblaLio.Api.V23
{
    /// <summary>
    /// An aspect of a document object: a view of its owner under one role (a part's sheet-metal aspect...).
    /// </summary>
    public interface IAspect<T>
    {
        T Owner { get; }
    }
}
