using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Hatching
{
    /// <summary>
    /// The polylines drawn at each placement of a symbol hatch.
    /// </summary>
    public class Symbol
    {
        private readonly Polyline[] polylines;

        public Symbol(IEnumerable<Polyline> polylines)
        {
            this.polylines = polylines.ToArray();
        }

        /// <summary>
        /// A copy of the symbol's polylines.
        /// </summary>
        public Polyline[] Polylines => (Polyline[])polylines.Clone();

        /// <summary>
        /// The box around every polyline.
        /// </summary>
        public Box Box => polylines.Aggregate(Box.Empty, (box, polyline) => Box.Unite(box, polyline.Box));
    }
}
