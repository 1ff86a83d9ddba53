using System.Drawing;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The visibility and colour calls of <see cref="AppearanceHelper"/> as methods of the object.
    /// Given no overrider, the overrides found on the object's own parents are used
    /// (<see cref="AppearanceHelper.GetEvaluationParentWithOverrides"/>), as AppearanceHelper.GetColor(IHasColor) does;
    /// an overrider given as null means no overrides.
    /// </summary>
    public static class AppearanceExtensions
    {
        public static bool IsVisible(this IHasVisibility eval)
        {
            return AppearanceHelper.IsVisible(eval, AppearanceHelper.GetEvaluationParentWithOverrides(eval));
        }

        public static bool IsVisible(this IHasVisibility eval, IHasVisualOverride overrider)
        {
            return AppearanceHelper.IsVisible(eval, overrider);
        }

        /// <summary>
        /// Null when no override says anything about the visibility.
        /// </summary>
        public static bool? GetVisibleOverride(this IHasVisibility eval)
        {
            return AppearanceHelper.GetVisibleOverride(eval, AppearanceHelper.GetEvaluationParentWithOverrides(eval));
        }

        /// <summary>
        /// Null when no override of the given kind says anything about the visibility.
        /// </summary>
        public static bool? GetVisibleOverride(this IHasVisibility eval, IHasVisualOverride overrider, OverrideType overrideType)
        {
            return AppearanceHelper.GetVisibleOverride(eval, overrider, overrideType);
        }

        /// <summary>
        /// Null clears the visibility.
        /// </summary>
        public static void SetVisible(this IHasVisibility eval, bool? visible)
        {
            AppearanceHelper.SetVisible(eval, visible, AppearanceHelper.GetEvaluationParentWithOverrides(eval));
        }

        public static Color GetColor(this IHasColor hasColor)
        {
            return AppearanceHelper.GetColor(hasColor);
        }

        public static Color GetColor(this IHasColor hasColor, IHasVisualOverride overrider)
        {
            return AppearanceHelper.GetColor(hasColor, overrider);
        }

        /// <summary>
        /// Null when no override colour is set.
        /// </summary>
        public static Color? GetColorOverride(this IHasColor hasColor)
        {
            return AppearanceHelper.GetColorOverride(hasColor, AppearanceHelper.GetEvaluationParentWithOverrides(hasColor));
        }

        public static Color? GetColorOverride(this IHasColor hasColor, IHasVisualOverride overrider)
        {
            return AppearanceHelper.GetColorOverride(hasColor, overrider);
        }

        /// <summary>
        /// The overrides come before the colour here; null clears the colour.
        /// </summary>
        public static void SetColor(this IHasColor hasColor, IHasVisualOverride overrides, Color? color)
        {
            AppearanceHelper.SetColor(hasColor, color, overrides);
        }

        /// <summary>
        /// As SetColor(overrides, color), in AppearanceHelper.SetColor's order: the colour first.
        /// </summary>
        public static void SetColor(this IHasColor hasColor, Color? color, IHasVisualOverride overrides)
        {
            AppearanceHelper.SetColor(hasColor, color, overrides);
        }

        public static ILineStyle GetLineStyle(this IHasLayer layered, IHasVisualOverride overrider)
        {
            return AppearanceHelper.GetLineStyle(layered, overrider);
        }

        public static LineWeight GetLineWeight(this IHasLayer layered, IHasVisualOverride overrider, bool fallbackToLayer)
        {
            return AppearanceHelper.GetLineWeight(layered, overrider, fallbackToLayer);
        }
    }
}
