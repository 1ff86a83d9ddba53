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
        /// <summary>
        /// Glass off, with the ribbon image where one is shown (MainForm).
        /// </summary>
        NoGlass = 3,
        /// <summary>
        /// Glass off and no image: a plain light grey ribbon (MainForm).
        /// </summary>
        LightGray = 4,
        /// <summary>
        /// The ribbon image darkened, under black window captions (MainForm).
        /// </summary>
        DarkenedImage = 5,
    }
}
