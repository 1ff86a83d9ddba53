using System.Windows;

using Melmedex.Toolkit.Wpf.Controls;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Keys to load styles defined for toolkit.
    /// </summary>
    public static class StyleKeys
    {
        /// <summary>
        /// Key for the Focus visual style.
        /// </summary>
        public static readonly ComponentResourceKey FocusVisualStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(FocusVisualStyleKey));

        /// <summary>
        /// Key for the titlebar buttons.
        /// </summary>
        public static readonly ComponentResourceKey TitleBarButtonStyleKey = new ComponentResourceKey(typeof(MelmedexToolkitResourceKey), nameof(TitleBarButtonStyleKey));
    }
}
