/*
 * Routes the static Changed events of Options to watchers on stored settings. A subscription name
 * is split on '|' into parts, and each part is split at its last '.' into a settings group and a
 * property. A SettingChangedForwarder creates one WatchSettingsProperty per part and forwards any
 * change as an event whose sender is typeof(Options). Forwarders are kept in a static table keyed
 * by the name, created on first use, as is Instance.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace OblaLio.Api.V19
{
    internal class OptionsStatic : RemoteStatic
    {
        static OptionsStatic instance;

        public static OptionsStatic Instance
        {
            get
            {
                return instance ?? (instance = SingleCall.Create<OptionsStatic>());
            }
        }

        #region Events

        public void Add_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
        {
            SettingChangedTable.AddShim(name, handler);
        }

        public void Remove_SettingChanged(string name, EventHandlerShim<EventArgs> handler)
        {
            SettingChangedTable.RemoveShim(name, handler);
        }

        static void ParseSetting(string name, out string settingsName, out string propertyName)
        {
            // For example, "FileSettings.SupportFileSearchPath" gives "FileSettings" and
            // "SupportFileSearchPath", while "ShowOrigin" gives an empty group and "ShowOrigin". A
            // dot at index 0 also takes the else branch.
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


        class SettingChangedForwarder : EventForwarder<string, EventHandlerArgs<EventArgs>>
        {
            WatchSettingsProperty[] watchers;

            protected override void AddHandler()
            {
                // Creates one watcher for each '|'-separated name. All the watchers share
                // HandleEvent, so a change to any of them raises the single forwarded event.
                watchers = Subject.Split('|').Select(name =>
                {
                    string settingsName, propertyName;
                    ParseSetting(name, out settingsName, out propertyName);
                    return new WatchSettingsProperty(settingsName, propertyName, HandleEvent);
                }).ToArray();
            }

            protected override void RemoveHandler()
            {
                // Disposes every watcher that AddHandler created and drops the array.
                foreach (var watcher in watchers)
                    watcher.Dispose();
                watchers = null;
            }

            private void HandleEvent(object sender, PropertyChangedEventArgs e)
            {
                ForwardEvent(new EventHandlerArgs<EventArgs>(typeof(Options), EventArgs.Empty));
            }
        }

        static EventForwarderTable<string, EventHandlerArgs<EventArgs>, SettingChangedForwarder> settingChanged;

        static EventForwarderTable<string, EventHandlerArgs<EventArgs>, SettingChangedForwarder> SettingChangedTable
        {
            get { return settingChanged ?? (settingChanged = new EventForwarderTable<string, EventHandlerArgs<EventArgs>, SettingChangedForwarder>()); }
        }

        #endregion
    }
}
