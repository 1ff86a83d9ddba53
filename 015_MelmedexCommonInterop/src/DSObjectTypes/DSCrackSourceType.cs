/*
 * Where a crack comes from: 0 unknown, 1 native, 2 external.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCrackSourceType
    {
        DSCrackSourceTypeUnknown,
        DSCrackSourceTypeNative,
        DSCrackSourceTypeExternal,
    }
}
