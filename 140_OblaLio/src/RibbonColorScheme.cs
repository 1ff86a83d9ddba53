using System.Xml.Serialization;

namespace OblaLio
{
    public enum RibbonColorScheme
    {
        /// <summary>
        /// Blue is 0 and is therefore the default.
        /// </summary>
        Blue = 0,
        Black = 1,
        Silver = 2,
        White = 3,
        // The ribbon presentation's spelling of the first (default) scheme.
        Scheme1 = Blue,
    }
}
