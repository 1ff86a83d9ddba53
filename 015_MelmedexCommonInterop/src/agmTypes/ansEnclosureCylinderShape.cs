/*
 * Cylinder enclosure cushion, numbered like the box variant: 0 non-uniform, 1 uniform.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansEnclosureCylinderShape
    {
        ANS_ENCLOSURE_CYLINDER_NON_UNIFORM_CUSHION = 0,
        ANS_ENCLOSURE_CYLINDER_UNIFORM_CUSHION = 1,
    }
}
