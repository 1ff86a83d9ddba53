using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A coordinate system, by its origin and x and y directions (x, y, z each).
    /// </summary>
    [Serializable]
    public class PmiCoordinateSystem : PmiReferenceGeometry
    {
        public PmiCoordinateSystem(int id, string name, bool hidden, double[] origin, double[] dirX, double[] dirY, bool datumIsChecked, bool layerIsVisible)
            : base(id, name, hidden, datumIsChecked, layerIsVisible)
        {
            Origin = origin;
            DirX = dirX;
            DirY = dirY;
        }

        public double[] Origin { get; private set; }

        public double[] DirX { get; private set; }

        public double[] DirY { get; private set; }
    }
}
