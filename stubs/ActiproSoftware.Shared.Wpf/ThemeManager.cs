// Stand-in for the control suite's theme manager: the current theme's name, the theme names the code picks from,
// and the resource keys of themed styles. The stand-in ships no themed styles, so a style key is null.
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
        public static string CurrentTheme { get; set; } = ThemeName.MetroLight.ToString();

        public static bool AreNativeThemesEnabled { get; set; }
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
