using System.Xml.Serialization;

namespace OblaLio
{
    public enum MultiTouchStyle
    {
        /// <summary>
        /// Default is 0.
        /// </summary>
        Default = 0,
        Alternative = 1,
        // The options page's spellings: the program's own style is the default, the other the alternative.
        OblaLio = Default,
        Respec = Alternative,
    }
}
