namespace OblaLio.Pmi
{
    /// <summary>
    /// The symbol before the tolerance value of an imported feature control frame: none (a plain
    /// number), diameter, spherical diameter, "S" with diameter, or square.
    /// </summary>
    public enum ToleranceValueType
    {
        NumericalValue,
        DiamerSymbol,
        FirstValue = DiamerSymbol,
        Diameter = DiamerSymbol,
        SphericalDiamerSymbol,
        SpherialRadiusSymbol,
        SphericalSymbol = SpherialRadiusSymbol,
        SquareSymbol,
        None = NumericalValue,
        SphericalDiameter = SphericalDiamerSymbol,
        SphericalRadius = SpherialRadiusSymbol,
    }
}
