using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A reference point, by its position (x, y, z).
    /// </summary>
    [Serializable]
    public class PmiReferencePoint : PmiReferenceGeometry
    {
        public PmiReferencePoint(int id, string name, bool hidden, double[] position, bool datumIsChecked, bool layerIsVisible)
            : base(id, name, hidden, datumIsChecked, layerIsVisible)
        {
            Position = position;
        }

        public double[] Position { get; private set; }
    }
}
