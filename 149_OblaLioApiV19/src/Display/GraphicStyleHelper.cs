/*
 * Extension methods convert between the internal display graphic style and its public wrapper,
 * passing null through unchanged both ways.
 */
namespace OblaLio.Api.V19.Display
{
    static class GraphicStyleHelper
    {
        public static GraphicStyle ToExternal(this OblaLio.Display.GraphicStyle style)
        {
            return style != null ? new GraphicStyle(style) : null;
        }

        public static OblaLio.Display.GraphicStyle ToInternal(this GraphicStyle style)
        {
            return style != null ? style.GetInternalStyle() : null;
        }
    }
}
