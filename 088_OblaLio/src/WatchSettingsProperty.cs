using System.ComponentModel;
using System.Reflection;

namespace OblaLio
{
    /// <summary>
    /// Calls handler when one property of the user settings changes. settingsName is empty for
    /// a property of UserSettings itself, or names the settings object that holds the property
    /// ("SheetMetalSettings" for UserSettings.Default.SheetMetalSettings, dots for deeper ones).
    /// </summary>
    public class WatchSettingsProperty : WatchBase
    {
        private readonly string propertyName;
        private readonly PropertyChangedEventHandler handler;
        private INotifyPropertyChanged settings;

        public WatchSettingsProperty(string settingsName, string propertyName, PropertyChangedEventHandler handler)
        {
            this.propertyName = propertyName;
            this.handler = handler;

            settings = FindSettings(settingsName);
            if (settings != null)
            {
                settings.PropertyChanged += settings_PropertyChanged;
            }
        }

        /// <summary>
        /// While true, no watcher calls its handler: changes made meanwhile are not reported.
        /// </summary>
        public static bool IsSuppressed { get; set; }

        private static INotifyPropertyChanged FindSettings(string settingsName)
        {
            object settings = UserSettings.Default;
            if (!string.IsNullOrEmpty(settingsName))
            {
                foreach (string name in settingsName.Split('.'))
                {
                    PropertyInfo property = settings.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                    settings = property == null ? null : property.GetValue(settings, null);
                    if (settings == null)
                        return null;
                }
            }
            return settings as INotifyPropertyChanged;
        }

        private void settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsSuppressed || e.PropertyName != propertyName)
                return;
            handler(sender, e);
        }

        protected override void RemoveHandler()
        {
            if (settings != null)
            {
                settings.PropertyChanged -= settings_PropertyChanged;
                settings = null;
            }
        }
    }
}
