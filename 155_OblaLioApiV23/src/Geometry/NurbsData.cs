using System;
using System.Collections.Generic;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>The data defining a NURBS curve, or a NURBS surface in one parameter direction.</summary>
    [Serializable]
    public class NurbsData
    {
        private readonly int order;
        private readonly bool closed;
        private readonly bool periodic;
        private readonly Knot[] knots;

        public NurbsData(int order, bool closed, bool periodic, Knot[] knots)
        {
            // Order must be at least one, so Degree is never negative.
            if (order <= 0)
                throw new ArgumentOutOfRangeException(nameof(order));
            Argument.ObjectIsNotNull(nameof(knots), knots);
            // Periodic requires closed; closed on its own is allowed.
            if (periodic && !closed)
                throw new ArgumentException("The curve can only be period if it is also closed.");
            this.order = order;
            this.closed = closed;
            this.periodic = periodic;
            this.knots = knots;
        }

        public int Order
        {
            get { return this.order; }
        }

        public int Degree
        {
            get { return this.order - 1; }
        }

        public bool IsClosed
        {
            get { return this.closed; }
        }

        public bool IsPeriodic
        {
            get { return this.periodic; }
        }

        public IList<Knot> Knots
        {
            get { return this.knots; }
        }
    }
}
