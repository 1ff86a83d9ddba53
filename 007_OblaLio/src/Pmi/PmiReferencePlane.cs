using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A reference plane, by the four corners (x, y, z) of its shown area.
    /// </summary>
    [Serializable]
    public class PmiReferencePlane : PmiReferenceGeometry
    {
        public PmiReferencePlane(int id, string name, bool hidden, double[] cornerPnt1, double[] cornerPnt2, double[] cornerPnt3, double[] cornerPnt4,
            bool datumIsChecked, bool layerIsVisible)
            : base(id, name, hidden, datumIsChecked, layerIsVisible)
        {
            CornerPnt1 = cornerPnt1;
            CornerPnt2 = cornerPnt2;
            CornerPnt3 = cornerPnt3;
            CornerPnt4 = cornerPnt4;
        }

        public double[] CornerPnt1 { get; private set; }

        public double[] CornerPnt2 { get; private set; }

        public double[] CornerPnt3 { get; private set; }

        public double[] CornerPnt4 { get; private set; }
    }
}
