/*
 * Kinds of surface finish parameter; Unknown comes first, so the default zero value is Unknown.
 */
namespace OblaLio.Api.V19
{
    public enum SurfaceFinishParameterType
    {
        Unknown,
        RoughnessValue,
        MinimumRoughnessValue,
        MinimumMaterialRemoval,
        ProductionMethod,
        AlternateRoughnessValue,
        AlternateRoughnessValue2,
        AlternateRoughnessValue3,
        DirectionOfLay
    }
}
