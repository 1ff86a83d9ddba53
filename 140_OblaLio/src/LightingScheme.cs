using System.Xml.Serialization;

namespace OblaLio
{
    public enum LightingScheme
    {
        /// <summary>
        /// Classic is 0, so an unset value means Classic, not Default.
        /// </summary>
        Classic = 0,
        Default = 1,
        Custom = 2,
        /// <summary>
        /// Body colours used as given, with no clamp of their value (087 GraphicsScene.SetBodyMaterial).
        /// </summary>
        SolidWorksTriad = 3,
        FourLight = 4,
        SixLight = 5,
    }
}
