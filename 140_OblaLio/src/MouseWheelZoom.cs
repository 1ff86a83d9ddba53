using System.Xml.Serialization;

namespace OblaLio
{
    public enum MouseWheelZoom
    {
        /// <summary>
        /// ZoomDefault is 0, so unset settings use it.
        /// </summary>
        ZoomDefault = 0,
        ZoomInSpinPanZoom = 1,
        ZoomAlways = 2,
        Default = ZoomDefault,
        OnlyWhenOrbitingPanningOrZooming = ZoomInSpinPanZoom,
        Always = ZoomAlways,
        Zooms = ZoomAlways,
        /// <summary>
        /// 087 GraphicsScene's spellings: the wheel zooms in orbit and select too (ZoomInSpinPanZoom),
        /// or whenever Control is not held (ZoomAlways).
        /// </summary>
        ZoomWhenNotOrbiting = ZoomInSpinPanZoom,
        ZoomWhenRollerOnly = ZoomAlways,
    }
}
