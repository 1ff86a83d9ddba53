/*
 * Extra mesh source; Unknown is 0, then cyclic, path expansion, external file.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExtraMeshType
    {
        kDSExtraMeshTypeUnknown,
        kDSExtraMeshTypeCyclicExpansion,
        kDSExtraMeshTypePathExpansion,
        kDSExtraMeshTypeExternalFile
    }
}
