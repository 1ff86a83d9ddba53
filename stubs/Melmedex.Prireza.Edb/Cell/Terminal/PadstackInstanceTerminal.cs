// Stand-in for the electronics layout database library's PadstackInstanceTerminal: a terminal on a padstack
// instance at one of its layers.
using Melmedex.Prireza.Edb.Cell.Primitive;

namespace Melmedex.Prireza.Edb.Cell.Terminal
{
    public class PadstackInstanceTerminal : Terminal
    {
        internal static readonly PadstackInstanceTerminal Null = new PadstackInstanceTerminal(null, null, "", null, null, false);

        private readonly PadstackInstance instance;
        private readonly ILayerReadOnly layer;

        private PadstackInstanceTerminal(Layout layout, Net net, string name, PadstackInstance instance, ILayerReadOnly layer, bool isReference)
            : base(layout, net, name, isReference)
        {
            this.instance = instance;
            this.layer = layer;
        }

        /// <summary>
        /// A new terminal on the instance; a null terminal when the name is taken or the instance has one already.
        /// </summary>
        public static PadstackInstanceTerminal Create(Layout layout, Net net, string name, PadstackInstance instance, ILayerReadOnly layer, bool isReference = false)
        {
            if (!NameFree(layout, name) || instance == null || !instance.GetPadstackInstanceTerminal().IsNull())
            {
                return Null;
            }
            var term = new PadstackInstanceTerminal(layout, net, name, instance, layer, isReference);
            instance.Terminal = term;
            return term;
        }

        public bool GetParameters(out PadstackInstance padstackInstance, out ILayerReadOnly terminalLayer)
        {
            padstackInstance = instance;
            terminalLayer = layer;
            return !IsNull();
        }
    }
}
