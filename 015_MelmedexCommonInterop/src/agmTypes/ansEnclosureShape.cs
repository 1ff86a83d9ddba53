/*
 * Enclosure shape, 0 to 3: box, sphere, cylinder or user-defined; box is the default.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansEnclosureShape
    {
        ANS_ENCLOSURE_BOX = 0,
        ANS_ENCLOSURE_SPHERE = 1,
        ANS_ENCLOSURE_CYLINDER = 2,
        ANS_ENCLOSURE_USER_DEFINED = 3,
    }
}
