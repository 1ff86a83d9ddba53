using OblaLio.UserInterface;
using SC = OblaLio;

namespace OblaLio.Api.V23
{
  internal static class VisibilityHelper
  {
    /// <summary>
    /// Returns the override set on the object itself within the given context; null means no
    /// override is set.
    /// </summary>
    public static bool? GetVisible(SC.IHasVisibility eval, IAppearanceContext context)
    {
      // The context must be a DocObject whose subject supports visual overrides; otherwise the
      // cast throws.
      var overrideContext = (SC.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
      return AppearanceHelper.GetVisibleOverrideForSelf(eval, overrideContext, SC.OverrideType.Appearance);
    }

    public static void SetVisible(SC.IHasVisibility eval, IAppearanceContext context, bool? visible)
    {
      var overrideContext = (SC.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
      AppearanceHelper.SetVisibleOverrideForSelf(eval, visible, overrideContext, true);
    }

    /// <summary>
    /// Gives the effective visibility in the context, taking overrides into account, rather than
    /// only the object's own override.
    /// </summary>
    public static bool IsVisible(SC.IHasVisibility eval, IAppearanceContext context)
    {
      var overrideContext = (SC.IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
      return AppearanceHelper.IsVisible(eval, overrideContext);
    }
  }
}
