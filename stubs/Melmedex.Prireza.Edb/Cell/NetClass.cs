// Stand-in for the electronics layout database library's NetClass: a named class of nets of a layout (the power and
// ground nets, say).
using System.Collections.Generic;
using System.Linq;

namespace Melmedex.Prireza.Edb.Cell
{
    public class NetClass
    {
        private static readonly NetClass NullClass = new NetClass(null);

        private readonly string name;
        private readonly List<Net> nets = new List<Net>();

        internal NetClass(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// The net class of the layout of that name; a null net class (holding no net) when none.
        /// </summary>
        public static NetClass FindByName(Layout layout, string name)
        {
            return layout.NetClasses.FirstOrDefault(c => c.name == name) ?? NullClass;
        }

        public bool IsNull()
        {
            return name == null;
        }

        public bool ContainsNet(Net net)
        {
            return nets.Contains(net);
        }
    }
}
