// Stand-in for the electronics layout database library's Layout: the layout of a cell: its layer collection and the
// nets, groups, primitives, padstack instances, pin groups and terminals put into it.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Hierarchy;
using Melmedex.Prireza.Edb.Cell.Primitive;

namespace Melmedex.Prireza.Edb.Cell
{
    public class Layout
    {
        private LayerCollection layers = new LayerCollection();

        internal Layout(Cell cell)
        {
            Cell = cell;
        }

        internal Cell Cell { get; }

        internal List<LayoutObj> Objects { get; } = new List<LayoutObj>();

        internal List<Net> NetList { get; } = new List<Net>();

        internal List<NetClass> NetClasses { get; } = new List<NetClass>();

        public IEnumerable<Net> Nets => NetList.ToList();

        public IEnumerable<Group> Groups => Objects.OfType<Group>().ToList();

        public IEnumerable<Primitive.Primitive> Primitives => Objects.OfType<Primitive.Primitive>().ToList();

        public IEnumerable<PadstackInstance> PadstackInstances => Objects.OfType<PadstackInstance>().ToList();

        public IEnumerable<PinGroup> PinGroups => Objects.OfType<PinGroup>().ToList();

        public IEnumerable<Terminal.Terminal> Terminals => Objects.OfType<Terminal.Terminal>().ToList();

        public bool IsNull()
        {
            return Cell == null || Cell.IsNull();
        }

        public Cell GetCell()
        {
            return Cell;
        }

        /// <summary>
        /// A copy of the layout's layers; a change to it is the layout's once given to SetLayerCollection.
        /// </summary>
        public LayerCollection GetLayerCollection()
        {
            return new LayerCollection(layers);
        }

        public LayoutInstance.LayoutInstance GetLayoutInstance()
        {
            return new LayoutInstance.LayoutInstance(this);
        }

        public bool SetLayerCollection(LayerCollection collection)
        {
            layers = new LayerCollection(collection);
            return true;
        }
    }
}
