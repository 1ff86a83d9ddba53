namespace OblaLio.Api.V16
{
    /// <summary>
    /// Base of every V16 document object: what the V16 scripting holds, passes and returns for
    /// bodies, faces, edges, curves, datums and components.
    /// </summary>
    public interface IDocObject
    {
        /// <summary>
        /// Whether the object behind the wrapper is deleted.
        /// </summary>
        bool IsDeleted { get; }

        /// <summary>
        /// The immediate children of the object that are of the kind TDocObject.
        /// </summary>
        System.Collections.Generic.ICollection<TDocObject> GetChildren<TDocObject>() where TDocObject : class, IDocObject;

        /// <summary>
        /// All the descendants of the object that are of the kind TDocObject.
        /// </summary>
        System.Collections.Generic.ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;

        /// <summary>
        /// Deletes the object behind the wrapper from its document.
        /// </summary>
        void Delete();
    }
}
