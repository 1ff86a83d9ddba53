using System;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>A knot of a NURBS curve or surface: its parameter value and its multiplicity.</summary>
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
            get { return this.parameter; }
        }

        public int Multiplicity
        {
            get { return this.multiplicity; }
        }
    }
}
