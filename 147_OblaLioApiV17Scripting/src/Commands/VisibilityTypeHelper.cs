/*
 * Converts between the scripting VisibilityType and the internal VisType by matching Show, Hide
 * and AlwaysVisible by name. Any other value falls back to Show in both directions instead of
 * throwing, so these three values round-trip unchanged.
 */
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Commands
{
    [ScriptEnumConverter]
    internal static class VisibilityTypeHelper
    {
        public static VisType GetInternal(this VisibilityType vType)
        {
            switch (vType)
            {
                // An unlisted value, such as an out-of-range cast, becomes VisType.Show.
                default:
                    return VisType.Show;
                case VisibilityType.Show:
                    return VisType.Show;
                case VisibilityType.Hide:
                    return VisType.Hide;
                case VisibilityType.AlwaysVisible:
                    return VisType.AlwaysVisible;
            }
        }

        public static VisibilityType GetExternal(this VisType vType)
        {
            switch (vType)
            {
                default:
                    return VisibilityType.Show;
                case VisType.Show:
                    return VisibilityType.Show;
                case VisType.Hide:
                    return VisibilityType.Hide;
                case VisType.AlwaysVisible:
                    return VisibilityType.AlwaysVisible;
            }
        }
    }
}
