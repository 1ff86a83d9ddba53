// Stand-in for the electronics layout database library's DieProperty: the die of an IC component: its type,
// orientation and height, as set.
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class DieProperty : IDiePropertyReadOnly
    {
        private DieType type = DieType.NoDie;
        private DieOrientation orientation = DieOrientation.ChipUp;
        private Value height = new Value(0);

        public bool IsNull()
        {
            return false;
        }

        public DieOrientation GetOrientation()
        {
            return orientation;
        }

        public bool SetOrientation(DieOrientation newOrientation)
        {
            orientation = newOrientation;
            return true;
        }

        public Value GetHeightValue()
        {
            return height;
        }

        public bool SetHeight(Value newHeight)
        {
            height = newHeight;
            return true;
        }

        public new DieType GetType()
        {
            return type;
        }

        public bool SetType(DieType newType)
        {
            type = newType;
            return true;
        }

        public DieProperty Clone()
        {
            return (DieProperty)MemberwiseClone();
        }
    }
}
