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
    }
}
