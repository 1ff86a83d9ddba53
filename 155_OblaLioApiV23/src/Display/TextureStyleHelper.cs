/*
 * Extension methods that convert between internal and public texture styles; each returns null for
 * null input and a new copy otherwise.
 */
using OblaLio.Api.V23.Display;

namespace OblaLio.Api.V23.Display
{
    internal static class TextureStyleHelper
    {
        public static TextureStyle ToExternal(this OblaLio.Display.TextureStyle style)
        {
            if ((object)style == null)
                return null;
            return new TextureStyle(style);
        }

        public static OblaLio.Display.TextureStyle ToInternal(this TextureStyle style)
        {
            return style == null ? null : style.GetInternalStyle();
        }
    }
}
