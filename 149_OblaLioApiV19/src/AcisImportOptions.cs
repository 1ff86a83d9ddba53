using OblaLio.Api.V20.Scripting;

namespace OblaLio.Api.V19
{
    using System;
    using System.ComponentModel;
    using OblaLio.Api.V19;

    /// <summary>
    /// Provides options controlling the import of Acis (.sat and .sab) files.
    /// </summary>
    public class AcisImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets whether imported ACIS files are imported as multi-body files. The default is false.
        /// </summary>
        [DefaultValue(false)]
        public bool CreateAssembly { get; set; }

        /// <summary>
        /// The event key must stay equal to CreateAssemblySetting.Name, or subscribers will miss
        /// changes.
        /// </summary>
        public static event EventHandler<EventArgs> CreateAssemblyChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged("FileSettings.Acis.ImportConvertBodiesToComponents", new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged("FileSettings.Acis.ImportConvertBodiesToComponents", new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Constructs a new AcisImportOptions instance, initialized to application defaults.
        /// </summary>
        internal AcisImportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        /// <summary>
        /// Reads the current setting; the parameterless constructor uses the attribute default
        /// instead.
        /// </summary>
        internal AcisImportOptions(UserSettings settings)
        {
            CreateAssembly = CreateAssemblySetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            CreateAssemblySetting.SetValue(settings, CreateAssembly);
        }

        private static class CreateAssemblySetting
        {
            public const string Name = "FileSettings.Acis.ImportConvertBodiesToComponents";

            public static bool GetValue(UserSettings settings)
            {
                // CreateAssembly is stored as the ACIS convert-bodies-to-components flag.
                return settings.FileSettings.Acis.ImportConvertBodiesToComponents;
            }

            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Acis.ImportConvertBodiesToComponents = value;
            }
        }
    }
}
