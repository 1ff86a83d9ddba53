// Stand-in for the electronics layout database library's PortProperty: the ports of a component: reference height
// and reference size (or automatic size), as set.
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class PortProperty : IPortPropertyReadOnly
    {
        private Value referenceHeight = new Value(0);
        private bool referenceSizeAuto = true;
        private Value referenceSizeX = new Value(0);
        private Value referenceSizeY = new Value(0);

        public bool IsNull()
        {
            return false;
        }

        public double GetReferenceHeight()
        {
            return referenceHeight.ToDouble();
        }

        public Value GetReferenceHeightValue()
        {
            return referenceHeight;
        }

        public bool SetReferenceHeight(Value height)
        {
            referenceHeight = height;
            return true;
        }

        public bool GetReferenceSizeAuto()
        {
            return referenceSizeAuto;
        }

        public bool SetReferenceSizeAuto(bool auto)
        {
            referenceSizeAuto = auto;
            return true;
        }

        public bool GetReferenceSizeValue(out Value x, out Value y)
        {
            x = referenceSizeX;
            y = referenceSizeY;
            return true;
        }

        public bool SetReferenceSize(Value x, Value y)
        {
            referenceSizeX = x;
            referenceSizeY = y;
            return true;
        }

        internal PortProperty Clone()
        {
            return (PortProperty)MemberwiseClone();
        }
    }
}
