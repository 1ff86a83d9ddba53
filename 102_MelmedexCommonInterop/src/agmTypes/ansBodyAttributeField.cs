/*
 * Field indices 0 to 14, followed by a count member.
 */
namespace Melmedex.Common.Interop.agmTypes;
public enum ansBodyAttributeField
{
    THICKNESS_FIELD = 0,
    WINDING_FIELD = 1,
    TURNS_FIELD = 2,
    CS_LENGTH_FIELD = 3,
    CS_WIDTH_FIELD = 4,
    PCS_ID_FIELD = 5,
    CROSS_SECTION_FIELD = 6,
    OFFSET_TYPE_FIELD = 7,
    OFFSET_X_FIELD = 8,
    OFFSET_Y_FIELD = 9,
    FLUID_SOLID_FIELD = 10,
    ICE_OBJ_TYPE_FIELD = 11,
    PART_ID_FIELD = 12,
    CS_TYPE_FIELD = 13,
    ST_TYPE_FIELD = 14,
    /// <summary>
    /// Equals the number of fields above, so it can serve as an array length or loop bound; adding
    /// a field means raising it.
    /// </summary>
    N_BODY_ATTR_FIELDS = 15
}
