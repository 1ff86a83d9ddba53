/*
 * FE integration type, explicitly full 0 and reduced 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSFEIntegrationTypeEnum
    {
        kFEFull = 0,
        kFEReduced
    }
}
