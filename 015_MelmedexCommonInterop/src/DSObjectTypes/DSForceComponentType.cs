/*
 * Force component source: none 0, support, contact and coupling 1 to 3, total 4.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSForceComponentType
    {
        NONE_FC = 0,
        SUPPORT_FC = 1,
        CONTACT_FC = 2,
        COUPLING_FC = 3,
        TOTAL_FC = 4
    }
}
