using System;
using System.ComponentModel;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents the options for importing files
    /// </summary>
    public class ImportOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// Gets or sets whether to create an external structure file assembly
        /// </summary>
        [DefaultValue(false)]
        public bool CreateExternalAssembly { get; set; }
        /// <summary>
        /// Occurs when <see cref="CreateExternalAssembly"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> CreateExternalAssemblyChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CreateExternalAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CreateExternalAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether <see cref="Part"/>s are created for documents that already exist
        /// </summary>
        [DefaultValue(false)]
        public bool UseMatchingDocuments { get; set; }
        /// <summary>
        /// Occurs when <see cref="UseMatchingDocuments"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> UseMatchingDocumentsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UseMatchingDocumentsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UseMatchingDocumentsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the probable quantity and type of external data to import with each structure file
        /// </summary>
        [DefaultValue(ImportCompleteness.Everything)]
        public ImportCompleteness Completeness { get; set; }
        /// <summary>
        /// Occurs when <see cref="Completeness"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> CompletenessChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CompletenessSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CompletenessSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether to automatically clean and simplify <see cref="Body"/>s
        /// </summary>
        [DefaultValue(false)]
        public bool CleanUpBodies { get; set; }
        /// <summary>
        /// Occurs when <see cref="CleanUpBodies"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> CleanUpBodiesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether to stitch nearby surface <see cref="Body"/>s to create solids
        /// </summary>
        /// <remarks>
        /// Requires <see cref="CleanUpBodies"/> to be <c>true</c>.
        /// </remarks>
        [DefaultValue(false)]
        public bool StitchSurfaces { get; set; }
        /// <summary>
        /// Occurs when <see cref="StitchSurfaces"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> StitchSurfacesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(StitchSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(StitchSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Body"/> stitching tolerance, or <c>0</c> to use the default tolerance
        /// </summary>
        /// <remarks>
        /// Requires <see cref="StitchSurfaces"/> to be <c>true</c>.
        /// </remarks>
        [DefaultValue(0)]
        public double StitchTolerance { get; set; }
        /// <summary>
        /// Occurs when <see cref="StitchTolerance"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> StitchToleranceChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(StitchToleranceSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(StitchToleranceSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether floating <see cref="Curve"/>s are intentionally imported to <see cref="Part"/>s
        /// </summary>
        [DefaultValue(false)]
        public bool ImportCurves { get; set; }
        /// <summary>
        /// Occurs when <see cref="ImportCurves"/> changes
        /// </summary>
        /// <remarks>
        /// Some applications can produce an excess of floating <see cref="Curve"/>s, which can cause excessive
        /// structure cluttering and memory usage.
        /// </remarks>
        public static event EventHandler<EventArgs> ImportCurvesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportCurvesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportCurvesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether floating <see cref="Point"/>s are intentionally imported to <see cref="Part"/>s
        /// </summary>
        [DefaultValue(false)]
        public bool ImportPoints { get; set; }
        /// <summary>
        /// Occurs when <see cref="ImportPoints"/> changes
        /// </summary>
        /// <remarks>
        /// Some applications can produce an excess of floating <see cref="Point"/>s, which can cause excessive
        /// structure cluttering and memory usage.
        /// </remarks>
        public static event EventHandler<EventArgs> ImportPointsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportPointsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportPointsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether design names from the original structure file are imported
        /// </summary>
        [DefaultValue(false)]
        public bool ImportNames { get; set; }
        /// <summary>
        /// Occurs when <see cref="ImportNames"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> ImportNamesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportNamesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportNamesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Creates a new <see cref="ImportOptions"/> object with default values
        /// </summary>
        public static ImportOptions Create()
        {
            return ApplicationStatic.Instance.CreateImportOptions();
        }

        internal ImportOptions()
        {
            this.SetDefaults();
        }
        internal ImportOptions(UserSettings settings)
        {
            this.CreateExternalAssembly = CreateExternalAssemblySetting.GetValue(settings);
            this.UseMatchingDocuments = UseMatchingDocumentsSetting.GetValue(settings);
            this.Completeness = CompletenessSetting.GetValue(settings);
            this.CleanUpBodies = CleanUpBodiesSetting.GetValue(settings);
            this.StitchSurfaces = StitchSurfacesSetting.GetValue(settings);
            this.StitchTolerance = StitchToleranceSetting.GetValue(settings);
            this.ImportCurves = ImportCurvesSetting.GetValue(settings);
            this.ImportPoints = ImportPointsSetting.GetValue(settings);
            this.ImportNames = ImportNamesSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            CreateExternalAssemblySetting.SetValue(settings, this.CreateExternalAssembly);
            UseMatchingDocumentsSetting.SetValue(settings, this.UseMatchingDocuments);
            CompletenessSetting.SetValue(settings, this.Completeness);
            CleanUpBodiesSetting.SetValue(settings, this.CleanUpBodies);
            StitchSurfacesSetting.SetValue(settings, this.StitchSurfaces);
            StitchToleranceSetting.SetValue(settings, this.StitchTolerance);
            ImportCurvesSetting.SetValue(settings, this.ImportCurves);
            ImportPointsSetting.SetValue(settings, this.ImportPoints);
            ImportNamesSetting.SetValue(settings, this.ImportNames);
        }

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new ImportOptions(settings);
        }
        void IOptions.Apply(UserSettings settings)
        {
            this.Apply(settings);
        }

        private static class CreateExternalAssemblySetting
        {
            internal const string Name = "ImportCreatesExternalAssembly";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.ImportCreatesExternalAssembly;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.ImportCreatesExternalAssembly = value;
            }
        }
        private static class UseMatchingDocumentsSetting
        {
            internal const string Name = "FastImport";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FastImport;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FastImport = value;
            }
        }
        private static class CompletenessSetting
        {
            /// <summary>
            /// The four setting paths are joined with "|" into one Name, so a Completeness handler
            /// is registered against all of them at once.
            /// </summary>
            private static readonly string[] names = { "FileSettings.LightWeight.ImportLightWeightAssemblies", "FileSettings.LightWeight.ImportSaveHeavyLoadLight", "FileSettings.LightWeight.ImportLightWeightAssembliesAndGeometry", "FileSettings.FeatherWeight.ImportFeatherWeight" };

            internal static readonly string Name = string.Join("|", names);

            internal static ImportCompleteness GetValue(UserSettings settings)
            {
                FileSettings fileSettings = settings.FileSettings;
                LightWeightFileSettings lightWeight = fileSettings.LightWeight;

                // ImportLightWeightAssemblies is checked first: while it is false the three
                // sub-flags are ignored and the result is Everything. Among the sub-flags, the
                // first one set wins in this order, so two set at once still read back as a single
                // value.
                if (lightWeight.ImportLightWeightAssemblies)
                {
                    if (lightWeight.ImportSaveHeavyLoadLight)
                    {
                        return ImportCompleteness.StructureAndRenderingWithBackup;
                    }
                    if (lightWeight.ImportLightWeightAssembliesAndGeometry)
                    {
                        return ImportCompleteness.StructureAndRendering;
                    }
                    // The FeatherWeight flag lives outside the LightWeight group and is only
                    // consulted after both LightWeight sub-flags are false.
                    if (fileSettings.FeatherWeight.ImportFeatherWeight)
                    {
                        return ImportCompleteness.Structure;
                    }
                }
                // Reached when the master flag is off, or when it is on but no sub-flag is set.
                return ImportCompleteness.Everything;
            }
            internal static void SetValue(UserSettings settings, ImportCompleteness value)
            {
                FileSettings fileSettings = settings.FileSettings;
                LightWeightFileSettings lightWeight = fileSettings.LightWeight;

                // Everything maps to turning the master flag off and nothing else; the sub-flags
                // keep their old values and GetValue ignores them for as long as the master flag
                // stays off.
                bool lightWeightAssemblies = value != ImportCompleteness.Everything;
                lightWeight.ImportLightWeightAssemblies = lightWeightAssemblies;
                if (lightWeightAssemblies)
                {
                    // Exactly one of the three sub-flags is set true and the other two false, so
                    // GetValue reads back the value that was written.
                    lightWeight.ImportSaveHeavyLoadLight = value == ImportCompleteness.StructureAndRenderingWithBackup;
                    lightWeight.ImportLightWeightAssembliesAndGeometry = value == ImportCompleteness.StructureAndRendering;
                    fileSettings.FeatherWeight.ImportFeatherWeight = value == ImportCompleteness.Structure;
                }
            }
        }
        private static class CleanUpBodiesSetting
        {
            /// <summary>
            /// ImproveImportedBodies is shared with StitchSurfacesSetting, so a change to it raises
            /// both CleanUpBodiesChanged and StitchSurfacesChanged.
            /// </summary>
            private static readonly string[] names = { "FileSettings.ImportProcessing.CleanAndSimplifyGeometry", "FileSettings.ImportProcessing.ImproveImportedBodies" };

            internal static readonly string Name = string.Join("|", names);

            internal static bool GetValue(UserSettings settings)
            {
                // Reads true only when both flags are on, so the pair has to be set together for a
                // round trip to hold.
                return settings.FileSettings.ImportProcessing.CleanAndSimplifyGeometry && settings.FileSettings.ImportProcessing.ImproveImportedBodies;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.CleanAndSimplifyGeometry = value;
                // ImproveImportedBodies is only ever switched on here, never off, because
                // StitchSurfaces also depends on it. Writing false clears CleanAndSimplifyGeometry
                // alone, which is enough to make GetValue return false.
                if (value)
                {
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies = true;
                }
            }
        }
        private static class StitchSurfacesSetting
        {
            private static readonly string[] names = { "FileSettings.ImportProcessing.StitchNearbySurfacesTogether", "FileSettings.ImportProcessing.ImproveImportedBodies" };

            internal static readonly string Name = string.Join("|", names);

            internal static bool GetValue(UserSettings settings)
            {
                // Like CleanUpBodies, this reads true only when both the stitch flag and the
                // shared ImproveImportedBodies flag are on.
                return settings.FileSettings.ImportProcessing.StitchNearbySurfacesTogether && settings.FileSettings.ImportProcessing.ImproveImportedBodies;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                // Writing false leaves ImproveImportedBodies untouched, so CleanUpBodies keeps its
                // value.
                settings.FileSettings.ImportProcessing.StitchNearbySurfacesTogether = value;
                if (value)
                {
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies = true;
                }
            }
        }
        private static class StitchToleranceSetting
        {
            internal const string Name = "FileSettings.ImportProcessing.StitchTolerance";
            internal static double GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.StitchTolerance;
            }
            internal static void SetValue(UserSettings settings, double value)
            {
                // Zero is stored as Accuracy.LengthAccuracy, so a tolerance of 0 never reads back
                // as 0; it reads back as that accuracy value.
                settings.FileSettings.ImportProcessing.StitchTolerance = value == 0d ? OblaLio.Geometry.Accuracy.LengthAccuracy : value;
            }
        }
        private static class ImportCurvesSetting
        {
            internal const string Name = "FileSettings.ImportProcessing.ImportFreeCurves";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportFreeCurves;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportFreeCurves = value;
            }
        }
        private static class ImportPointsSetting
        {
            internal const string Name = "FileSettings.ImportProcessing.ImportPoints";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportPoints;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportPoints = value;
            }
        }
        private static class ImportNamesSetting
        {
            internal const string Name = "FileSettings.ImportProcessing.ImportObjectNames";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportObjectNames;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportObjectNames = value;
            }
        }
    }
}
