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
        // Its own value, since the options list enumerates the values and takes list positions for them.
        None = 7,
        // The preset generators of the newer ribbon (DotNetBarColorGeneratorFactory's canvas and base colours).
        ClassicBlue = 8,
        ClassicPurple = 9,
        ClassicGray = 10,
        DarkGray = 11,
        DarkBlue = 12,
        Office2016Blue = 13,
        // Last, so that the positions of the list, which leaves it out, stay the values.
        SingleColor = 14
    }
}
