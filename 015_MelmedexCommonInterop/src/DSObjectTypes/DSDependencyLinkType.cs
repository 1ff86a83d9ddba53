/*
 * Dependency links use bits 1, 2, 4 and 8, so combinations stay distinguishable.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDependencyLinkType
    {
        kDSDependencyUnknown,
        kScoping = 1,
        kStateValidation = 2,
        kStateSolution = 4,
        kStateSuppression = 8,
    }
}
