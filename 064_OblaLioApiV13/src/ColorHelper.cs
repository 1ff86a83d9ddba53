using System.Drawing;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Colour overrides of an object in an appearance context. The context must be a DocObject
    /// whose unwrapped subject implements IHasVisualOverride.
    /// </summary>
    internal static class ColorHelper
    {
        public static void SetColor(OblaLio.IHasColor hasColor, IAppearanceContext context, Color? color)
        {
            OblaLio.IHasVisualOverride overrideSubject = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            OblaLio.UserInterface.AppearanceHelper.SetColor(hasColor, color, overrideSubject);
        }
    }
}
