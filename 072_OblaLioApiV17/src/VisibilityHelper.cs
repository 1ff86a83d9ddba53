using OblaLio.UserInterface;

namespace OblaLio.Api.V17
{
    /// <summary>
    /// Visibility of an object in an appearance context (as V19's): the context is a document
    /// object whose subject holds visual overrides.
    /// </summary>
    internal static class VisibilityHelper
    {
        public static bool? GetVisible(OblaLio.IHasVisibility eval, IAppearanceContext context)
        {
            var overrideContext = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            return AppearanceHelper.GetVisibleOverrideForSelf(eval, overrideContext, OblaLio.OverrideType.Appearance);
        }

        /// <summary>
        /// A null visible clears the override.
        /// </summary>
        public static void SetVisible(OblaLio.IHasVisibility eval, IAppearanceContext context, bool? visible)
        {
            var overrideContext = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            AppearanceHelper.SetVisibleOverrideForSelf(eval, visible, overrideContext, true);
        }

        public static bool IsVisible(OblaLio.IHasVisibility eval, IAppearanceContext context)
        {
            var overrideContext = (OblaLio.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
            return AppearanceHelper.IsVisible(eval, overrideContext);
        }
    }
}
