namespace Melmedex.Common.Interop.DSObjectsAuto
{
    /// <summary>
    /// These IDs are used to look up the interface methods defined in DSContactInfoTool.idl
    /// </summary>
    public enum kDispId_ContactInfoTool
    {
        /// <summary>
        /// Values here are written in short hex, but they keep the same 0xA-based start as the
        /// longer-form enums.
        /// </summary>
        DISPID_ContactInfoToolAddComment            = 0xA,
        DISPID_ContactInfoToolComments              = 0xB,
        DISPID_ContactInfoToolUpdateInterval        = 0xC,
        DISPID_ContactInfoToolImages                = 0xD,
        DISPID_ContactInfoToolAddImage              = 0xE,
    }
}
