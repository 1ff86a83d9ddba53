/*
 * Holds a UV parameter-space point together with a weight as one read-only serializable value; the
 * constructor sets both once and they are only read afterward through properties.
 */
using System;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public struct ControlPointUV
    {
        private readonly PointUV position;
        private readonly double weight;

        public ControlPointUV(PointUV position, double weight)
        {
            this.position = position;
            this.weight = weight;
        }

        public PointUV Position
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
