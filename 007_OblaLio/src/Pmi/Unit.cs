namespace OblaLio.Pmi
{
    /// <summary>
    /// The length unit of the product and manufacturing information a file carries. Undefined
    /// (None) stands for a file whose unit is not known.
    /// </summary>
    public enum Unit
    {
        Undefined,
        None = Undefined,
        Nanometer,
        Micrometer,
        Millimeter,
        Centimeter,
        Decimeter,
        Meter,
        Kilometer,
        Microinch,
        Mil,
        Inch,
        Foot,
        Mile,
    }
}
