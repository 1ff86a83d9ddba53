using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The loft options a script gives (the scripting API's LoftOptions copied in), for a
    /// LoftAggregator made outside the pull tool: each option is set once, nothing is remembered
    /// when the loft ends.
    /// </summary>
    public class LoftOptionsScriptHandler : ILoftOptionsHandler
    {
        public bool IsStraight { get; set; }

        public bool IsPeriodic { get; set; }

        public bool IsCenterLine { get; set; }

        /// <summary>Whether a centerline loft keeps its profiles normal to the centerline.</summary>
        public bool NormalToCenterline { get; set; }

        public bool IsLocalGuide { get; set; }

        public bool IsClockIt { get; set; }

        public bool IsTightSurfaceTolerance { get; set; }

        public bool IsMergeWireCoedge { get; set; }

        public bool IsSheetMetalBlend { get; set; }

        public bool IsRotational { get; set; }

        public ExtrudeType MergeType { get; set; }

        /// <summary>
        /// A script's options hold for its one loft: the merge type goes back to the default, as
        /// the pull tool's options do.
        /// </summary>
        public void OnLoftEnd(bool allowFutureBlends)
        {
            MergeType = ExtrudeType.Default;
        }
    }
}
