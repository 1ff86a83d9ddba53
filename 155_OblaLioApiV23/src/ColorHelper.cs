namespace OblaLio.Api.V23
{
    using System.Drawing;
    using OblaLio;

    /// <summary>
    /// Takes a public context and passes its unwrapped internal object to AppearanceHelper.
    /// </summary>
    static class ColorHelper
    {
        public static Color? GetColor(OblaLio.IHasColor hasColor, IAppearanceContext context)
        {
            // The cast throws InvalidCastException if the context does not derive from DocObject.
            // The name "context" is passed to Unwrap for argument errors.
            return OblaLio.UserInterface.AppearanceHelper.GetColorOverride(hasColor, (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context));
        }

        public static void SetColor(OblaLio.IHasColor hasColor, IAppearanceContext context, Color? color)
        {
            // AppearanceHelper.SetColor takes the color before the context, the reverse of this
            // method's parameter order.
            OblaLio.UserInterface.AppearanceHelper.SetColor(hasColor, color, (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context));
        }
    }
}
