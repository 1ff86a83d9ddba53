using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V19
{
    using System;
    using System.ComponentModel;
    using OblaLio.Api.V19;

    /// <summary>
    /// Provides options controlling the import of Catia (.CATPart and .CATProduct) files.
    /// </summary>
    public class CatiaImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets whether the import includes manufacturing data. The default is false.
        /// </summary>
        [DefaultValue(false)]
        public bool ImportManufacturingData { get; set; }

        /// <summary>
        /// The key must match ImportManufacturingDataSetting.Name; manufacturing data is stored as
        /// the PMI import flag.
        /// </summary>
        public static event EventHandler<EventArgs> ImportManufacturingDataChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("FileSettings.Catia.ImportPmiData", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("FileSettings.Catia.ImportPmiData", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether or not OblaLio should attempt to simplify splines surfaces to planar, cylindrical, or conical surface geometry. The default is true.
        /// </summary>
        [DefaultValue(true)]
        public bool SimplifySplineSurfaces { get; set; }

        /// <summary>
        /// This property is backed by the trim-control-points setting, so the event key must stay
        /// equal to SimplifySplineSurfacesSetting.Name rather than follow the property name.
        /// </summary>
        public static event EventHandler<EventArgs> SimplifySplineSurfacesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Constructs a new CatiaImportOptions instance, initialized to application defaults.
        /// </summary>
        internal CatiaImportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        internal CatiaImportOptions(UserSettings settings)
        {
            ImportManufacturingData = ImportManufacturingDataSetting.GetValue(settings);
            SimplifySplineSurfaces = SimplifySplineSurfacesSetting.GetValue(settings);
        }

        /// <summary>
        /// Both values are always written back.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            ImportManufacturingDataSetting.SetValue(settings, ImportManufacturingData);
            SimplifySplineSurfacesSetting.SetValue(settings, SimplifySplineSurfaces);
        }

        private static class ImportManufacturingDataSetting
        {
            public const string Name = "FileSettings.Catia.ImportPmiData";

            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.Catia.ImportPmiData;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Catia.ImportPmiData = value;
            }
        }

        private static class SimplifySplineSurfacesSetting
        {
            public const string Name = "FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries";

            public static bool GetValue(UserSettings settings)
            {
                // SimplifySplineSurfaces reads and writes this trim flag directly, with no
                // inversion.
                return settings.FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries = value;
            }
        }
    }
}
