using Melmedex.Toolkit.Wpf.Controls;
using System.Windows;

namespace Melmedex.Toolkit.Wpf.Styles.ResourceKeys
{
    /// <summary>
    /// Contains definitions for resource keys that reference themes, both built-in
    /// and externally loaded.
    /// </summary>
    public static class ThemeKeys
    {
        /// <inheritdoc cref="Styles.DefaultTheme"/>
        public static readonly ComponentResourceKey DefaultTheme = new(typeof(MelmedexToolkitResourceKey), "DefaultTheme");

        /// <inheritdoc cref="Styles.MelmedexLightTheme"/>
        public static readonly ComponentResourceKey MelmedexLightTheme = new(typeof(MelmedexToolkitResourceKey), "MelmedexLightTheme");

        /// <inheritdoc cref="Styles.MelmedexMediumTheme"/>
        public static readonly ComponentResourceKey MelmedexMediumTheme = new(typeof(MelmedexToolkitResourceKey), "MelmedexMediumTheme");

        /// <inheritdoc cref="Styles.MelmedexDarkTheme"/>
        public static readonly ComponentResourceKey MelmedexDarkTheme = new(typeof(MelmedexToolkitResourceKey), "MelmedexDarkTheme");
    }
}
