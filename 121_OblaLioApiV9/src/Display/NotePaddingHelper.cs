/*
 * Extension that copies an internal display padding into the public NotePadding.
 */
namespace OblaLio.Api.V9.Display
{
    internal static class NotePaddingHelper
    {
        public static NotePadding ToExternal(this OblaLio.Display.NotePadding padding)
        {
            return new NotePadding(padding);
        }
    }
}
