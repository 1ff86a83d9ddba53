// Stand-in for the simulation setup data library's SweepData: a named frequency sweep: its frequencies (as text, in
// hertz when computed) and its options, as set.
using System;
using System.Collections.Generic;
using Melmedex.Prireza.Edb.Utility;

namespace Melmedex.Prireza.SimSetupData.Data
{
    public class SweepData
    {
        public SweepData(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public List<string> Frequencies { get; set; } = new List<string>();

        public bool IsDiscrete { get; set; }

        public bool UseQ3DForDC { get; set; }

        public bool SaveFields { get; set; }

        public bool SaveRadFieldsOnly { get; set; }

        public double RelativeSError { get; set; }

        public bool InterpUsePortImpedance { get; set; }

        public bool EnforceCausality { get; set; }

        public bool EnforcePassivity { get; set; }

        public double PassivityTolerance { get; set; }

        public bool ComputeDCPoint { get; set; }

        public bool SIwaveWith3DDDM { get; set; }

        /// <summary>
        /// The frequencies from start to stop by step (stop included when a step lands on it); none for a step that
        /// is not positive.
        /// </summary>
        public static List<string> SetFrequencies(string start, string stop, string step)
        {
            var result = new List<string>();
            double first = new Value(start).ToDouble();
            double last = new Value(stop).ToDouble();
            double delta = new Value(step).ToDouble();
            if (!(delta > 0))
            {
                return result;
            }
            long n = (long)Math.Floor((last - first) / delta + 1e-9);
            for (long i = 0; i <= n; i++)
            {
                result.Add(Convert.ToString(first + i * delta));
            }
            return result;
        }

        /// <summary>
        /// count frequencies evenly spaced from start to stop, both included (one count gives the start).
        /// </summary>
        public static List<string> SetFrequencies(string start, string stop, int count)
        {
            var result = new List<string>();
            double first = new Value(start).ToDouble();
            double last = new Value(stop).ToDouble();
            for (int i = 0; i < count; i++)
            {
                result.Add(Convert.ToString(count == 1 ? first : first + i * (last - first) / (count - 1)));
            }
            return result;
        }
    }
}
