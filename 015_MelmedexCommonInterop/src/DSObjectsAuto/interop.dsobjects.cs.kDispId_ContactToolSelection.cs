/*
 * Gives the ten members of kDispId_ContactToolSelection the int values 1 through 10. They start at
 * 1 rather than at 0x0A as the other enums do, and no value is 0.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    // These IDs are used to look up the interface methods defined in DSContactTool.idl
    public enum kDispId_ContactToolSelection
    {
        /// <summary>
        /// Odd values are the Filter members, and each following even value is the matching
        /// setting. A setting is therefore its filter plus one, for example 3 and 4 for contact
        /// type.
        /// </summary>
        DISPID_ContactToolSelectionFilterSuppression = 0x00000001,
        DISPID_ContactToolSelectionSuppressed = 0x00000002,
        DISPID_ContactToolSelectionFilterContactType = 0x00000003,
        DISPID_ContactToolSelectionContactType = 0x00000004,
        DISPID_ContactToolSelectionFilterContactSetting = 0x00000005,
        DISPID_ContactToolSelectionContactSetting = 0x00000006,
        DISPID_ContactToolSelectionFilterContactFormulation = 0x00000007,
        DISPID_ContactToolSelectionContactFormulation = 0x00000008,
        DISPID_ContactToolSelectionFilterContactInitialEffect = 0x00000009,
        /// <summary>
        /// There is no trailing comma here, so appending a member requires adding one first.
        /// </summary>
        DISPID_ContactToolSelectionContactInitialEffect = 0x0000000A
    }
}
