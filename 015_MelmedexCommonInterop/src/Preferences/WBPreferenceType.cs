/*
 * Lists the kinds of preference as integer codes.
 */
namespace Melmedex.Common.Interop.Preferences
{
    /// <summary>
    /// Enumeration types of a preference.
    /// </summary>
    public enum WBPreferenceType
    {
        /// <summary>
        /// Only NONE has an explicit value; the rest count up by one, so NUMBER is 1 and PASSWORD
        /// is 11, and inserting a member shifts every later value.
        /// </summary>
        PREFERENCE_TYPE_NONE = 0,
        PREFERENCE_TYPE_NUMBER,
        PREFERENCE_TYPE_STRING,
        PREFERENCE_TYPE_BOOLEAN,
        PREFERENCE_TYPE_ENUM,
        PREFERENCE_TYPE_SLIDER,
        PREFERENCE_TYPE_SPINBUTTON,
        PREFERENCE_TYPE_FILEOPEN,
        PREFERENCE_TYPE_FOLDEROPEN,
        PREFERENCE_TYPE_COLOR,
        PREFERENCE_TYPE_READONLY,
        PREFERENCE_TYPE_PASSWORD
    }

}
