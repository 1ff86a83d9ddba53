/*
 * Holds a knot parameter and its multiplicity as one read-only serializable value; nothing checks
 * the inputs, so a zero or negative multiplicity is stored as given.
 */
using System;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public struct Knot
    {
        private readonly double parameter;
        private readonly int multiplicity;

        public Knot(double parameter, int multiplicity)
        {
            this.parameter = parameter;
            this.multiplicity = multiplicity;
        }

        public double Parameter
        {
            get
            {
                return this.parameter;
            }
        }

        public int Multiplicity
        {
            get
            {
                return this.multiplicity;
            }
        }
    }
}
