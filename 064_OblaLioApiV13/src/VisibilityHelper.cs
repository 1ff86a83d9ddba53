using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
	internal static class VisibilityHelper
	{
		/// <summary>
		/// Null means no interaction override is set for this object in the given context.
		/// </summary>
		public static bool? GetVisible(OblaLio.IHasVisibility eval, IAppearanceContext context)
		{
			var inner = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
			return AppearanceHelper.GetVisibleOverrideForSelf(eval, inner, OverrideType.Interaction);
		}

		public static void SetVisible(OblaLio.IHasVisibility eval, IAppearanceContext context, bool? visible)
		{
			var inner = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject) context);
			// Passing null clears the override instead of forcing a visibility.
			AppearanceHelper.SetVisibleOverrideForSelf(eval, visible, inner, true);
		}

		/// <summary>
		/// The resulting visibility after overrides, unlike GetVisible, which reports only the
		/// override itself.
		/// </summary>
		public static bool IsVisible(OblaLio.IHasVisibility eval, IAppearanceContext context)
		{
			var inner = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject)context);
			return AppearanceHelper.IsVisible(eval, inner);
		}
	}
}
