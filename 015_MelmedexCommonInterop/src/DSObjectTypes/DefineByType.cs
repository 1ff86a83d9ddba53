/*
 * Lists ways a quantity is defined; members 0 to 2 have complex counterparts at 6 to 8, so each
 * pair differs by 6.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DefineByType
    {
        kComponents = 0,
        kGeometry = 1,
        kNormalTo = 2,
        kComponentX = 3,
        kComponentY = 4,
        kComponentZ = 5,
        kComplexComponents = 6,
        kComplexGeometry = 7,
        kComplexNormalTo = 8,
        kMeridionalTangent = 9,
        kCircumferentialTangent = 10,
    }
}
