/*
 * Numbers the parameters of a boundary layer mesh control, from 0 to 8.
 */
namespace OblaLio
{
    public enum AnalysisMeshBoundaryLayersControlParameterType
    {
        InflationOptions = 0,
        TransitionRatio = 1,
        MaxLayers = 2,
        GrowthRate = 3,
        NumLayers = 4,
        FirstLayerHeight = 5,
        FirstAspectRatio = 6,
        AspectRatio = 7,
        MaxThickness = 8
    }
}
