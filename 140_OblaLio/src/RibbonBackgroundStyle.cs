using System.Drawing;
using System.Xml.Serialization;

namespace OblaLio
{
    public enum RibbonBackgroundStyle
    {
        /// <summary>
        /// Translucent is 0 and is therefore the default.
        /// </summary>
        Translucent = 0,
        Opaque = 1,
        Image = 2,
    }
}
