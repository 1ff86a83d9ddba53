/*
 * Maps public export options for several file formats onto the application's stored user settings
 * and back. ExportOptions holds two general flags plus one sub-object per format. Each class can
 * be built with defaults, captured from an OblaLio.UserSettings instance, or applied back to one,
 * and ExportOptions forwards capture and apply to every sub-object. Each property is read and
 * written through a private nested setting class whose Name gives the stored setting path and keys
 * the property's static change event. Helper classes convert between the public enums and the
 * internal ones, with fallbacks for unmatched values.
 */
using System.ComponentModel;

namespace OblaLio.Api.V19
{
    #region CatiaVersionHelper

    /// <summary>
    /// Converts between internal and public Catia versions
    /// </summary>
    static class CatiaVersionHelper
    {
        /// <summary>
        /// Maps each listed internal V5 release to the public version with the same number, for
        /// example V5R19 to V19.
        /// </summary>
        public static CatiaVersion ToExternal(this CatiaV5Version version)
        {
            switch (version)
            {
                case CatiaV5Version.V5R30:
                    return CatiaVersion.V30;
                case CatiaV5Version.V5R29:
                    return CatiaVersion.V29;
                case CatiaV5Version.V5R28:
                    return CatiaVersion.V28;
                case CatiaV5Version.V5R27:
                    return CatiaVersion.V27;
                case CatiaV5Version.V5R26:
                    return CatiaVersion.V26;
                case CatiaV5Version.V5R25:
                    return CatiaVersion.V25;
                case CatiaV5Version.V5R24:
                    return CatiaVersion.V24;
                case CatiaV5Version.V5R23:
                    return CatiaVersion.V23;
                case CatiaV5Version.V5R22:
                    return CatiaVersion.V22;
                case CatiaV5Version.V5R21:
                    return CatiaVersion.V21;
                case CatiaV5Version.V5R20:
                    return CatiaVersion.V20;
                case CatiaV5Version.V5R19:
                    return CatiaVersion.V19;
                case CatiaV5Version.V5R18:
                    return CatiaVersion.V18;
                case CatiaV5Version.V5R17:
                    return CatiaVersion.V17;
                case CatiaV5Version.V5R16:
                    return CatiaVersion.V16;
                case CatiaV5Version.V5R15:
                    return CatiaVersion.V15;
                // Any unlisted internal value, including one outside the enum, falls back to V30
                // instead of throwing.
                default:
                    return CatiaVersion.V30;
            }
        }

        /// <summary>
        /// Reverses ToExternal for the listed versions, so a listed value survives a round trip
        /// unchanged.
        /// </summary>
        public static CatiaV5Version ToInternal(this CatiaVersion version)
        {
            switch (version)
            {
                case CatiaVersion.V30:
                    return CatiaV5Version.V5R30;
                case CatiaVersion.V29:
                    return CatiaV5Version.V5R29;
                case CatiaVersion.V28:
                    return CatiaV5Version.V5R28;
                case CatiaVersion.V27:
                    return CatiaV5Version.V5R27;
                case CatiaVersion.V26:
                    return CatiaV5Version.V5R26;
                case CatiaVersion.V25:
                    return CatiaV5Version.V5R25;
                case CatiaVersion.V24:
                    return CatiaV5Version.V5R24;
                case CatiaVersion.V23:
                    return CatiaV5Version.V5R23;
                case CatiaVersion.V22:
                    return CatiaV5Version.V5R22;
                case CatiaVersion.V21:
                    return CatiaV5Version.V5R21;
                case CatiaVersion.V20:
                    return CatiaV5Version.V5R20;
                case CatiaVersion.V19:
                    return CatiaV5Version.V5R19;
                case CatiaVersion.V18:
                    return CatiaV5Version.V5R18;
                case CatiaVersion.V17:
                    return CatiaV5Version.V5R17;
                case CatiaVersion.V16:
                    return CatiaV5Version.V5R16;
                case CatiaVersion.V15:
                    return CatiaV5Version.V5R15;
                // Unlisted public values also fall back, here to V5R30.
                default:
                    return CatiaV5Version.V5R30;
            }
        }
    }

    #endregion

    #region ExportOptions

    /// <summary>
    /// Represents options for export commands.
    /// </summary>
    public class ExportOptions : RemoteObject, IOptions
    {
        ///<summary>
        /// CleanUpBodies
        ///</summary>
        [DefaultValue(false)]
        public bool CleanUpBodies { get; set; }
        /// <summary>
        /// The event is static, so a subscription is not tied to any ExportOptions instance. The
        /// handler is wrapped in an EventHandlerShim and registered with OptionsStatic.Instance
        /// under the setting path in CleanUpBodiesSetting.Name.
        /// </summary>
        public static event System.EventHandler<System.EventArgs> CleanUpBodiesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// ExportNames
        /// </summary>
        [DefaultValue(false)]
        public bool ExportNames { get; set; }
        /// <summary>
        /// Keyed by ExportNamesSetting.Name in the same way as CleanUpBodiesChanged.
        /// </summary>
        public static event System.EventHandler<System.EventArgs> ExportNamesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ExportNamesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ExportNamesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        /// <summary>
        /// Acis
        /// </summary>
        public AcisExportOptions Acis { get; private set; }

        /// <summary>
        /// Parasolid
        /// </summary>
        public ParasolidExportOptions Parasolid { get; private set; }

        /// <summary>
        /// Catia
        /// </summary>
        public CatiaExportOptions Catia { get; private set; }

        /// <summary>
        /// Step
        /// </summary>
        public StepExportOptions Step { get; private set; }

        /// <summary>
        /// Stl
        /// </summary>
        public StlExportOptions Stl { get; private set; }

        /// <summary>
        /// Obj
        /// </summary>
        public ObjExportOptions Obj { get; private set; }


        /// <summary>
        /// Gets the export options
        /// </summary>
        public static ExportOptions Create() { return ApplicationStatic.Instance.CreateExportOptions(); }

        #region Internal Implementation

        /// <summary>
        /// Builds an instance holding default values. Each format sub-object is created through its
        /// own default constructor, which calls OptionsHelper.SetDefaults on itself.
        /// </summary>
        internal ExportOptions()
        {
            // SetDefaults runs before the sub-objects are assigned, so at this point Acis through
            // Obj are still null.
            OptionsHelper.SetDefaults(this);
            Acis = new AcisExportOptions();
            Parasolid = new ParasolidExportOptions();
            Catia = new CatiaExportOptions();
            Step = new StepExportOptions();
            Stl = new StlExportOptions();
            Obj = new ObjExportOptions();
        }

        /// <summary>
        /// Captures the current values from settings. SetDefaults is not called here; every
        /// property and each sub-object is filled from settings instead.
        /// </summary>
        internal ExportOptions(OblaLio.UserSettings settings)
        {
            CleanUpBodies = CleanUpBodiesSetting.GetValue(settings);
            ExportNames = ExportNamesSetting.GetValue(settings);
            Acis = new AcisExportOptions(settings);
            Parasolid = new ParasolidExportOptions(settings);
            Catia = new CatiaExportOptions(settings);
            Step = new StepExportOptions(settings);
            Stl = new StlExportOptions(settings);
            Obj = new ObjExportOptions(settings);
        }

        /// <summary>
        /// Writes every value back into settings: the two general flags first, then each format in
        /// the same order as the constructors. The sub-objects are not null here because both
        /// constructors assign all six and their setters are private.
        /// </summary>
        internal void Apply(OblaLio.UserSettings settings)
        {
            CleanUpBodiesSetting.SetValue(settings, CleanUpBodies);
            ExportNamesSetting.SetValue(settings, ExportNames);
            Acis.Apply(settings);
            Parasolid.Apply(settings);
            Catia.Apply(settings);
            Step.Apply(settings);
            Stl.Apply(settings);
            Obj.Apply(settings);
        }

        /// <summary>
        /// Ignores this instance's values and returns a fresh snapshot built from settings, leaving
        /// any existing options object untouched.
        /// </summary>
        IOptions IOptions.Capture(OblaLio.UserSettings settings)
        {
            return new ExportOptions(settings);
        }

        /// <summary>
        /// Forwards the interface call to the internal Apply, so both paths write the same values.
        /// </summary>
        void IOptions.Apply(OblaLio.UserSettings settings)
        {
            Apply(settings);
        }

        /// <summary>
        /// Links CleanUpBodies to the stored ImproveDataOnExport flag. Name is that flag's path and
        /// serves as the event key, while GetValue and SetValue access the property directly.
        /// </summary>
        static class CleanUpBodiesSetting
        {
            public const string Name = "FileSettings.ExportProcessing.ImproveDataOnExport";
            public static bool GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.ExportProcessing.ImproveDataOnExport;
            }
            public static void SetValue(OblaLio.UserSettings settings, bool value)
            {
                settings.FileSettings.ExportProcessing.ImproveDataOnExport = value;
            }
        }

        /// <summary>
        /// Same pattern, linking ExportNames to the stored ExportObjectNames flag.
        /// </summary>
        static class ExportNamesSetting
        {
            public const string Name = "FileSettings.ExportProcessing.ExportObjectNames";
            public static bool GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.ExportProcessing.ExportObjectNames;
            }
            public static void SetValue(OblaLio.UserSettings settings, bool value)
            {
                settings.FileSettings.ExportProcessing.ExportObjectNames = value;
            }
        }
        #endregion
    }

    #endregion

    #region AcisExportOptions

    /// <summary>
    /// Represents options for Acis export
    /// </summary>
    public class AcisExportOptions : RemoteObject
    {
        ///<summary>
        /// Version
        ///</summary>
        [DefaultValue(AcisVersion.V21)]
        public AcisVersion Version { get; set; }
        public static event System.EventHandler<System.EventArgs> VersionChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        ///<summary>
        /// Units
        ///</summary>
        [DefaultValue(AcisUnits.Meters)]
        public AcisUnits Units { get; set; }
        public static event System.EventHandler<System.EventArgs> UnitsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UnitsSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UnitsSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        /// <summary>
        /// Used by the default ExportOptions constructor; the starting values come from
        /// OptionsHelper.SetDefaults.
        /// </summary>
        internal AcisExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }
        /// <summary>
        /// Units is derived from two stored values; see UnitsSetting.
        /// </summary>
        internal AcisExportOptions(OblaLio.UserSettings settings)
        {
            Version = VersionSetting.GetValue(settings);
            Units = UnitsSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            VersionSetting.SetValue(settings, Version);
            UnitsSetting.SetValue(settings, Units);
        }

        /// <summary>
        /// Version passes through an enum conversion in each direction rather than being stored as
        /// is.
        /// </summary>
        static class VersionSetting
        {
            public const string Name = "FileSettings.Acis.ExportVersion";
            public static AcisVersion GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Acis.ExportVersion.ToExternal();
            }
            public static void SetValue(OblaLio.UserSettings settings, AcisVersion value)
            {
                settings.FileSettings.Acis.ExportVersion = value.ToInternal();
            }
        }

        static class UnitsSetting
        {
            /// <summary>
            /// Units depends on two stored settings, so both paths are listed.
            /// </summary>
            static readonly string[] names = { 
                "FileSettings.Acis.OverrideUnits", 
                "FileSettings.Acis.NewUnits" 
            };
            /// <summary>
            /// Joined with a pipe, the key is
            /// "FileSettings.Acis.OverrideUnits|FileSettings.Acis.NewUnits", a single Name that
            /// covers both settings for UnitsChanged.
            /// </summary>
            public static readonly string Name = string.Join("|", names);
            public static AcisUnits GetValue(OblaLio.UserSettings settings)
            {
                // When OverrideUnits is false, the stored NewUnits value is ignored and Meters is
                // reported. NewUnits is converted and returned only when the override is on.
                return settings.FileSettings.Acis.OverrideUnits ?
                    settings.FileSettings.Acis.NewUnits.ToExternal() : AcisUnits.Meters;
            }
            public static void SetValue(OblaLio.UserSettings settings, AcisUnits value)
            {
                // NewUnits must be written first, because the next line reads it back to decide
                // OverrideUnits.
                settings.FileSettings.Acis.NewUnits = value.ToInternal();
                // The override is on for any unit other than meters. Setting Meters stores Meters
                // with the override off, and reading then yields Meters through the fallback in
                // GetValue, so both paths agree.
                settings.FileSettings.Acis.OverrideUnits = settings.FileSettings.Acis.NewUnits != OblaLio.Numeric.LengthType.Meters;
            }
        }

        #endregion
    }

    #endregion

    #region ParasolidExportOptions

    /// <summary>
    /// Represents options for Parasolid export
    /// </summary>
    public class ParasolidExportOptions : RemoteObject
    {
        ///<summary>
        /// Version
        ///</summary>
        [DefaultValue(ParasolidVersion.V23)]
        public ParasolidVersion Version { get; set; }
        /// <summary>
        /// Keyed by the single stored Parasolid export version path.
        /// </summary>
        public static event System.EventHandler<System.EventArgs> VersionChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        internal ParasolidExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }
        internal ParasolidExportOptions(OblaLio.UserSettings settings)
        {
            Version = VersionSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            VersionSetting.SetValue(settings, Version);
        }

        /// <summary>
        /// Converts between the stored Parasolid version and the public ParasolidVersion in both
        /// directions.
        /// </summary>
        static class VersionSetting
        {
            public const string Name = "FileSettings.Parasolid.ExportVersion";
            public static ParasolidVersion GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Parasolid.ExportVersion.ToExternal();
            }
            public static void SetValue(OblaLio.UserSettings settings, ParasolidVersion value)
            {
                settings.FileSettings.Parasolid.ExportVersion = value.ToInternal();
            }
        }
        #endregion
    }

    #endregion

    #region CatiaExportOptions

    /// <summary>
    /// Represents options for Catia export
    /// </summary>
    public class CatiaExportOptions : RemoteObject
    {
        ///<summary>
        /// Version
        ///</summary>
        [DefaultValue(CatiaVersion.V19)]
        public CatiaVersion Version { get; set; }
        public static event System.EventHandler<System.EventArgs> VersionChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(VersionSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        ///<summary>
        /// SimplifySplineSurfaces
        ///</summary>
        [DefaultValue(true)]
        public bool SimplifySplineSurfaces { get; set; }
        /// <summary>
        /// Registered under the path of the stored ExportTrimControlPointsOutsideFaceBoundaries
        /// flag, which SimplifySplineSurfaces is read from and written to.
        /// </summary>
        public static event System.EventHandler<System.EventArgs> SimplifySplineSurfacesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(SimplifySplineSurfacesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(SimplifySplineSurfacesSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        internal CatiaExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }

        internal CatiaExportOptions(OblaLio.UserSettings settings)
        {
            Version = VersionSetting.GetValue(settings);
            SimplifySplineSurfaces = SimplifySplineSurfacesSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            VersionSetting.SetValue(settings, Version);
            SimplifySplineSurfacesSetting.SetValue(settings, SimplifySplineSurfaces);
        }

        /// <summary>
        /// Goes through CatiaVersionHelper, so unlisted versions become V30 on read and V5R30 on
        /// write.
        /// </summary>
        static class VersionSetting
        {
            public const string Name = "FileSettings.Catia.ExportVersion";
            public static CatiaVersion GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Catia.ExportVersion.ToExternal();
            }
            public static void SetValue(OblaLio.UserSettings settings, CatiaVersion value)
            {
                settings.FileSettings.Catia.ExportVersion = value.ToInternal();
            }
        }

        /// <summary>
        /// SimplifySplineSurfaces is copied directly to and from
        /// ExportTrimControlPointsOutsideFaceBoundaries, with no inversion.
        /// </summary>
        static class SimplifySplineSurfacesSetting
        {
            public const string Name = "FileSettings.Catia.ExportTrimControlPointsOutsideFaceBoundaries";
            public static bool GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Catia.ExportTrimControlPointsOutsideFaceBoundaries;
            }
            public static void SetValue(OblaLio.UserSettings settings, bool value)
            {
                settings.FileSettings.Catia.ExportTrimControlPointsOutsideFaceBoundaries = value;
            }
        }
        #endregion
    }

    #endregion

    #region StepExportOptions

    /// <summary>
    /// Represents options for Step export
    /// </summary>
    public class StepExportOptions : RemoteObject
    {
        ///<summary>
        /// ExportIdentifiers
        ///</summary>
        [DefaultValue(false)]
        public bool ExportIdentifiers { get; set; }
        public static event System.EventHandler<System.EventArgs> ExportIdentifiersChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ExportIdentifiersSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ExportIdentifiersSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        internal StepExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }
        internal StepExportOptions(OblaLio.UserSettings settings)
        {
            ExportIdentifiers = ExportIdentifiersSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            ExportIdentifiersSetting.SetValue(settings, ExportIdentifiers);
        }

        /// <summary>
        /// ExportIdentifiers maps one to one onto the stored ExportFaceAndEdgeObjectIds flag.
        /// </summary>
        static class ExportIdentifiersSetting
        {
            public const string Name = "FileSettings.Step.ExportFaceAndEdgeObjectIds";
            public static bool GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Step.ExportFaceAndEdgeObjectIds;
            }
            public static void SetValue(OblaLio.UserSettings settings, bool value)
            {
                settings.FileSettings.Step.ExportFaceAndEdgeObjectIds = value;
            }
        }
        #endregion
    }

    #endregion

    #region FileGranularityHelper

    /// <summary>
    /// Represents the file granularity helper
    /// </summary>
    static class FileGranularityHelper
    {
        /// <summary>
        /// Matches the three options by name; any unlisted internal option reads as SingleFile.
        /// </summary>
        public static StlFileGranularity ToExternal(this StlOutputOption option)
        {
            switch (option)
            {
                case StlOutputOption.SingleFile:
                    return StlFileGranularity.SingleFile;
                case StlOutputOption.FilePerPart:
                    return StlFileGranularity.FilePerPart;
                case StlOutputOption.FilePerBody:
                    return StlFileGranularity.FilePerBody;
                default:
                    return StlFileGranularity.SingleFile;
            }
        }

        /// <summary>
        /// Unlisted granularities are written as SingleFile, the same fallback used on read.
        /// </summary>
        public static StlOutputOption ToInternal(this StlFileGranularity granularity)
        {
            switch (granularity)
            {
                case StlFileGranularity.SingleFile:
                    return StlOutputOption.SingleFile;
                case StlFileGranularity.FilePerPart:
                    return StlOutputOption.FilePerPart;
                case StlFileGranularity.FilePerBody:
                    return StlOutputOption.FilePerBody;
                default:
                    return StlOutputOption.SingleFile;
            }
        }
    }

    #endregion

    #region StlExportOptions

    /// <summary>
    /// Represents options for Stl export
    /// </summary>
    public class StlExportOptions : RemoteObject
    {
        ///<summary>
        /// Format
        ///</summary>
        [DefaultValue(StlExportFormat.Text)]
        public StlExportFormat Format { get; set; }
        public static event System.EventHandler<System.EventArgs> FormatChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(FormatSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(FormatSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        ///<summary>
        /// FileGranularity
        ///</summary>
        [DefaultValue(StlFileGranularity.SingleFile)]
        public StlFileGranularity FileGranularity { get; set; }
        public static event System.EventHandler<System.EventArgs> FileGranularityChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(FileGranularitySetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(FileGranularitySetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        ///<summary>
        /// Tessellation
        ///</summary>
        [DefaultValue(typeof(Modeler.TessellationOptions))]
        public Modeler.TessellationOptions Tessellation { get; set; }
        public static event System.EventHandler<System.EventArgs> TessellationChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(TessellationSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(TessellationSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        internal StlExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }
        /// <summary>
        /// Format and FileGranularity each read one stored value, while Tessellation is built from
        /// four; see TessellationSetting.
        /// </summary>
        internal StlExportOptions(OblaLio.UserSettings settings)
        {
            Format = FormatSetting.GetValue(settings);
            FileGranularity = FileGranularitySetting.GetValue(settings);
            Tessellation = TessellationSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            FormatSetting.SetValue(settings, Format);
            FileGranularitySetting.SetValue(settings, FileGranularity);
            TessellationSetting.SetValue(settings, Tessellation);
        }

        /// <summary>
        /// Format is stored as a boolean, not as an enum.
        /// </summary>
        static class FormatSetting
        {
            public const string Name = "FileSettings.Stl.IsBinary";
            public static StlExportFormat GetValue(OblaLio.UserSettings settings)
            {
                // An IsBinary value of true gives Binary, and false gives Text.
                return settings.FileSettings.Stl.IsBinary ? StlExportFormat.Binary : StlExportFormat.Text;
            }
            public static void SetValue(OblaLio.UserSettings settings, StlExportFormat value)
            {
                // Any value other than Binary, including one outside the enum, stores false and so
                // reads back as Text.
                settings.FileSettings.Stl.IsBinary = value == StlExportFormat.Binary;
            }
        }

        static class FileGranularitySetting
        {
            public const string Name = "FileSettings.Stl.OutputOption";
            public static StlFileGranularity GetValue(OblaLio.UserSettings settings)
            {
                return settings.FileSettings.Stl.OutputOption.ToExternal();
            }
            public static void SetValue(OblaLio.UserSettings settings, StlFileGranularity value)
            {
                settings.FileSettings.Stl.OutputOption = value.ToInternal();
            }
        }

        static class TessellationSetting
        {
            /// <summary>
            /// Lists the four stored values a TessellationOptions is built from. Joined by pipes,
            /// they form the single event key for TessellationChanged.
            /// </summary>
            static readonly string[] names = { 
                "FileSettings.Stl.Deviation", 
                "FileSettings.Stl.Angle", 
                "FileSettings.Stl.AspectRatio", 
                "FileSettings.Stl.MaxEdgeLength" 
            };
            public static readonly string Name = string.Join("|", names);
            public static Modeler.TessellationOptions GetValue(OblaLio.UserSettings settings)
            {
                // Deviation is passed as stored. The stored angle is in degrees and is converted
                // to radians, and a negative aspect ratio or maximum edge length is clamped to 0,
                // so a stored aspect ratio of -1 reads as 0.
                return new Modeler.TessellationOptions(
                    settings.FileSettings.Stl.Deviation,
                    OblaLio.Numeric.Angle.ToRadians(settings.FileSettings.Stl.Angle),
                    settings.FileSettings.Stl.AspectRatio < 0 ? 0 : settings.FileSettings.Stl.AspectRatio,
                    settings.FileSettings.Stl.MaxEdgeLength < 0 ? 0 : settings.FileSettings.Stl.MaxEdgeLength
                );
            }
            public static void SetValue(OblaLio.UserSettings settings, Modeler.TessellationOptions value)
            {
                settings.FileSettings.Stl.Deviation = value.SurfaceDeviation;
                // The angle is converted back to degrees, matching the unit GetValue expects.
                settings.FileSettings.Stl.Angle = OblaLio.Numeric.Angle.ToDegrees(value.AngleDeviation);
                // A zero aspect ratio is replaced with the Medium preset's value; any other value
                // is cast to int, so 4.7 is stored as 4.
                settings.FileSettings.Stl.AspectRatio = value.MaximumAspectRatio == 0 ? global::OblaLio.StlFileSettings.Medium.AspectRatio : (int)value.MaximumAspectRatio;
                // A zero maximum edge length is also stored as the Medium preset's value. Together
                // with the clamp in GetValue, a stored -1 reads as 0 and is written back as the
                // Medium value.
                settings.FileSettings.Stl.MaxEdgeLength = value.MaximumEdgeLength == 0 ? global::OblaLio.StlFileSettings.Medium.MaxEdgeLength : value.MaximumEdgeLength;
            }
        }
        #endregion
    }

    #endregion

    #region ObjExportOptions

    /// <summary>
    /// Represents options for Obj export
    /// </summary>
    public class ObjExportOptions : RemoteObject
    {
        ///<summary>
        /// Tessellation
        ///</summary>
        [DefaultValue(typeof(Modeler.TessellationOptions))]
        public Modeler.TessellationOptions Tessellation { get; set; }
        public static event System.EventHandler<System.EventArgs> TessellationChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(TessellationSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(TessellationSetting.Name, new EventHandlerShim<System.EventArgs>(value)); }
        }

        #region Internal Implementation

        internal ObjExportOptions()
        {
            OptionsHelper.SetDefaults(this);
        }
        /// <summary>
        /// Only Tessellation is captured for Obj.
        /// </summary>
        internal ObjExportOptions(OblaLio.UserSettings settings)
        {
            Tessellation = TessellationSetting.GetValue(settings);
        }

        internal void Apply(OblaLio.UserSettings settings)
        {
            TessellationSetting.SetValue(settings, Tessellation);
        }

        /// <summary>
        /// Uses the same conversion as the Stl tessellation setting, applied to the Obj settings
        /// and the ObjFileSettings Medium preset.
        /// </summary>
        static class TessellationSetting
        {
            static readonly string[] names = { 
                "FileSettings.Obj.Deviation", 
                "FileSettings.Obj.Angle", 
                "FileSettings.Obj.AspectRatio", 
                "FileSettings.Obj.MaxEdgeLength" 
            };
            public static readonly string Name = string.Join("|", names);
            /// <summary>
            /// Angles are stored in degrees and converted to radians here; negative aspect ratios
            /// and edge lengths read as 0.
            /// </summary>
            public static Modeler.TessellationOptions GetValue(OblaLio.UserSettings settings)
            {
                return new Modeler.TessellationOptions(
                    settings.FileSettings.Obj.Deviation,
                    OblaLio.Numeric.Angle.ToRadians(settings.FileSettings.Obj.Angle),
                    settings.FileSettings.Obj.AspectRatio < 0 ? 0 : settings.FileSettings.Obj.AspectRatio,
                    settings.FileSettings.Obj.MaxEdgeLength < 0 ? 0 : settings.FileSettings.Obj.MaxEdgeLength
                );
            }
            public static void SetValue(OblaLio.UserSettings settings, Modeler.TessellationOptions value)
            {
                settings.FileSettings.Obj.Deviation = value.SurfaceDeviation;
                settings.FileSettings.Obj.Angle = OblaLio.Numeric.Angle.ToDegrees(value.AngleDeviation);
                // Zero values are replaced with ObjFileSettings.Medium values on write, and a
                // non-zero aspect ratio is cast to int.
                settings.FileSettings.Obj.AspectRatio = value.MaximumAspectRatio == 0 ? global::OblaLio.ObjFileSettings.Medium.AspectRatio : (int)value.MaximumAspectRatio;
                settings.FileSettings.Obj.MaxEdgeLength = value.MaximumEdgeLength == 0 ? global::OblaLio.ObjFileSettings.Medium.MaxEdgeLength : value.MaximumEdgeLength;
            }
        }
        #endregion
    }
    #endregion
}
