namespace Melmedex.Common.Interop.agmTypes
{
    /// <summary>
    /// 3D point type
    /// </summary>
    public enum ansFPointType
    {
        /// <summary>
        /// Zero, the default, is a construction point.
        /// </summary>
        ANS_CONSTRUCTION = 0,
        ANS_SPOT_WELD = 1,
        ANS_POINT_LOAD = 2,
    }
}
