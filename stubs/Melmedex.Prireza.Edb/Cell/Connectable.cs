// Stand-in for the electronics layout database library's Connectable: a layout object that can be on a net and in a
// component.
using Melmedex.Prireza.Edb.Cell.Hierarchy;

namespace Melmedex.Prireza.Edb.Cell
{
    public abstract class Connectable : LayoutObj
    {
        private Net net;

        protected Connectable(Layout layout, Net net)
            : base(layout)
        {
            this.net = net;
        }

        internal Group Owner { get; set; }

        /// <summary>
        /// The object's net; a null net when it is on none.
        /// </summary>
        public Net GetNet()
        {
            return net ?? Net.Null;
        }

        public bool SetNet(Net newNet)
        {
            net = newNet;
            return true;
        }

        /// <summary>
        /// The component the object is a member of; a null component when none.
        /// </summary>
        public Component GetComponent()
        {
            return Owner as Component ?? Component.Null;
        }

        /// <summary>
        /// The group the object is a member of (a component is one); null when none.
        /// </summary>
        public Group GetGroup()
        {
            return Owner;
        }
    }
}
