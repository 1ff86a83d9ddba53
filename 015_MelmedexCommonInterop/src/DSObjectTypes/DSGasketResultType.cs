/*
 * Gasket result: normal 0, shear 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGasketResultType
    {
        kGasketNormal,
        kGasketShear
    }
}
