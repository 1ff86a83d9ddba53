namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit a mass is shown in; singular, plural and "...Mass" names are one value each.
    /// </summary>
    public enum MassType
    {
        Kilogram,
        Kilograms = Kilogram,
        KilogramMass = Kilogram,
        Gram,
        Grams = Gram,
        GramMass = Gram,
        Pound,
        Pounds = Pound,
        PoundMass = Pound,
        Ounce,
        Ounces = Ounce,
    }
}
