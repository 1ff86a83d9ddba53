using System;

namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A control point of a NURBS curve with its rational weight (as V19's is written).
    /// </summary>
    [Serializable]
    public struct ControlPoint
    {
        private readonly Point position;
        private readonly double weight;

        public ControlPoint(Point position, double weight)
        {
            this.position = position;
            this.weight = weight;
        }

        public Point Position
        {
            get { return this.position; }
        }

        public double Weight
        {
            get { return this.weight; }
        }
    }
}
