/*
 * Holds a work point's design curve, its name and a vector of doubles. One constructor takes the
 * vector as given, and the other builds it from a position.
 */
using Melmedex.Common.Interop.AnsCoreObjects;
using OblaLio.Api.V23;

namespace SyreNor.TransferObjects
{
    internal class TransferWorkPoint
    {
        public TransferWorkPoint(DesignCurve workPoint, string name, AnsDoubleColl vector)
        {
            MasterPoint = workPoint;
            Vector = vector;
            Name = name;
        }

        /// <summary>
        /// The V23 add-in's form: the point's position (X, Y, Z) becomes the vector.
        /// </summary>
        public TransferWorkPoint(DesignCurve workPoint, string name, OblaLio.Api.V23.Geometry.Point position)
            : this(workPoint, name, new AnsDoubleColl())
        {
            // These values are appended to the empty collection made by the chained constructor,
            // so a position of (1, 2, 3) leaves Vector holding 1, 2 and 3 at indexes 0, 1 and 2.
            Vector.Add(position.X);
            Vector.Add(position.Y);
            Vector.Add(position.Z);
        }

        public AnsDoubleColl Vector { get; private set; }

        public DesignCurve MasterPoint { get; private set; }

        public string Name { get; private set; }
    }
}
