/*
 * Holds int codes 11–23 for plastic heating members in one gapless run. Since every value is
 * explicit, casting DISPID_PlasticHeatingComment to int gives 11.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_PlasticHeating : int
    {
        DISPID_PlasticHeatingComment = 11,
        DISPID_PlasticHeatingSuppressed = 12,
        DISPID_PlasticHeatingGeometryDefineBy = 13,
        DISPID_PlasticHeatingGeometrySelection = 14,
        DISPID_PlasticHeatingComponentSelection = 15,
        DISPID_PlasticHeatingHeatRateCoefficient = 16,
        DISPID_PlasticHeatingAddComment = 17,
        DISPID_PlasticHeatingAddFigure = 18,
        DISPID_PlasticHeatingImages = 19,
        DISPID_PlasticHeatingAddImage = 20,
        /// <summary>
        /// The three ByDispid codes 21–23 close the run in the order unit type, unit string,
        /// parameter name.
        /// </summary>
        DISPID_PlasticHeatingUnitTypeByDispid = 21,
        DISPID_PlasticHeatingUnitStringByDispid = 22,
        DISPID_PlasticHeatingParamNameByDispid = 23,
    }
}
