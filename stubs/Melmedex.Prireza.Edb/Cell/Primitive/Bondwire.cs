// Stand-in for the electronics layout database library's Bondwire: a bondwire primitive of a layout, its kind and the
// name of its definition, as set.
using Melmedex.Prireza.Edb.Definition;

namespace Melmedex.Prireza.Edb.Cell.Primitive
{
    public class Bondwire : Primitive
    {
        private string definitionName = "";
        private BondwireType type = BondwireType.Apd;

        internal Bondwire(Layout layout, Net net, ILayerReadOnly layer)
            : base(layout, net, layer)
        {
        }

        public override PrimitiveType GetPrimitiveType()
        {
            return PrimitiveType.Bondwire;
        }

        public string GetDefinitionName(bool evaluated)
        {
            return definitionName;
        }

        public bool SetDefinitionName(string name)
        {
            definitionName = name;
            return true;
        }

        /// <summary>
        /// The kind of the bondwire's definition.
        /// </summary>
        public new BondwireType GetType()
        {
            return type;
        }

        public bool SetType(BondwireType newType)
        {
            type = newType;
            return true;
        }
    }
}
