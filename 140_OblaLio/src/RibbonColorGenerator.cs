using System.Xml.Serialization;

namespace OblaLio
{
    public enum RibbonColorGenerator
    {
        /// <summary>
        /// Custom is 5, after the preset colour generators.
        /// </summary>
        OblaLioBlue = 0,
        OblaLioPurple = 1,
        FadedBlue = 2,
        DarkGrey = 3,
        Charcoal = 4,
        Custom = 5,
        /// <summary>
        /// The generator used when the stored colours cannot be read; the options list enumerates this
        /// enum, so it takes the next value rather than an alias.
        /// </summary>
        Default = 6,
        // No generated ribbon colors: the default scheme (the cockpit appearance's choice outside an embedding).
        None = Default
    }
}
