using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>A control point of a NURBS curve or surface: its position and its weight.</summary>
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
