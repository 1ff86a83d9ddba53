/*
 * Two skin profile selection modes, 0 and 1; 0 is the default value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFSkinProfileSelType
    {
        ANS_SKINPROFILE_SYRIRANCE = 0,
        ANS_SKINPROFILE_INDIVIDUAL = 1,
    }
}
