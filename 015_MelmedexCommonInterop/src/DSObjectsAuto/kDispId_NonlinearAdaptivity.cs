/*
 * Assigns int codes to nonlinear adaptivity members in separate numbered bands: 11–15, 21–38,
 * 41–46, 61–68, 81–84 and 101–110, with the values between bands left unnamed. Every value is
 * written out, so inserting or reordering members never shifts another member's number; only
 * editing a literal does. Casting an unnamed number such as 20 to this enum still succeeds, but
 * Enum.IsDefined returns false for it.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    public enum kDispId_NonlinearAdaptivity : int
    {
        DISPID_NonlinearAdaptivityGeometryDefineBy = 11,
        DISPID_NonlinearAdaptivityGeometrySelection = 12,
        DISPID_NonlinearAdaptivityComponentSelection = 13,
        DISPID_NonlinearAdaptivityHasValidGeoSelection = 14,
        DISPID_NonlinearAdaptivityAddedAtRestart = 15,
        DISPID_NonlinearAdaptivityActionTypeDefineBy = 21,
        DISPID_NonlinearAdaptivityCriterionTypeDefineBy = 22,
        DISPID_NonlinearAdaptivityEnergyCoefficient = 23,
        DISPID_NonlinearAdaptivityNumContactElements = 24,
        DISPID_NonlinearAdaptivityCoordinateSystem = 25,
        DISPID_NonlinearAdaptivityCoordinateX = 26,
        DISPID_NonlinearAdaptivityCoordinateY = 27,
        DISPID_NonlinearAdaptivityCoordinateZ = 28,
        DISPID_NonlinearAdaptivityXYZRange = 29,
        DISPID_NonlinearAdaptivitySkewnessCoefficient = 30,
        DISPID_NonlinearAdaptivityShapeCornerAngle = 31,
        DISPID_NonlinearAdaptivityShapeAspectRatio = 32,
        DISPID_NonlinearAdaptivityShapeParallelDeviation = 33,
        DISPID_NonlinearAdaptivityOptionTypeDefineBy = 34,
        /// <summary>
        /// The three Has flags at 35–37 follow the three shape values at 31–33 in the same order:
        /// corner angle, aspect ratio, parallel deviation.
        /// </summary>
        DISPID_NonlinearAdaptivityHasCornerAng = 35,
        DISPID_NonlinearAdaptivityHasAspectRat = 36,
        DISPID_NonlinearAdaptivityHasParallelDev = 37,
        DISPID_NonlinearAdaptivityJacobianRatio = 38,
        DISPID_NonlinearAdaptivityUpdateTypeDefineBy = 41,
        DISPID_NonlinearAdaptivityRecurrenceRate = 42,
        DISPID_NonlinearAdaptivityNumSpacedPoints = 43,
        DISPID_NonlinearAdaptivitySpecifyTimeRange = 44,
        DISPID_NonlinearAdaptivityTimeStart = 45,
        DISPID_NonlinearAdaptivityTimeEnd = 46,
        DISPID_NonlinearAdaptivitySuppressed = 61,
        DISPID_NonlinearAdaptivityImages = 62,
        DISPID_NonlinearAdaptivityAddImage = 63,
        DISPID_NonlinearAdaptivityAddComment = 64,
        DISPID_NonlinearAdaptivityComments = 65,
        DISPID_NonlinearAdaptivityAddFigure = 66,
        DISPID_NonlinearAdaptivityFigures = 67,
        DISPID_NonlinearAdaptivitySourceType = 68,
        DISPID_NonlinearAdaptivityCanParameterize = 81,
        DISPID_NonlinearAdaptivityParamNameByDispid = 82,
        DISPID_NonlinearAdaptivityUnitTypeByDispid = 83,
        DISPID_NonlinearAdaptivityUnitStringByDispid = 84,
        DISPID_NonlinearAdaptivityNumSequenceEntries = 101,
        DISPID_NonlinearAdaptivityLoadVariationChange = 102,
        DISPID_NonlinearAdaptivityActiveAtLoadStep = 103,
        /// <summary>
        /// The HexDom codes 104–110 repeat the option code 34 and the update group 41–46 in the
        /// same order. For example, RecurrenceRate 42 pairs with HexDomRecurrenceRate 106, and
        /// TimeEnd 46 pairs with 110.
        /// </summary>
        DISPID_NonlinearAdaptivityHexDomOptionTypeDefineBy = 104,
        DISPID_NonlinearAdaptivityHexDomUpdateTypeDefineBy = 105,
        DISPID_NonlinearAdaptivityHexDomRecurrenceRate = 106,
        DISPID_NonlinearAdaptivityHexDomNumSpacedPoints = 107,
        DISPID_NonlinearAdaptivityHexDomSpecifyTimeRange = 108,
        DISPID_NonlinearAdaptivityHexDomTimeStart = 109,
        DISPID_NonlinearAdaptivityHexDomTimeEnd = 110,
    }
}
