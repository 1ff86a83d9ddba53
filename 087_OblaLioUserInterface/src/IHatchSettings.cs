/*
 * Contract for hatch settings: angle and phase per design body, spacing limits and fill display
 * per nominal body, global scale and flags, and a pair of methods that produce and record hatch
 * values for a body on a plane.
 */
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public interface IHatchSettings
    {
        double GenerateHatchAngle(IDesignBody body);
        double GenerateHatchPhase(IDesignBody body);
        /// <summary>
        /// Every hatch value comes back through out parameters, so an implementation must assign
        /// all eight of them on each return path, including when it returns false.
        /// </summary>
        bool GenerateHatchCosmetics(INominalBody nomBody, IPlane plane, out bool exclude, out bool ignoreHatchLines, out double angle, out double spacing, out double phase, out bool shouldWrite, out bool initialization);
        void RecordHatchCosmeticsUsed(INominalBody nomBody, IPlane plane, bool exclude, bool ignoreHatchLines, double angle, double spacing, double phase);
        bool HatchCoincidentFaces { get; }
        double MinimumHatchSpacing(INominalBody nomBody);
        double MaximumHatchSpacing(INominalBody nomBody);
        double Scale { get; }
        bool ShowEdgeIntersections { get; }
        bool ShouldDisplayHatchFilling(INominalBody nomBody);
        bool TryGetBodyExclusionFromHatchingUpdateState(out ObjectId updateState);
        bool ExcludeBodyFromHatching(IDesignBody desBody);
        int DefaultHatchAlgorithmVersion { get; }
    }
}
