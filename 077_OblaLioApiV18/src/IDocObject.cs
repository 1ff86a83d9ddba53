using System.Collections.Generic;

namespace OblaLio.Api.V18
{
    /// <summary>
    /// Base of every V18 document object: what the V18 scripting holds, passes and returns for
    /// bodies, faces, edges, curves, datums and components.
    /// </summary>
    public interface IDocObject
    {
        /// <summary>
        /// Whether the object behind the wrapper is deleted.
        /// </summary>
        bool IsDeleted { get; }

        /// <summary>
        /// The wrapper of the object's parent; null at the top of the document.
        /// </summary>
        IDocObject Parent { get; }

        /// <summary>
        /// The wrappers of all the object's descendants of the kind TDocObject (children, their
        /// children, and under a component the part occurrence it shows), each object once.
        /// </summary>
        ICollection<TDocObject> GetDescendants<TDocObject>() where TDocObject : class, IDocObject;
    }
}
