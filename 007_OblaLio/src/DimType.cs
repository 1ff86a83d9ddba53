namespace OblaLio
{
    /// <summary>
    /// The kind of dimension a set of picks can be dimensioned with: the length of one pick, the
    /// distance between two picks, the angle between them, or the radius or diameter of a round pick.
    /// </summary>
    public enum DimType
    {
        Length,
        Linear,
        Angular,
        Radial,
        Radius = Radial,
        Diameter,
        LinearDimension = Linear,
        AngularDimension = Angular,
    }
}
