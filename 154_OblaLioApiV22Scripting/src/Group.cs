using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// A named group of document objects, as V23's (reached through it).
    /// </summary>
    public class Group : DocObject
    {
        private Group(V23.Group inner)
            : base(inner)
        {
        }

        /// <summary>
        /// Creates a group of the members in the parent part.
        /// </summary>
        public static Group Create(Part parent, string name, ICollection<IDocObject> members)
        {
            if (parent == null)
                throw new System.ArgumentNullException("parent");
            if (members == null)
                throw new System.ArgumentNullException("members");
            V23.Group inner = V23.Group.Create(parent.Inner, name, members.Select(m => DocObject.Unwrap("members", m)).ToList());
            return inner == null ? null : new Group(inner);
        }
    }
}
