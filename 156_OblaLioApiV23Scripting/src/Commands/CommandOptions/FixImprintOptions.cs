/*
 * Settings for the imprint fix: a length tolerance, which kinds of geometry to search (curves,
 * faces and edges), and which instances to imprint.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FixImprintOptions : CommandOptionsBase
    {
        /// <summary>
        /// Readonly, so each new instance starts with a tolerance of 1e-5, and scripts can only
        /// change the copy on the instance.
        /// </summary>
        [ValueParameter("DeaultTolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDeaultTolerance")]
        public static readonly double DeaultTolerance = 1e-5;

        [ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTolerance")]
        public double Tolerance { get; set; }

        [LocalizedParameter("SearchCurves", "ScriptSearchCurves")]
        public bool SearchCurves { get; set; }

        [LocalizedParameter("SearchFaces", "ScriptSearchFaces")]
        public bool SearchFaces { get; set; }

        [LocalizedParameter("SearchEdges", "ScriptSearchEdges")]
        public bool SearchEdges { get; set; }

        [LocalizedParameter("ImprintInstanceType", "ScriptImprintInstanceType")]
        public ImprintInstanceType ImprintInstanceType { get; set; }

        /// <summary>
        /// A default instance searches curves, faces and edges across all instance types. A script
        /// narrows the search by switching individual flags off.
        /// </summary>
        public FixImprintOptions()
        {
            Tolerance = DeaultTolerance;
            SearchCurves = true;
            SearchFaces = true;
            SearchEdges = true;
            ImprintInstanceType = ImprintInstanceType.All;
        }
    }
}
