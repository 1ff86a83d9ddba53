/*
 * Extension methods that forward to the static lookups of
 * AutoPlacementAlongAxisToolOptionsPanelGroup, so spacing names, type values and slider positions
 * can be converted by calling directly on a string or int.
 */
namespace OblaLio.UserInterface
{
    static class ExplodeSpacingExtensions
    {
        internal static ExplodeSpacingType ExplodeSpacingType(this string str)
        {
            return AutoPlacementAlongAxisToolOptionsPanelGroup.GetExplodeSpacingTypeByName(str);
        }

        internal static string ExplodeSpacingTypeName(this int value)
        {
            return AutoPlacementAlongAxisToolOptionsPanelGroup.GetExplodeSpacingTypeName(value);
        }

        /// <summary>
        /// Treats the int as a slider position; out-of-range positions get the lookup's fallback
        /// value.
        /// </summary>
        internal static int ExplodeSpacingValue(this int sliderValue)
        {
            return AutoPlacementAlongAxisToolOptionsPanelGroup.GetExplodeSpacingValueBySpacingSliderValue(sliderValue);
        }

        internal static int SpacingSliderValue(this int explodeSpacingValue)
        {
            return AutoPlacementAlongAxisToolOptionsPanelGroup.GetSpacingSliderValueByExplodeSpacingValue(explodeSpacingValue);
        }
    }
}
