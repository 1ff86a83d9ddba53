// Stand-in for the electronics layout database library's Net: a named net of a layout; its primitives and padstack
// instances are the layout's objects on it.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Primitive;

namespace Melmedex.Prireza.Edb.Cell
{
    public class Net
    {
        internal static readonly Net Null = new Net(null, "");

        private readonly Layout layout;
        private readonly string name;

        internal Net(Layout layout, string name)
        {
            this.layout = layout;
            this.name = name;
        }

        public static Net FindByName(Layout layout, string name)
        {
            return layout.NetList.FirstOrDefault(n => n.name == name) ?? Null;
        }

        public bool IsNull()
        {
            return layout == null;
        }

        public string GetName()
        {
            return name;
        }

        /// <summary>
        /// Whether the net is a power or ground net, as set.
        /// </summary>
        public bool IsPowerGround()
        {
            return PowerGround;
        }

        internal bool PowerGround { get; set; }

        public IEnumerable<Primitive.Primitive> Primitives =>
            IsNull() ? Enumerable.Empty<Primitive.Primitive>() : layout.Primitives.Where(p => p.GetNet() == this).ToList();

        public IEnumerable<PadstackInstance> PadstackInstances =>
            IsNull() ? Enumerable.Empty<PadstackInstance>() : layout.PadstackInstances.Where(p => p.GetNet() == this).ToList();
    }
}
