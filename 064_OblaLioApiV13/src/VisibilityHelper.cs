using OblaLio.UserInterface;

namespace OblaLio.Api.V13
{
	internal static class VisibilityHelper
	{
		public static void SetVisible(OblaLio.IHasVisibility eval, IAppearanceContext context, bool? visible)
		{
			var inner = (IHasVisualOverride)DocObject.Unwrap("context", (DocObject) context);
			// Passing null clears the override instead of forcing a visibility.
			AppearanceHelper.SetVisibleOverrideForSelf(eval, visible, inner, true);
		}
	}
}
