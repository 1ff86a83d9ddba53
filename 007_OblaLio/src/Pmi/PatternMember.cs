using System;
using System.Collections.Generic;

namespace OblaLio.Pmi
{
    /// <summary>
    /// One member of a pattern: the ids of its faces and its transform (the 16 values of the
    /// member's matrix).
    /// </summary>
    [Serializable]
    public class PatternMember : List<string>
    {
        public PatternMember(double[] transform)
        {
            Transform = transform;
        }

        public double[] Transform { get; private set; }
    }
}
