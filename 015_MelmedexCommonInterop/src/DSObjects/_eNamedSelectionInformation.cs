/*
 * Selects which piece of a named selection's information is meant.
 */
namespace Melmedex.Common.Interop.DSObjects
{
    public enum _eNamedSelectionInformation
    {
        kSelectionName,
        kSelectionRefId,
        kAttachedElements,
        kAttachedNodes
    }
}
