/*
 * Extension methods that convert between internal and public graphic styles; each returns null for
 * null input and a new copy otherwise.
 */
using OblaLio.Api.V23.Display;

namespace OblaLio.Api.V23.Display
{
    internal static class GraphicStyleHelper
    {
        public static GraphicStyle ToExternal(this OblaLio.Display.GraphicStyle style)
        {
            if ((object)style == null)
                return null;
            return new GraphicStyle(style);
        }

        public static OblaLio.Display.GraphicStyle ToInternal(this GraphicStyle style)
        {
            return style == null ? null : style.GetInternalStyle();
        }
    }
}
