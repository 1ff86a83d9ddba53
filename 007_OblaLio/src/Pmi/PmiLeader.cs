using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// A leader of an annotation: its points (x, y, z in the annotation plane), from the point it
    /// leaves the annotation to the terminated end, its end terminator and whether it carries the
    /// all-around symbol.
    /// </summary>
    [Serializable]
    public class PmiLeader : List<double[]>
    {
        public PmiLeader()
        {
            Arrow = new Arrow(0, 0, default(LeaderTerminatorFillStyle), default(LeaderTerminatorShape));
        }

        public Arrow Arrow { get; set; }

        public bool AllAround { get; set; }
    }
}
