/*
 * Carries the order, the closed and periodic flags, and the knot list of a NURBS definition as one
 * serializable object whose fields are fixed after construction. The constructor requires a
 * positive order, a non-null knot array, and periodic only when closed. Degree is derived as order
 * minus one, so order 4 gives degree 3.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Geometry
{
    [Serializable]
    public class NurbsData
    {
        private readonly int order;
        private readonly bool closed;
        private readonly bool periodic;
        private readonly Knot[] knots;

        public NurbsData(int order, bool closed, bool periodic, Knot[] knots)
        {
            Argument.ValueIsPositive(nameof (order), order);
            Argument.ObjectIsNotNull(nameof (knots), (object) knots);
            // Periodic without closed is refused; closed without periodic is allowed.
            if (periodic && !closed)
                throw new ArgumentException("The curve can only be period if it is also closed.");
            this.order = order;
            this.closed = closed;
            this.periodic = periodic;
            // Stores the caller's array itself, so later writes to that array show through Knots.
            this.knots = knots;
        }

        public int Order
        {
            get
            {
                return this.order;
            }
        }

        public int Degree
        {
            get
            {
                return this.order - 1;
            }
        }

        public bool IsClosed
        {
            get
            {
                return this.closed;
            }
        }

        public bool IsPeriodic
        {
            get
            {
                return this.periodic;
            }
        }

        public IList<Knot> Knots
        {
            get
            {
                // Returns the stored array cast to IList, so the array's fixed size applies to the
                // list: element writes go through, Add or Remove throws.
                return (IList<Knot>) this.knots;
            }
        }
    }
}
