/*
 * Fatigue method: narrow band 0, Steinberg 1, Wirsching 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFatigueToolMethodSelection
    {
        kNarrowBand = 0,
        kSteinberg,
        kWirsching
    }
}
