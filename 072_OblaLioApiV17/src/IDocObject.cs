namespace OblaLio.Api.V17
{
    /// <summary>
    /// Base of every V17 document object: what the V17 scripting holds, passes and returns for
    /// bodies, faces, edges, curves, datums and components.
    /// </summary>
    public interface IDocObject : IDeletable
    {
        /// <summary>
        /// The wrapper of the object's parent; null at the top of the document.
        /// </summary>
        IDocObject Parent { get; }
    }
}
