// Stand-in for the electronics layout database library's SolderBallProperty: the solder balls of a component: shape,
// height, diameters and material, as set.
using Melmedex.Prireza.Edb.Definition;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Cell.Hierarchy
{
    public class SolderBallProperty : ISolderBallPropertyReadOnly
    {
        private SolderballShape shape = SolderballShape.NoSolderball;
        private Value height = new Value(0);
        private Value diameter = new Value(0);
        private Value midDiameter = new Value(0);
        private string material = "";

        public bool IsNull()
        {
            return false;
        }

        public SolderballShape GetShape()
        {
            return shape;
        }

        public bool SetShape(SolderballShape newShape)
        {
            shape = newShape;
            return true;
        }

        public double GetHeight()
        {
            return GetHeightValue().ToDouble();
        }

        /// <summary>
        /// Whether the component has solder balls: a shape other than none.
        /// </summary>
        public bool UsesSolderball()
        {
            return !IsNull() && shape != SolderballShape.NoSolderball;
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

        public bool GetDiameter(out double dia, out double midDia)
        {
            dia = diameter.ToDouble();
            midDia = midDiameter.ToDouble();
            return true;
        }

        public bool GetDiameterValue(out Value dia, out Value midDia)
        {
            dia = diameter;
            midDia = midDiameter;
            return true;
        }

        public bool SetDiameter(Value dia, Value midDia)
        {
            diameter = dia;
            midDiameter = midDia;
            return true;
        }

        public string GetMaterialName()
        {
            return material;
        }

        public bool SetMaterialName(string name)
        {
            material = name;
            return true;
        }

        internal SolderBallProperty Clone()
        {
            return (SolderBallProperty)MemberwiseClone();
        }
    }
}
