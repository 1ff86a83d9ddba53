// Stand-in for the electronics layout database library's PadstackDefData: the data of a padstack definition: its
// hole (shape, sizes, offset, rotation), plating percentage and material, as set.
using System.Collections.Generic;
using System.Linq;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.Edb.Definition
{
    public class PadstackDefData
    {
        private PadGeometryType holeType = PadGeometryType.NoGeometry;
        private List<Value> holeSizes = new List<Value>();
        private Value holeOffsetX = new Value(0);
        private Value holeOffsetY = new Value(0);
        private Value holeRotation = new Value(0);
        private double platingPercentage;
        private string material = "";

        internal PadstackDefData()
        {
        }

        /// <summary>
        /// A copy of the data.
        /// </summary>
        public PadstackDefData(PadstackDefData other)
        {
            holeType = other.holeType;
            holeSizes = other.holeSizes.ToList();
            holeOffsetX = other.holeOffsetX;
            holeOffsetY = other.holeOffsetY;
            holeRotation = other.holeRotation;
            platingPercentage = other.platingPercentage;
            material = other.material;
        }

        public bool SetHoleParameters(PadGeometryType type, IList<Value> sizes, Value offsetX, Value offsetY, Value rotation)
        {
            holeType = type;
            holeSizes = sizes.ToList();
            holeOffsetX = offsetX;
            holeOffsetY = offsetY;
            holeRotation = rotation;
            return true;
        }

        public bool SetHolePlatingPercentage(double percentage)
        {
            if (percentage < 0 || percentage > 100)
            {
                return false;
            }
            platingPercentage = percentage;
            return true;
        }

        public bool SetMaterial(string name)
        {
            material = name;
            return true;
        }

        public string GetMaterial()
        {
            return material;
        }
    }
}
