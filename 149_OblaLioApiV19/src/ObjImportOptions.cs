using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V19
{
    using System;
    using System.ComponentModel;
    using OblaLio.Api.V19;

    /// <summary>
    /// Provides options controlling the import of Wavefront Object (.obj) files.
    /// </summary>
    public class ObjImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets the units used when importing. The default value will not set any value to the model.
        /// </summary>
        [DefaultValue((string)null)]
        public UnitsSystem Units { get; set; }

        /// <summary>
        /// The event key must equal UnitsSetting.Name.
        /// </summary>
        public static event EventHandler<EventArgs> UnitsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("ImportObjUnits", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("ImportObjUnits", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Constructs a new ObjImportOptions instance, initialized to application defaults.
        /// </summary>
        internal ObjImportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        internal ObjImportOptions(UserSettings settings)
        {
            this.Units = UnitsSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            UnitsSetting.SetValue(settings, this.Units);
        }

        private static class UnitsSetting
        {
            public const string Name = "ImportObjUnits";

            public static UnitsSystem GetValue(UserSettings settings)
            {
                // An unset stored unit becomes a null UnitsSystem, which the DefaultValue treats
                // as "set nothing on the model".
                if (settings.ImportObjUnits.HasValue)
                    return UnitsSystem.Create(settings.ImportObjUnits.Value, null, null);
                else
                    return null;
            }

            public static void SetValue(UserSettings settings, UnitsSystem value)
            {
                // Only the length type is kept; other parts of the UnitsSystem are lost on a round
                // trip, and null clears the stored value.
                settings.ImportObjUnits = value != null ? value.LengthType : (OblaLio.Numeric.LengthType?)null;
            }
        }
    }
}
