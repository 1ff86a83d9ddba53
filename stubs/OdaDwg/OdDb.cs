// Stand-in for the ODA DWG toolkit's OdDb namespace of drawing enums, as 052's glue (DwgOdaSub Module1) names them:
// text alignment (ConvertTextMode) and drawing units and measurement (GetScaleFactorToMeters). The values are the
// drawing format's codes (DXF group codes 72/73, $INSUNITS, $MEASUREMENT).
internal static class OdDb
{
    internal enum TextHorzMode
    {
        kTextLeft = 0,
        kTextCenter = 1,
        kTextRight = 2,
        kTextAlign = 3,
        kTextMid = 4,
        kTextFit = 5
    }

    internal enum TextVertMode
    {
        kTextBase = 0,
        kTextBottom = 1,
        kTextVertMid = 2,
        kTextTop = 3
    }

    internal enum UnitsValue
    {
        kUnitsUndefined = 0,
        kUnitsInches = 1,
        kUnitsFeet = 2,
        kUnitsMiles = 3,
        kUnitsMillimeters = 4,
        kUnitsCentimeters = 5,
        kUnitsMeters = 6,
        kUnitsKilometers = 7,
        kUnitsMicroinches = 8,
        kUnitsMils = 9,
        kUnitsYards = 10,
        kUnitsAngstroms = 11,
        kUnitsNanometers = 12,
        kUnitsMicrons = 13,
        kUnitsDecimeters = 14,
        kUnitsDekameters = 15,
        kUnitsHectometers = 16,
        kUnitsGigameters = 17,
        kUnitsAstronomical = 18,
        kUnitsLightYears = 19,
        kUnitsParsecs = 20,
        kUnitsUSSurveyFeet = 21,
        kUnitsUSSurveyInch = 22,
        kUnitsUSSurveyYard = 23,
        kUnitsUSSurveyMile = 24
    }

    internal enum MeasurementValue
    {
        kMetric = 1
    }
}
