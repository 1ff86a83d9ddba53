namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // These IDs are used to look up the interface methods defined in DSContactTool.idl
    public enum kDispId_ContactTool
    {
        /// <summary>
        /// Dispatch IDs for contact tool members. Scoping entries use widely spaced values from
        /// 0x14 up to 0x10E, and every unused number between them stays reserved.
        /// </summary>
        DISPID_ContactToolAddComment = 0x0000000A,
        DISPID_ContactToolAddResult = 0x0000000B,
        DISPID_ContactToolAddFigure = 0x0000000C,
        DISPID_ContactToolComment = 0x0000000D,
        DISPID_ContactToolFigure = 0x0000000E,
        DISPID_ContactToolResult = 0x0000000F,
        DISPID_ContactToolResultChart = 0x00000010,
        DISPID_ContactToolAddResultChart = 0x00000011,
        DISPID_ContactToolResultTable = 0x00000012,
        DISPID_ContactToolAddResultTable = 0x00000013,
        DISPID_ContactToolScopingMethod = 0x00000014,
        DISPID_ContactToolGeometrySelection = 0x0000001E,
        DISPID_ContactToolContactSideScoping = 0x00000023,
        DISPID_ContactToolNumScopingContacts = 0x000000F0,
        DISPID_ContactToolGetScopingContact = 0x000000F5,
        DISPID_ContactToolScopedContactActive = 0x000000FA,
        DISPID_ContactToolAddScopedContact = 0x000000FF,
        DISPID_ContactToolRemoveScopedContact = 0x00000100,
        DISPID_ContactToolScopedContactSide = 0x0000010E,

        /// <summary>
        /// This defaults to true, going by its own comment.
        /// </summary>
        DISPID_ContactToolOperateOnSelection = 0x0000012E, // Whether or not to operate contact tool on selection in scoping. Valid values are true (default), false.
        /// <summary>
        /// 1 applies the default scoping on a toolbar push and 0 applies it on a simple action.
        /// </summary>
        DISPID_ContactToolApplyDefaultScoping = 0x0000012F,  // Set the default scoping to operate on a toolbar push (1) or simple action (0).
        DISPID_ContactToolVerifyToolScoping = 0x00000130,

        DISPID_ContactToolOperateOnContactList  = 0x00000131,  // toolbar button: or "h/w Contact list vs toolbar button""

        DISPID_ContactToolImages = 0x00000132,          //ripple foundation
        DISPID_ContactToolAddImage = 0x00000133,        //ripple foundation

    }
}
