using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V20.Scripting.Selection
{
    /// <summary>
    /// A script selection of document objects (as V17's Selection): its items, valid while none of
    /// them is deleted.
    /// </summary>
    public class Selection : ISelection
    {
        internal Selection(IEnumerable<IDocObject> docObjects)
        {
            Items = docObjects.ToList();
        }

        public ICollection<IDocObject> Items { get; }

        /// <summary>Creates a selection of the given objects.</summary>
        public static Selection Create(IEnumerable<IDocObject> docObjects)
        {
            return new Selection(docObjects);
        }

        public bool IsValid()
        {
            return Items.All(item => !(item is DocObject docObject) || !docObject.RawSubject.IsDeleted);
        }
    }
}
