namespace OblaLio.Api.V23 {
    /// <summary>
    /// Gives the document that owns the object.
    /// </summary>
    public interface IHasDocument {
        Document Document { get; }
    }
}
