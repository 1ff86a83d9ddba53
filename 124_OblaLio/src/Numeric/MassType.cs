namespace OblaLio.Numeric
{
    /// <summary>
    /// The unit a mass is shown in; singular, plural and "...Mass" names are one value each, as
    /// are the force-based names the scripting API gives its imperial pounds and ounces
    /// (lbf_sec2_in, ozf_sec2_in).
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
        Imperial_Pound = Pound,
        PoundMass = Pound,
        lbf_sec2_in = Pound,
        Ounce,
        Ounces = Ounce,
        Imperial_Ounce = Ounce,
        ozf_sec2_in = Ounce,
        Mass = Kilogram,
        Metric = Kilogram,
    }
}
