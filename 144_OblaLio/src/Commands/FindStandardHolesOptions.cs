namespace OblaLio.Commands
{
    /// <summary>
    /// What a standard-hole search looks for: holes of a series' sizes (within the tolerance) or
    /// any round hole, and which kinds (through, blind, counterbored, countersunk).
    /// </summary>
    public class FindStandardHolesOptions
    {
        public FindStandardHolesOptions(bool matchSeries, string series, double tolerance, bool throughHole, bool blindHole,
            bool counterbore, bool countersink)
        {
            MatchSeries = matchSeries;
            Series = series;
            Tolerance = tolerance;
            ThroughHole = throughHole;
            BlindHole = blindHole;
            Counterbore = counterbore;
            Countersink = countersink;
        }

        /// <summary>Whether only holes of the sizes of <see cref="Series"/> are found.</summary>
        public bool MatchSeries { get; private set; }

        /// <summary>The hole series whose sizes are matched.</summary>
        public string Series { get; private set; }

        /// <summary>How far a diameter may be from a series size and still match it.</summary>
        public double Tolerance { get; private set; }

        /// <summary>Whether through holes are found.</summary>
        public bool ThroughHole { get; private set; }

        /// <summary>Whether blind holes are found.</summary>
        public bool BlindHole { get; private set; }

        /// <summary>Whether counterbored holes are found.</summary>
        public bool Counterbore { get; private set; }

        /// <summary>Whether countersunk holes are found.</summary>
        public bool Countersink { get; private set; }
    }
}
