/*
 * Exclusion participant: include is 0, exclude is 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExclusionParticipantType
    {
        kIncludeExclusion,
        kExcludeExclusion
    }
}
