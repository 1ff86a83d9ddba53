/*
 * Settings for the extendable-surfaces fix: a maximum length plus five switches. The switches
 * cover partial intersection, merging, trimming, extending within the same body and extending to
 * curves.
 */
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    public class FixExtendableSurfacesOptions : CommandOptionsBase
    {
        /// <summary>
        /// Readonly, so every new instance starts with a Distance of 0.0001, and that value cannot
        /// be changed at run time.
        /// </summary>
        [ValueParameter("DefaultMaxEdgeDistance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDefaultMaxEdgeDistance")]
        public static readonly double DefaultMaxEdgeDistance = 0.0001;

        [ValueParameter("Distance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDistance")]
        public double Distance { get; set; }

        [LocalizedParameter("AllowPartialIntersection", "ScriptAllowPartialIntersection")]
        public bool AllowPartialIntersection { get; set; }

        [LocalizedParameter("Merge", "ScriptMerge")]
        public bool Merge { get; set; }

        [LocalizedParameter("TrimSurface", "ScriptTrimSurface")]
        public bool TrimSurface { get; set; }

        [LocalizedParameter("AllowSameBody", "ScriptAllowSameBody")]
        public bool AllowSameBody { get; set; }

        [LocalizedParameter("AllowExtendToCurves", "ScriptAllowExtendToCurves")]
        public bool AllowExtendToCurves { get; set; }

        /// <summary>
        /// Only Distance is set here. The five flags keep the C# default of false until a script
        /// sets them, so by default nothing is merged, trimmed or extended to curves.
        /// </summary>
        public FixExtendableSurfacesOptions()
        {
            Distance = DefaultMaxEdgeDistance;
        }
    }
}
