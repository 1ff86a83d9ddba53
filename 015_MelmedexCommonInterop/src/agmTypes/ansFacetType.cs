/*
 * Facet kinds 0 to 4: plain, text, text box and two wire-point selection kinds.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFacetType
    {
        ANS_FACET = 0,
        ANS_TEXT_FACET = 1,
        ANS_TEXT_BOX_FACET = 2,
        ANS_WIRE_POINT_SELECT = 3,
        ANS_WIRE_POINT_POSTSELECT = 4,
    }
}
