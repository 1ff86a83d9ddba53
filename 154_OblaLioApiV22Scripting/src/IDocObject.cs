namespace OblaLio.Api.V22
{
    /// <summary>
    /// A document object or occurrence, as V23's IDocObject, with the members the V22 callers use.
    /// </summary>
    public interface IDocObject
    {
        /// <summary>
        /// The object's moniker: a string form that finds it again in its document.
        /// </summary>
        Moniker<IDocObject> Moniker { get; }

        /// <summary>
        /// The document that holds the object.
        /// </summary>
        Document Document { get; }
    }
}
