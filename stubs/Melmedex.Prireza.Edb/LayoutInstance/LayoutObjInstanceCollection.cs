// Stand-in for the electronics layout database library's collection of layout object instances.
using System.Collections.Generic;

namespace Melmedex.Prireza.Edb.LayoutInstance
{
    public class LayoutObjInstanceCollection
    {
        internal LayoutObjInstanceCollection(List<LayoutObjInstance> items)
        {
            Items = items;
        }

        public IEnumerable<LayoutObjInstance> Items { get; }
    }
}
