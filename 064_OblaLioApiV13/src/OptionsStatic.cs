using System;
using System.ComponentModel;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// The remote side of the options' SettingChanged events: one forwarder a setting name.
    /// </summary>
    internal class OptionsStatic : RemoteStatic
    {
        private static OptionsStatic instance;

        public static OptionsStatic Instance
        {
            get { return instance ?? (instance = SingleCall.Create<OptionsStatic>()); }
        }

        public void Add_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
        {
            SettingChangedTable.AddShim(name, handler);
        }

        public void Remove_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
        {
            SettingChangedTable.RemoveShim(name, handler);
        }

        /// <summary>
        /// Splits on the last dot, so "A.B.C" gives settings "A.B" and property "C". A name with no
        /// dot, or one that starts with a dot, gets an empty settings name.
        /// </summary>
        private static void ParseSetting(string name, out string settingsName, out string propertyName)
        {
            var index = name.LastIndexOf('.');
            if (index > 0)
            {
                settingsName = name.Substring(0, index);
                propertyName = name.Substring(index + 1);
            }
            else
            {
                settingsName = string.Empty;
                propertyName = name;
            }
        }

        private static EventForwarderTable<string, EventArgs, SettingChangedForwarder> settingChanged;

        private static EventForwarderTable<string, EventArgs, SettingChangedForwarder> SettingChangedTable
        {
            get { return settingChanged ?? (settingChanged = new EventForwarderTable<string, EventArgs, SettingChangedForwarder>()); }
        }

        private class SettingChangedForwarder : EventForwarder<string, EventArgs>
        {
            WatchSettingsProperty[] watchers;

            protected override void AddHandler()
            {
                // The subject may list several settings joined by '|'; one watcher is created per
                // setting, and all of them raise the same forwarded event.
                watchers = Subject
                    .Split('|')
                    .Select(name =>
                    {
                        string settingsName, propertyName;
                        ParseSetting(name, out settingsName, out propertyName);
                        return new WatchSettingsProperty(settingsName, propertyName, HandleEvent);
                    })
                    .ToArray();
            }

            protected override void RemoveHandler()
            {
                foreach (var watcher in watchers)
                    watcher.Dispose();
                watchers = null;
            }

            void HandleEvent(object sender, PropertyChangedEventArgs e)
            {
                // Every watched setting raises one event with typeof(Options) as its source.
                ForwardEvent(typeof(Options), EventArgs.Empty);
            }
        }
    }
}
