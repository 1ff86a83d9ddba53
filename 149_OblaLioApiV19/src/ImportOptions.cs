/*
 * Holds a snapshot of import-related user settings and moves it in both directions between this
 * object and a UserSettings instance. Each public option is paired with a private static helper
 * that carries the setting name or names plus GetValue and SetValue against UserSettings. The
 * settings constructor reads every helper into its property, and Apply writes the properties back
 * through the same helpers in the same order. Both also hand the same settings object to the five
 * format-specific sub-option objects. The static Changed events subscribe handlers through
 * OptionsStatic under each helper's Name, so they are not tied to any instance.
 */
using System;
using System.ComponentModel;

namespace OblaLio.Api.V19
{
    public class ImportOptions : RemoteObject, IOptions
    {
        /// <summary>
        /// The DefaultValue attributes record the value each option should start with; the
        /// parameterless constructor passes this instance to OptionsHelper.SetDefaults.
        /// </summary>
        [DefaultValue(false)]
        public bool CreateExternalAssembly
        {
            get;
            set;
        }
        /// <summary>
        /// The event is static, so add and remove register with OptionsStatic.Instance under the
        /// helper's Name rather than on this object. Each accessor wraps the handler in a new
        /// EventHandlerShim.
        /// </summary>
        public static event EventHandler<EventArgs> CreateExternalAssemblyChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CreateExternalAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CreateExternalAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        /// <summary>
        /// The helper's Name is the same string as the UserSettings property it reads and writes.
        /// </summary>
        private static class CreateExternalAssemblySetting
        {
            public const string Name = "ImportCreatesExternalAssembly";
            public static bool GetValue(UserSettings settings)
            {
                return settings.ImportCreatesExternalAssembly;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.ImportCreatesExternalAssembly = value;
            }
        }
        [DefaultValue(false)]
        public bool UseMatchingDocuments
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> UseMatchingDocumentsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UseMatchingDocumentsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UseMatchingDocumentsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        /// <summary>
        /// The public option name and the stored setting differ: UseMatchingDocuments is kept in
        /// UserSettings.FastImport, which is also the subscription name.
        /// </summary>
        private static class UseMatchingDocumentsSetting
        {
            public const string Name = "FastImport";
            public static bool GetValue(UserSettings settings)
            {
                return settings.FastImport;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FastImport = value;
            }
        }
        /// <summary>
        /// Everything is the default and corresponds to the state where the light-weight import
        /// flag is off.
        /// </summary>
        [DefaultValue(ImportCompleteness.Everything)]
        public ImportCompleteness Completeness
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> CompletenessChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CompletenessSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CompletenessSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class CompletenessSetting
        {
            /// <summary>
            /// Name joins four dotted setting paths with "|" into one string, so a single
            /// CompletenessChanged subscription is keyed by all four underlying flags.
            /// </summary>
            private static readonly string[] names = new[] { "FileSettings.LightWeight.ImportLightWeightAssemblies", "FileSettings.LightWeight.ImportSaveHeavyLoadLight", "FileSettings.LightWeight.ImportLightWeightAssembliesAndGeometry", "FileSettings.FeatherWeight.ImportFeatherWeight" };
            public static readonly string Name = string.Join("|", names);

            /// <summary>
            /// The master flag ImportLightWeightAssemblies decides first: when it is false the
            /// result is Everything whatever the other three hold. When it is true the sub-flags
            /// are tested in a fixed priority order and the first true one wins. For example,
            /// master true with SaveHeavyLoadLight and FeatherWeight both true gives
            /// StructureAndRenderingWithBackup. Master true with no sub-flag set falls through to
            /// Everything.
            /// </summary>
            public static ImportCompleteness GetValue(UserSettings settings)
            {
                FileSettings fileSettings = settings.FileSettings;
                LightWeightFileSettings light = fileSettings.LightWeight;
                if (light.ImportLightWeightAssemblies)
                {
                    if (light.ImportSaveHeavyLoadLight)
                        return ImportCompleteness.StructureAndRenderingWithBackup;
                    if (light.ImportLightWeightAssembliesAndGeometry)
                        return ImportCompleteness.StructureAndRendering;
                    if (fileSettings.FeatherWeight.ImportFeatherWeight)
                        return ImportCompleteness.Structure;
                }
                return ImportCompleteness.Everything;
            }
            /// <summary>
            /// For Everything only the master flag is cleared, and the sub-flags keep their old
            /// values; GetValue still reads Everything because it checks the master first. For any
            /// other value the master is set, exactly one matching sub-flag becomes true and the
            /// rest false. For example, Structure gives master true, SaveHeavyLoadLight false,
            /// AndGeometry false and FeatherWeight true, which GetValue reads back as Structure.
            /// </summary>
            public static void SetValue(UserSettings settings, ImportCompleteness value)
            {
                FileSettings fileSettings = settings.FileSettings;
                LightWeightFileSettings light = fileSettings.LightWeight;
                bool enabled = value != ImportCompleteness.Everything;
                light.ImportLightWeightAssemblies = enabled;
                if (enabled)
                {
                    light.ImportSaveHeavyLoadLight = value == ImportCompleteness.StructureAndRenderingWithBackup;
                    light.ImportLightWeightAssembliesAndGeometry = value == ImportCompleteness.StructureAndRendering;
                    fileSettings.FeatherWeight.ImportFeatherWeight = value == ImportCompleteness.Structure;
                }
            }
        }
        [DefaultValue(false)]
        public bool CleanUpBodies
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> CleanUpBodiesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CleanUpBodiesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class CleanUpBodiesSetting
        {
            /// <summary>
            /// ImproveImportedBodies appears in this Name and also in StitchSurfacesSetting.Name,
            /// because both options depend on it.
            /// </summary>
            private static readonly string[] names = new[] { "FileSettings.ImportProcessing.CleanAndSimplifyGeometry", "FileSettings.ImportProcessing.ImproveImportedBodies" };
            public static readonly string Name = string.Join("|", names);

            /// <summary>
            /// Reads true only when both flags are true. Settings with CleanAndSimplifyGeometry
            /// true but ImproveImportedBodies false are captured as false.
            /// </summary>
            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.CleanAndSimplifyGeometry &&
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies;
            }
            /// <summary>
            /// True sets both flags. False clears only CleanAndSimplifyGeometry and leaves the
            /// shared ImproveImportedBodies untouched, because clearing it would also make
            /// StitchSurfaces read false. The AND in GetValue still reports false afterwards.
            /// </summary>
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.CleanAndSimplifyGeometry = value;
                if (value)
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies = true;
            }
        }
        [DefaultValue(false)]
        public bool StitchSurfaces
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> StitchSurfacesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(StitchSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(StitchSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class StitchSurfacesSetting
        {
            private static readonly string[] names = new[] { "FileSettings.ImportProcessing.StitchNearbySurfacesTogether", "FileSettings.ImportProcessing.ImproveImportedBodies" };
            public static readonly string Name = string.Join("|", names);

            /// <summary>
            /// Same AND rule as CleanUpBodies over the shared ImproveImportedBodies flag: both must
            /// be true for the option to read true.
            /// </summary>
            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.StitchNearbySurfacesTogether &&
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies;
            }
            /// <summary>
            /// Mirrors CleanUpBodiesSetting.SetValue: only ever raises ImproveImportedBodies, never
            /// lowers it. Apply therefore gives the same result for that flag whichever of the two
            /// helpers runs first.
            /// </summary>
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.StitchNearbySurfacesTogether = value;
                if (value)
                    settings.FileSettings.ImportProcessing.ImproveImportedBodies = true;
            }
        }
        /// <summary>
        /// The default of 0 is not stored as 0: on Apply, StitchToleranceSetting replaces it with
        /// the geometry length accuracy.
        /// </summary>
        [DefaultValue(0)]
        public double StitchTolerance
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> StitchToleranceChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(StitchToleranceSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(StitchToleranceSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class StitchToleranceSetting
        {
            public const string Name = "FileSettings.ImportProcessing.StitchTolerance";
            public static double GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.StitchTolerance;
            }
            /// <summary>
            /// Only an exact 0 is replaced by Accuracy.LengthAccuracy; any other value, negatives
            /// included, is stored as given. A default-constructed object that is applied and then
            /// recaptured therefore reports LengthAccuracy, not 0.
            /// </summary>
            public static void SetValue(UserSettings settings, double value)
            {
                settings.FileSettings.ImportProcessing.StitchTolerance = value == 0 ? OblaLio.Geometry.Accuracy.LengthAccuracy : value;
            }
        }
        [DefaultValue(false)]
        public bool ImportCurves
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> ImportCurvesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportCurvesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportCurvesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class ImportCurvesSetting
        {
            /// <summary>
            /// Stored under the ImportFreeCurves path, whose full dotted name serves as the
            /// subscription key.
            /// </summary>
            public const string Name = "FileSettings.ImportProcessing.ImportFreeCurves";
            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportFreeCurves;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportFreeCurves = value;
            }
        }
        [DefaultValue(false)]
        public bool ImportPoints
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> ImportPointsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportPointsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportPointsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class ImportPointsSetting
        {
            public const string Name = "FileSettings.ImportProcessing.ImportPoints";
            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportPoints;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportPoints = value;
            }
        }
        [DefaultValue(false)]
        public bool ImportNames
        {
            get;
            set;
        }
        public static event EventHandler<EventArgs> ImportNamesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportNamesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportNamesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        private static class ImportNamesSetting
        {
            /// <summary>
            /// The ImportNames option is stored in ImportObjectNames; the Name string spells out
            /// the full path.
            /// </summary>
            public const string Name = "FileSettings.ImportProcessing.ImportObjectNames";
            public static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.ImportProcessing.ImportObjectNames;
            }
            public static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.ImportProcessing.ImportObjectNames = value;
            }
        }

        /// <summary>
        /// The format-specific option groups are assigned only in the constructors, except
        /// Workbench, whose public setter lets a caller replace it. Apply dereferences all five, so
        /// a null Workbench makes Apply throw NullReferenceException.
        /// </summary>
        public AcisImportOptions Acis
        {
            get;
            private set;
        }
        public CatiaImportOptions Catia
        {
            get;
            private set;
        }
        public StlImportOptions Stl
        {
            get;
            private set;
        }
        public ObjImportOptions Obj
        {
            get;
            private set;
        }
        public WorkbenchImportOptions Workbench
        {
            get;
            set;
        }
        /// <summary>
        /// The constructors are internal, so outside code obtains instances through
        /// ApplicationStatic.Instance.CreateImportOptions.
        /// </summary>
        public static ImportOptions Create()
        {
            return ApplicationStatic.Instance.CreateImportOptions();
        }

        /// <summary>
        /// SetDefaults receives this instance before the sub-option properties are assigned, so
        /// they are still null while it runs.
        /// </summary>
        internal ImportOptions()
        {
            OptionsHelper.SetDefaults(this);
            Acis = new AcisImportOptions();
            Catia = new CatiaImportOptions();
            Stl = new StlImportOptions();
            Obj = new ObjImportOptions();
            Workbench = new WorkbenchImportOptions();
        }
        /// <summary>
        /// Calls no SetDefaults: every value comes from settings, read helper by helper, and each
        /// sub-option object captures from the same settings instance.
        /// </summary>
        internal ImportOptions(UserSettings settings)
        {
            CreateExternalAssembly = CreateExternalAssemblySetting.GetValue(settings);
            UseMatchingDocuments = UseMatchingDocumentsSetting.GetValue(settings);
            Completeness = CompletenessSetting.GetValue(settings);
            CleanUpBodies = CleanUpBodiesSetting.GetValue(settings);
            StitchSurfaces = StitchSurfacesSetting.GetValue(settings);
            StitchTolerance = StitchToleranceSetting.GetValue(settings);
            ImportCurves = ImportCurvesSetting.GetValue(settings);
            ImportPoints = ImportPointsSetting.GetValue(settings);
            ImportNames = ImportNamesSetting.GetValue(settings);
            Acis = new AcisImportOptions(settings);
            Catia = new CatiaImportOptions(settings);
            Stl = new StlImportOptions(settings);
            Obj = new ObjImportOptions(settings);
            Workbench = new WorkbenchImportOptions(settings);
        }
        /// <summary>
        /// Writes into the caller's settings object in place, in the same order as the capture
        /// constructor, then lets each sub-option write its own part. Completeness touches only
        /// LightWeight and FeatherWeight, while the other helpers touch top-level or
        /// ImportProcessing fields.
        /// </summary>
        internal void Apply(UserSettings settings)
        {
            CreateExternalAssemblySetting.SetValue(settings, CreateExternalAssembly);
            UseMatchingDocumentsSetting.SetValue(settings, UseMatchingDocuments);
            CompletenessSetting.SetValue(settings, Completeness);
            CleanUpBodiesSetting.SetValue(settings, CleanUpBodies);
            StitchSurfacesSetting.SetValue(settings, StitchSurfaces);
            StitchToleranceSetting.SetValue(settings, StitchTolerance);
            ImportCurvesSetting.SetValue(settings, ImportCurves);
            ImportPointsSetting.SetValue(settings, ImportPoints);
            ImportNamesSetting.SetValue(settings, ImportNames);
            Acis.Apply(settings);
            Catia.Apply(settings);
            Stl.Apply(settings);
            Obj.Apply(settings);
            Workbench.Apply(settings);
        }
        /// <summary>
        /// Ignores this instance's current values and returns a fresh ImportOptions captured from
        /// settings.
        /// </summary>
        IOptions IOptions.Capture(UserSettings settings)
        {
            return new ImportOptions(settings);
        }
        /// <summary>
        /// The explicit interface member forwards to the internal Apply, so both routes write
        /// identically.
        /// </summary>
        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }
    }
}
