/*
 * Line weight kinds: a numeric weight or named thick and thin patterns.
 */
namespace OblaLio.Api.V19
{
    public enum LineWeightType
    {
        Numeric, Thick, Thin, ThickThinThick, ThickMissingThick
    }
}
