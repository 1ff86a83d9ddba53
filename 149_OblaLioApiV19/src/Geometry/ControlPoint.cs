/*
 * Holds a 3D point together with a weight as one read-only serializable value; both are set once
 * in the constructor and only read afterward through the two properties.
 */
using System;

namespace OblaLio.Api.V19.Geometry
{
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
            get
            {
                return this.position;
            }
        }

        public double Weight
        {
            get
            {
                return this.weight;
            }
        }
    }
}
