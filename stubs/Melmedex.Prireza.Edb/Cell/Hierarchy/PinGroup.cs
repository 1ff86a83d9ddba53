// Stand-in for the electronics layout database library's PinGroup: a named group of padstack instances of a layout,
// and the terminal made on it.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Cell.Primitive;
using Melmedex.Prireza.Edb.Cell.Terminal;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class PinGroup : LayoutObj
    {
        private static readonly PinGroup NullPinGroup = new PinGroup(null, "", new List<PadstackInstance>());

        private readonly string name;
        private readonly List<PadstackInstance> pins;

        private PinGroup(Layout layout, string name, List<PadstackInstance> pins)
            : base(layout)
        {
            this.name = name;
            this.pins = pins;
        }

        internal PinGroupTerminal Terminal { get; set; }

        /// <summary>
        /// A new pin group of the layout; a null pin group when the layout holds one of that name already.
        /// </summary>
        public static PinGroup Create(Layout layout, string name, IEnumerable<PadstackInstance> pins)
        {
            if (layout.PinGroups.Any(g => g.name == name))
            {
                return NullPinGroup;
            }
            return new PinGroup(layout, name, pins.ToList());
        }

        public override LayoutObjType GetObjType()
        {
            return LayoutObjType.Group;
        }

        public string GetName()
        {
            return name;
        }

        public IEnumerable<PadstackInstance> GetPins()
        {
            return pins.ToList();
        }

        /// <summary>
        /// The terminal made on the pin group; a null terminal when none.
        /// </summary>
        public PinGroupTerminal GetPinGroupTerminal()
        {
            return Terminal != null && !Terminal.IsNull() ? Terminal : PinGroupTerminal.Null;
        }
    }
}
