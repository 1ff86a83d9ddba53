namespace Melmedex.Common.Interop.Preferences
{
    /// <summary>
    /// Enumeration types of a Dispatch ID for a preference.
    /// </summary>
    public enum kDispId_Preference
    {
        /// <summary>
        /// Fixed at 3 to match a dispatch ID on the native side, so it must not be renumbered.
        /// </summary>
        DISPID_PreferenceValue = 3,
    }
}
