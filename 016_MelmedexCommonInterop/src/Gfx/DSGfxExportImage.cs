/*
 * Defines the option enums and the settings struct for exporting a graphics image, plus an
 * error-code enum; each enum starts at 0, which is its default.
 */
namespace Melmedex.Common.Interop.Gfx
{
    public enum DSGfxExportImageBackgroundType
    {
        eDSGfxExportImageBackgroundType_Current = 0,
        eDSGfxExportImageBackgroundType_White = 1,
    }
    
    public enum DSGfxExportImageErrorCode
    {
        /// <summary>
        /// Zero is both the success code and the default, so an unset DSGfxExportImageErrorCode
        /// reads as NoErrors.
        /// </summary>
        eDSGfxExportImageErrorCode_NoErrors = 0,
        eDSGfxExportImageErrorCode_CurrentGraphicsFlagConflict = 1,
        eDSGfxExportImageErrorCode_InternalSetupError = 2,
        eDSGfxExportImageErrorCode_CouldNotWriteImageToFile = 3,
        eDSGfxExportImageErrorCode_OffscreenGraphicsContextSetupError = 4,
        eDSGfxExportImageErrorCode_InvalidViewportIndex = 5,
        eDSGfxExportImageErrorCode_NoTargetObject = 6,
        eDSGfxExportImageErrorCode_InvalidDimensions = 7,
    }
    
    public enum DSGfxExportImageResolutionType
    {
        eDSGfxExportImageResolutionType_Normal = 0,
        eDSGfxExportImageResolutionType_Enhanced = 1,
        eDSGfxExportImageResolutionType_High = 2,
    }
    
    /// <summary>
    /// With no StructLayout attribute the struct uses sequential layout, so field order is its
    /// memory order; the three short fields are 16-bit values.
    /// </summary>
    public struct DSGfxExportImageSettings
    {
        public short vbUseCurrentGraphicsDisplay;
        
        public short vbShowLegend;
        
        public short vbAppendGraph;
        
        public DSGfxExportImageResolutionType resolutionType;
        
        public DSGfxExportImageBackgroundType backgroundType;
        
        public double fontMagnification;
        
        public int width;
        
        public int height;
    }
}
