/*
 * Builds a tolerance zone for a feature at a given scale and returns a bool. The display bodies
 * come out through an out parameter. It also exposes a settable FCF, tooltip text and ResetCache.
 */
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Inference;
using OblaLio.Numeric;
using OblaLio.Commands;

namespace OblaLio.UserInterface
{
    public interface IGDTDecodingToleranceZone
    {
        IFeatureControlFrame FCF { get; set; }
        string TooltipText { get; }
        string TooltipTitle { get; }
        bool CreateToleranceZone(IFeature feature, double scale);

        void GetToleranceZoneBodies(out GDTToleranceZoneDisplayBodies displayBodies);
        void ResetCache();
    }
}
