/*
 * Size function choices: curvature and proximity, curvature, proximity, or fixed.
 */
namespace OblaLio.Api.V19.Analysis
{
    public enum SizeFunction
    {
        CurvatureAndProximity,
        Curvature,
        Proximity,
        Fixed
    }
}
