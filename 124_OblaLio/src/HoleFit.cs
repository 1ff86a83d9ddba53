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
        Free,
        // The hole ribbon's spellings: the basic (nominal) size and the close, medium and free fits.
        Basic = Nominal,
        CloseFit = Close,
        MediumFit = Medium,
        FreeFit = Free
    }
}
