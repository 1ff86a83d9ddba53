/*
 * Numbers the settings of a pipe idealization from 10 to 25, one value each with no gaps. The
 * first six members have no PipeIdealization part after DISPID_, unlike the ten that follow from
 * 16 on.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PipeIdealization
    {
        DISPID_AllSectionDeformation = 10,
        DISPID_RadialExpansion = 11,
        DISPID_Ovalization = 12,
        DISPID_Warping = 13,
        DISPID_ShellRotationA = 14,
        DISPID_ShellRotationT = 15,
        DISPID_PipeIdealizationGeometryDefineBy = 16,
        DISPID_PipeIdealizationGeometrySelection = 17,
        DISPID_PipeIdealizationComponentSelection = 18,
        DISPID_PipeIdealizationHasValidGeoSelection = 19,
        DISPID_PipeIdealizationSuppressed = 20,
        DISPID_PipeIdealizationFormulation = 21,
        DISPID_PipeIdealizationGrowElementsBy = 22,
        DISPID_PipeIdealizationFactor = 23,
        DISPID_PipeIdealizationNumElements = 24,
        DISPID_PipeIdealizationLength = 25
    }
}
