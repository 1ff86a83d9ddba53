/*
 * Heat flux result form: kTotal is 0, kDirectional is 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSDeformationHeatFluxType
    {
        kTotal,
        kDirectional
    }
}
