namespace OblaLio.Api.V23
{
    /// <summary>
    /// The kind of quantity a dimension value measures (Units.GetMeasurementUnit picks the unit by it).
    /// V13's members in V13's order (Count is what Group reports for a count or unitless named value),
    /// then Unitless, which V19 and V23's parameters and named selections report for a value that has no unit.
    /// </summary>
    public enum DimensionType
    {
        Linear,
        Diametric,
        Radial,
        Arc,
        Area,
        Volume,
        Mass,
        Angular,
        Count,
        Unitless,
        // The names SyreNor's parameters spell: the dimension kinds above again; a gap is a plain
        // number, as SyreNor sends it (eDimensionlessDouble).
        DistanceDimension = Linear,
        DiameterDimension = Diametric,
        RadiusDimension = Radial,
        AngleDimension = Angular,
        CountDimension = Count,
        GapDimension = Unitless,
        // The names SyreNor's parameter transfer spells: an angle, a length and a count (its value
        // is sent as a whole number) are the kinds above; a plane angle, sent as its model value
        // and not bounded to a turn, is a kind of its own, numbered after Unitless.
        Angle = Angular,
        Length = Linear,
        Numeric = Count,
        PlaneAngle = 10,
        // The names the DimensionEditor add-in spells: a radius, a diameter and a value with no unit
        // are the kinds above; it lists Distance beside Length as a case of its own, so Distance is a
        // kind of its own, numbered after PlaneAngle.
        Radius = Radial,
        Diameter = Diametric,
        Dimensionless = Unitless,
        Distance = 11,
        // The names the Melmedex connector spells: a distance on an edge is a length, an angle
        // between axes an angle, a dimensionless value one with no unit; it lists a distance on a
        // sketch axis and a distance from a point beside the distance on an edge as cases of their
        // own, so they are kinds of their own, numbered after Distance.
        DistanceOnEdge = Linear,
        AngleBetweenAxes = Angular,
        DimensionlessValue = Unitless,
        DistanceOnSketchAxis = 12,
        DistanceFromPoint = 13
    }
}
