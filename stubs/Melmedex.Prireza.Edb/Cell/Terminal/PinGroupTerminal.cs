// Stand-in for the electronics layout database library's PinGroupTerminal: a terminal on a pin group.
using Melmedex.Prireza.Edb.Cell.Hierarchy;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public class PinGroupTerminal : Terminal
    {
        internal static readonly PinGroupTerminal Null = new PinGroupTerminal(null, null, "", false);

        private PinGroupTerminal(Layout layout, Net net, string name, bool isReference)
            : base(layout, net, name, isReference)
        {
        }

        /// <summary>
        /// A new terminal on the pin group; a null terminal when the name is taken or the group has one already.
        /// </summary>
        public static PinGroupTerminal Create(Layout layout, Net net, string name, PinGroup pinGroup, bool isReference)
        {
            if (!NameFree(layout, name) || pinGroup == null || !pinGroup.GetPinGroupTerminal().IsNull())
            {
                return Null;
            }
            var term = new PinGroupTerminal(layout, net, name, isReference);
            pinGroup.Terminal = term;
            return term;
        }
    }
}
