/*
 * Box enclosure cushion: 0 non-uniform, 1 uniform, the only two values.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansEnclosureBoxShape
    {
        ANS_ENCLOSURE_BOX_NON_UNIFORM_CUSHION = 0,
        ANS_ENCLOSURE_BOX_UNIFORM_CUSHION = 1,
    }
}
