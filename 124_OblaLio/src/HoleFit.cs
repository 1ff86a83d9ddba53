using System.ComponentModel;

namespace OblaLio
{
    /// <summary>
    /// The type converter controls how these values are shown and parsed as text.
    /// </summary>
    [TypeConverter(typeof(HoleFitConverter))]
    public enum HoleFit
    {
        Nominal,
        Close,
        Medium,
        Free
    }
}
