/*
 * Chooses whether dependency iteration covers all, descendants or ancestors.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum DSDependencyIteratorType
    {
        kDependencyIteratorAll,
        kDependencyIteratorDescendant,
        kDependencyIteratorAncestor
    }
}
