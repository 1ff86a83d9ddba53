/*
 * External enhanced model kind: layered section 0, material 1, assembled layered section 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExternalEnhancedModelType
    {
        kEXTERNAL_ENHANCEDMODEL_LAYEREDSECTION = 0,
        kEXTERNAL_ENHANCEDMODEL_MATERIAL = 1,
        kEXTERNAL_ENHANCEDMODEL_ASSEMBLEDLAYEREDSECTION = 2,
    }
}
