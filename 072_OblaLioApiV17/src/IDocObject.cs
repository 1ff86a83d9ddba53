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

        /// <summary>
        /// The wrapper of the object's occurrence under the same instance path as the companion
        /// occurrence.
        /// </summary>
        IDocObject GetOccurrence(IDocObject companionOcc);

        /// <summary>
        /// The immediate children of the object that are of the kind TDocObject (as V16's).
        /// </summary>
        System.Collections.Generic.ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject;

        /// <summary>
        /// All the descendants of the object that are of the kind TDocObject (as V16's).
        /// </summary>
        System.Collections.Generic.ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;
    }
}
