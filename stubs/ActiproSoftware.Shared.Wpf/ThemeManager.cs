// Stand-in for the control suite's theme manager: the current theme's name, the theme names the code picks from,
// and the resource keys of themed styles. The stand-in ships no themed styles, so a style key is null.
using System;

namespace ActiproSoftware.Windows.Themes
{
    public enum ThemeName
    {
        Office2013Light,
        Office2013Dark,
        MetroLight,
        MetroDark
    }

    public static class ThemeManager
    {
        private static string _currentTheme = ThemeName.MetroLight.ToString();

        public static string CurrentTheme
        {
            get => _currentTheme;
            set
            {
                if (_currentTheme == value) return;
                _currentTheme = value;
                CurrentThemeChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        public static bool AreNativeThemesEnabled { get; set; }

        public static event EventHandler CurrentThemeChanged;
    }

    public static class SharedResourceKeys
    {
        public static object ScrollViewerStyleKey => null;
    }
}

namespace ActiproSoftware.Windows
{
    internal static class NamespaceMarker { }
}

namespace ActiproSoftware.Properties.Shared
{
    internal static class NamespaceMarker { }
}
