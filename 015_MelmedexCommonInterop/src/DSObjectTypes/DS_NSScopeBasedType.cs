/*
 * Lists scope kinds; 0 means all, and the others are distinct powers of two.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DS_NSScopeBasedType
    {
        NS_AllBased = 0,
        NS_GeometryBased = 1,
        NS_MeshBased = 2,
        NS_PlyBased = 4,
        NS_ImportedTraceBased = 8,
    }
}
