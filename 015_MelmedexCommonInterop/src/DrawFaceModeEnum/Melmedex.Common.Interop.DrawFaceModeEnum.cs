#pragma warning disable CS1591

namespace Melmedex.Common.Interop.DrawFaceModeEnum
{
    /// <summary>
    /// Specifies Draw Face Mode enum.
    /// </summary>
    public enum DSDrawFaceMode
    {
        /// <summary>
        /// Zero is the default value of this enum.
        /// </summary>
        eDrawFaceModeAuto = 0,

        eDrawFaceModeFront = 1,

        eDrawFaceModeBoth = 2,
    }
}
