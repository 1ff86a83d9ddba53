using System;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A reference axis, by the start and end points (x, y, z) of its shown segment.
    /// </summary>
    [Serializable]
    public class PmiReferenceAxis : PmiReferenceGeometry
    {
        public PmiReferenceAxis(int id, string name, bool hidden, double[] startPoint, double[] endPoint, bool datumIsChecked, bool layerIsVisible)
            : base(id, name, hidden, datumIsChecked, layerIsVisible)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public double[] StartPoint { get; private set; }

        public double[] EndPoint { get; private set; }
    }
}
