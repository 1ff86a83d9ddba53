/*
 * Maps the internal dimension tolerance type to the public ToleranceFormat that DimensionCallout
 * reports, member to member of the same name for the seven listed kinds.
 */
namespace OblaLio.Api.V19
{
    internal static class DimensionalToleranceStyleHelper
    {
        public static ToleranceFormat ToExternal(this DimensionToleranceType type)
        {
            switch (type)
            {
                case DimensionToleranceType.None: return ToleranceFormat.None;
                case DimensionToleranceType.Basic: return ToleranceFormat.Basic;
                case DimensionToleranceType.StackedLimits: return ToleranceFormat.StackedLimits;
                case DimensionToleranceType.StackedTolerances: return ToleranceFormat.StackedTolerances;
                case DimensionToleranceType.PlusMinus: return ToleranceFormat.PlusMinus;
                case DimensionToleranceType.Minimum: return ToleranceFormat.Minimum;
                case DimensionToleranceType.Maximum: return ToleranceFormat.Maximum;
                // Any other value becomes None rather than throwing, so it reads the same as
                // having no tolerance.
                default: return ToleranceFormat.None;
            }
        }
    }
}
