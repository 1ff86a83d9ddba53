namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Restricts the holes the find of standard holes gives, as V23's is written. The lowercase
    /// property names are the parameter names scripts use.
    /// </summary>
    public class FindStandardHoleOptions
    {
        public bool matchStandardSeries { get; set; }

        public string series { get; set; }

        public double tolerance { get; set; }

        public bool matchThroughHole { get; set; }

        public bool matchBlindHole { get; set; }

        public bool matchCounterbore { get; set; }

        public bool matchCountersink { get; set; }

        public FindStandardHoleOptions(bool matchStandardSeries, string series, double tolerance, bool matchThroughHole, bool matchBlindHole,
            bool matchCounterbore, bool matchCountersink)
        {
            this.matchStandardSeries = matchStandardSeries;
            this.series = series;
            this.tolerance = tolerance;
            this.matchThroughHole = matchThroughHole;
            this.matchBlindHole = matchBlindHole;
            this.matchCounterbore = matchCounterbore;
            this.matchCountersink = matchCountersink;
        }

        /// <summary>
        /// By default the series is "ISO", series matching is off, the tolerance is zero, and all
        /// four hole kinds are matched.
        /// </summary>
        public FindStandardHoleOptions()
            : this(false, "ISO", 0.0, true, true, true, true)
        {
        }

        internal static OblaLio.Commands.FindStandardHolesOptions GetInternalOptions(FindStandardHoleOptions options)
        {
            return new OblaLio.Commands.FindStandardHolesOptions(
                options.matchStandardSeries, options.series, options.tolerance,
                options.matchThroughHole, options.matchBlindHole, options.matchCounterbore, options.matchCountersink);
        }
    }
}
