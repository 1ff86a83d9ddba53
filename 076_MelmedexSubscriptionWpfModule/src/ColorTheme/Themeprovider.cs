using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;

namespace Melmedex.Subscription.Wpf.Module.ColorTheme
{
    /// <summary>
    /// The window's colour theme: the system brushes the controls' styles draw with, dark where the user's apps
    /// theme is dark (the Personalize key's AppsUseLightTheme is 0), else the system's own.
    /// </summary>
    public class Themeprovider
    {
        private const string PersonalizeKey = @"Software\Microsoft\Windows\CurrentVersion\Themes\Personalize";

        public ResourceDictionary ColorTheme { get; }

        public Themeprovider()
        {
            ColorTheme = new ResourceDictionary();
            if (IsDark())
            {
                ColorTheme[SystemColors.WindowBrushKey] = new SolidColorBrush(Color.FromRgb(0x2B, 0x2B, 0x2B));
                ColorTheme[SystemColors.ControlBrushKey] = new SolidColorBrush(Color.FromRgb(0x3C, 0x3C, 0x3C));
                ColorTheme[SystemColors.WindowTextBrushKey] = Brushes.White;
                ColorTheme[SystemColors.ControlTextBrushKey] = Brushes.White;
            }
            else
            {
                ColorTheme[SystemColors.WindowBrushKey] = SystemColors.WindowBrush;
                ColorTheme[SystemColors.ControlBrushKey] = SystemColors.ControlBrush;
                ColorTheme[SystemColors.WindowTextBrushKey] = SystemColors.WindowTextBrush;
                ColorTheme[SystemColors.ControlTextBrushKey] = SystemColors.ControlTextBrush;
            }
        }

        private static bool IsDark()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(PersonalizeKey))
            {
                return key?.GetValue("AppsUseLightTheme") is int light && light == 0;
            }
        }
    }
}
