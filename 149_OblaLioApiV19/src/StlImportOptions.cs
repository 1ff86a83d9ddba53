/*
 * Maps two import settings between public properties and a UserSettings object: the length units
 * and a four-way import type. Instances come from defaults or from a UserSettings snapshot, are
 * edited, and are written back with Apply. Units round-trip through a nullable LengthType, where
 * null means no units are set. The import type is stored as an STLInputOptions value plus a
 * MergeFaces flag, so its mapper and its change event both handle two keys.
 */
using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V19
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using OblaLio.Api.V19;

    /// <summary>
    /// Provides options controlling the import of Stereo Lithography (.stl) files.
    /// </summary>
    public class StlImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets the units used when importing. The default value will not set any value to the model.
        /// </summary>
        [DefaultValue((string)null)]
        public UnitsSystem Units { get; set; }

        /// <summary>
        /// Subscription is static on OptionsStatic, under the same key text as UnitsSetting.Name.
        /// </summary>
        public static event EventHandler<EventArgs> UnitsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("ImportStlUnits", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("ImportStlUnits", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the import type used when importing. Faceted geometry can be imported in various ways, while Solid or Surface files are imported as B-Rep body.
        /// The default value is ConnectedFaceted.
        /// </summary>
        [DefaultValue(StlImportType.ConnectedFaceted)]
        public StlImportType ImportType { get; set; }

        public static event EventHandler<EventArgs> ImportTypeChanged
        {
            // The public ImportType depends on both stored settings, so the handler is registered
            // under each key and can be raised when either one changes, for example when only
            // MergeFaces flips.
            add
            {
                OptionsStatic.Instance.Add_SettingChanged("FileSettings.Stl.ImportType", new EventHandlerShim<EventArgs>(value));
                OptionsStatic.Instance.Add_SettingChanged("FileSettings.Stl.MergeFaces", new EventHandlerShim<EventArgs>(value));
            }
            remove
            {
                // Mirrors add, detaching the handler from both keys.
                OptionsStatic.Instance.Remove_SettingChanged("FileSettings.Stl.ImportType", new EventHandlerShim<EventArgs>(value));
                OptionsStatic.Instance.Remove_SettingChanged("FileSettings.Stl.MergeFaces", new EventHandlerShim<EventArgs>(value));
            }
        }

        /// <summary>
        /// Constructs a new StlImportOptions instance, initialized to application defaults.
        /// </summary>
        internal StlImportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        internal StlImportOptions(UserSettings settings)
        {
            this.Units = UnitsSetting.GetValue(settings);
            // Units and ImportType read separate fields, so the order of these two reads does not
            // change the result.
            ImportType = ImportTypeSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            UnitsSetting.SetValue(settings, this.Units);
            ImportTypeSetting.SetValue(settings, ImportType);
        }

        private static class UnitsSetting
        {
            public const string Name = "ImportStlUnits";

            public static UnitsSystem GetValue(UserSettings settings)
            {
                // A stored LengthType becomes a UnitsSystem created from it with null for the
                // other two arguments; no stored value gives null.
                if (settings.ImportStlUnits.HasValue)
                    return UnitsSystem.Create(settings.ImportStlUnits.Value, null, null);
                else
                    return null;
            }

            public static void SetValue(UserSettings settings, UnitsSystem value)
            {
                // Null clears the stored units; otherwise only the LengthType is kept, so reading
                // back gives a UnitsSystem created with null for its other two arguments.
                settings.ImportStlUnits = value != null ? value.LengthType : (OblaLio.Numeric.LengthType?)null;
            }
        }

        private static class ImportTypeSetting
        {
            private const string NameBase = "FileSettings.Stl.";
            public const string ImportTypeName = NameBase + "ImportType";
            public const string MergeFacesName = NameBase + "MergeFaces";

            public static StlImportType GetValue(UserSettings settings)
            {
                switch (settings.FileSettings.Stl.ImportType)
                {
                    case STLInputOptions.ConnectedFaceted:
                        return StlImportType.ConnectedFaceted;
                    case STLInputOptions.SimpleFaceted:
                        return StlImportType.SimpleFaceted;
                    case STLInputOptions.AsSolidOrSurface:
                        // MergeFaces is read only in this case; for example, AsSolidOrSurface with
                        // MergeFaces true gives SolidOrSurfaceMergeFaces.
                        return settings.FileSettings.Stl.MergeFaces ? StlImportType.SolidOrSurfaceMergeFaces : StlImportType.SolidOrSurface;
                    default:
                        // An unrecognized stored value stops at the assertion in debug builds and
                        // otherwise returns ConnectedFaceted.
                        Debug.Assert(false);
                        return StlImportType.ConnectedFaceted;
                }
            }

            /// <summary>
            /// A value outside the four cases writes nothing and leaves both settings as they were.
            /// </summary>
            public static void SetValue(UserSettings settings, StlImportType value)
            {
                switch (value)
                {
                    // The two faceted types leave MergeFaces untouched; GetValue ignores the flag
                    // for them, so a leftover value has no effect, and choosing a solid-or-surface
                    // type later overwrites it.
                    case StlImportType.ConnectedFaceted:
                        settings.FileSettings.Stl.ImportType = STLInputOptions.ConnectedFaceted;
                        break;
                    case StlImportType.SimpleFaceted:
                        settings.FileSettings.Stl.ImportType = STLInputOptions.SimpleFaceted;
                        break;
                    case StlImportType.SolidOrSurface:
                        settings.FileSettings.Stl.ImportType = STLInputOptions.AsSolidOrSurface;
                        settings.FileSettings.Stl.MergeFaces = false;
                        break;
                    case StlImportType.SolidOrSurfaceMergeFaces:
                        settings.FileSettings.Stl.ImportType = STLInputOptions.AsSolidOrSurface;
                        settings.FileSettings.Stl.MergeFaces = true;
                        break;
                }
            }
        }
    }
}
