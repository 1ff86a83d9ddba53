/*
 * Copies the four colors used to mark edges, grouped by how many faces share them, between public
 * properties and a UserSettings object. A caller builds an instance either from defaults or from a
 * UserSettings snapshot, edits the properties, and writes them back with Apply. The IOptions
 * members give generic code the same capture and write-back. Each property has a private static
 * mapper class that reads or writes one field of UserSettings, and a static event that subscribes
 * through OptionsStatic under the setting's key string.
 */
using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V19
{
    using System;
    using System.ComponentModel;
    using System.Drawing;

    /// <summary>
    /// Provides options controlling the appearance of analysis
    /// results overlayed onto the model.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Currently there is only support for changing the colors of
    /// markups generated as a result of a model check, (such as Select
    /// Open Edges, Check Small Faces, and Check for Duplicate Faces).
    /// </para>
    /// </remarks>
    public class AnalysisOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// The attribute records DarkRed as the default for edges with one connected face; the
        /// stored value lives in UserSettings.LaminarEdgeColor, not in a field named after this
        /// property.
        /// </summary>
        [DefaultValue(typeof(Color), "DarkRed")]
        public Color SingleConnectedEdgeColor { get; set; }

        /// <summary>
        /// Handlers are registered globally on OptionsStatic, not on this instance; the key string
        /// is the same text as SingleConnectedEdgeColorSetting.Name, so the two must change
        /// together.
        /// </summary>
        public static event EventHandler<EventArgs> SingleConnectedEdgeColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("SingleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("SingleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
        }

        [DefaultValue(typeof(Color), "Black")]
        public Color DoubleConnectedEdgeColor { get; set; }

        public static event EventHandler<EventArgs> DoubleConnectedEdgeColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("DoubleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("DoubleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
        }

        [DefaultValue(typeof(Color), "DeepPink")]
        public Color TripleConnectedEdgeColor { get; set; }

        public static event EventHandler<EventArgs> TripleConnectedEdgeColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("TripleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("TripleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
        }

        [DefaultValue(typeof(Color), "Yellow")]
        public Color MultipleConnectedEdgeColor { get; set; }

        public static event EventHandler<EventArgs> MultipleConnectedEdgeColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("MultipleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("MultipleConnectedEdgeColor", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Fills the properties through OptionsHelper.SetDefaults without reading any UserSettings.
        /// </summary>
        internal AnalysisOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        /// <summary>
        /// Snapshots the four colors from the given settings; later changes to the settings do not
        /// reach this instance, and Apply must be called to push edits back.
        /// </summary>
        internal AnalysisOptions(UserSettings settings)
        {
            SingleConnectedEdgeColor = SingleConnectedEdgeColorSetting.GetValue(settings);
            DoubleConnectedEdgeColor = DoubleConnectedEdgeColorSetting.GetValue(settings);
            TripleConnectedEdgeColor = TripleConnectedEdgeColorSetting.GetValue(settings);
            MultipleConnectedEdgeColor = MultipleConnectedEdgeColorSetting.GetValue(settings);
        }

        /// <summary>
        /// Writes all four colors, overwriting whatever the settings held, including values the
        /// caller never changed.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            SingleConnectedEdgeColorSetting.SetValue(settings, SingleConnectedEdgeColor);
            DoubleConnectedEdgeColorSetting.SetValue(settings, DoubleConnectedEdgeColor);
            TripleConnectedEdgeColorSetting.SetValue(settings, TripleConnectedEdgeColor);
            MultipleConnectedEdgeColorSetting.SetValue(settings, MultipleConnectedEdgeColor);
        }

        /// <summary>
        /// Returns a fresh instance read from the settings and leaves this instance unchanged.
        /// </summary>
        IOptions IOptions.Capture(UserSettings settings)
        {
            return new AnalysisOptions(settings);
        }

        /// <summary>
        /// Forwards to the internal Apply so interface callers and internal callers write the same
        /// fields.
        /// </summary>
        void IOptions.Apply(UserSettings settings)
        {
            this.Apply(settings);
        }

        /// <summary>
        /// Maps the single-connected color to UserSettings.LaminarEdgeColor; the other three
        /// mappers follow the same pattern with DoubleSharedEdgeColor, TripleSharedEdgeColor and
        /// MultiSharedEdgeColor.
        /// </summary>
        private static class SingleConnectedEdgeColorSetting
        {
            public const string Name = "SingleConnectedEdgeColor";

            public static Color GetValue(UserSettings settings)
            {
                return settings.LaminarEdgeColor;
            }

            public static void SetValue(UserSettings settings, Color value)
            {
                settings.LaminarEdgeColor = value;
            }
        }

        private static class DoubleConnectedEdgeColorSetting
        {
            public const string Name = "DoubleConnectedEdgeColor";

            public static Color GetValue(UserSettings settings)
            {
                return settings.DoubleSharedEdgeColor;
            }

            public static void SetValue(UserSettings settings, Color value)
            {
                settings.DoubleSharedEdgeColor = value;
            }
        }

        private static class TripleConnectedEdgeColorSetting
        {
            public const string Name = "TripleConnectedEdgeColor";

            public static Color GetValue(UserSettings settings)
            {
                return settings.TripleSharedEdgeColor;
            }

            public static void SetValue(UserSettings settings, Color value)
            {
                settings.TripleSharedEdgeColor = value;
            }
        }

        private static class MultipleConnectedEdgeColorSetting
        {
            public const string Name = "MultipleConnectedEdgeColor";

            public static Color GetValue(UserSettings settings)
            {
                return settings.MultiSharedEdgeColor;
            }

            public static void SetValue(UserSettings settings, Color value)
            {
                settings.MultiSharedEdgeColor = value;
            }
        }
    }
}
