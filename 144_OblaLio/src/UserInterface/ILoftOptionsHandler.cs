using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The loft (blend) options a tool's options hold, as PullToolOptions gives them.
    /// </summary>
    public interface ILoftOptionsHandler
    {
        bool IsStraight { get; }

        bool IsPeriodic { get; }

        bool IsCenterLine { get; }

        /// <summary>Whether a centerline loft keeps its profiles normal to the centerline.</summary>
        bool NormalToCenterline { get; }

        bool IsLocalGuide { get; }

        bool IsClockIt { get; }

        bool IsTightSurfaceTolerance { get; }

        bool IsMergeWireCoedge { get; }

        bool IsSheetMetalBlend { get; }

        bool IsRotational { get; }

        ExtrudeType MergeType { get; set; }

        /// <summary>
        /// Called when a loft ends; allowFutureBlends leaves the blend choice open for the next one.
        /// </summary>
        void OnLoftEnd(bool allowFutureBlends);
    }
}
