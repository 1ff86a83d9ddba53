using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using OblaLio.UserInterface;

namespace OblaLio.Api.V13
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
        /// Gets the options for importing ACIS structure files
        /// </summary>
        public AcisImportOptions Acis { get; private set; }
        /// <summary>
        /// Gets the options for importing CATIA structure files
        /// </summary>
        public CatiaImportOptions Catia { get; private set; }
        /// <summary>
        /// Gets the options for importing STL structure files
        /// </summary>
        public StlImportOptions Stl { get; private set; }
        /// <summary>
        /// Gets the options for importing OBJ structure files
        /// </summary>
        public ObjImportOptions Obj { get; private set; }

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
            this.Acis = new AcisImportOptions();
            this.Catia = new CatiaImportOptions();
            this.Stl = new StlImportOptions();
            this.Obj = new ObjImportOptions();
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
            
            this.Acis = new AcisImportOptions(settings);
            this.Catia = new CatiaImportOptions(settings);
            this.Stl = new StlImportOptions(settings);
            this.Obj = new ObjImportOptions(settings);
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
            
            this.Acis.Apply(settings);
            this.Catia.Apply(settings);
            this.Stl.Apply(settings);
            this.Obj.Apply(settings);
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

    /// <summary>
    /// Represents the options for importing ACIS files
    /// </summary>
    public class AcisImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets whether all <see cref="Body"/> objects are imported in an external structure file assembly
        /// </summary>
        [DefaultValue(false)]
        public bool CreateAssembly { get; set; }
        /// <summary>
        /// Occurs when <see cref="CreateAssembly"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> CreateAssemblyChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CreateAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CreateAssemblySetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        internal AcisImportOptions()
        {
            this.SetDefaults();
        }
        internal AcisImportOptions(UserSettings settings)
        {
            this.CreateAssembly = CreateAssemblySetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            CreateAssemblySetting.SetValue(settings, this.CreateAssembly);
        }

        private static class CreateAssemblySetting
        {
            internal const string Name = "FileSettings.Acis.ImportConvertBodiesToComponents";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.Acis.ImportConvertBodiesToComponents;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Acis.ImportConvertBodiesToComponents = value;
            }
        }
    }
    /// <summary>
    /// Represents the options for importing CATIA files
    /// </summary>
    public class CatiaImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets whether robust 3D and 2D Manufacturing and Inspection (PMI) text is imported
        /// </summary>
        [DefaultValue(false)]
        public bool ImportManufacturingData { get; set; }
        /// <summary>
        /// Occurs when <see cref="ImportManufacturingData"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> ImportManufacturingDataChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ImportManufacturingDataSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ImportManufacturingDataSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether complex <see cref="Face"/> geometry is simplified
        /// </summary>
        /// <remarks>
        /// The surface is still retained, but only those trim curves in the imported body are created.
        /// </remarks>
        [DefaultValue(true)]
        public bool SimplifySplineSurfaces { get; set; }
        /// <summary>
        /// Occurs when <see cref="SimplifySplineSurfaces"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> SimplifySplineSurfacesChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(SimplifySplineSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(SimplifySplineSurfacesSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        internal CatiaImportOptions()
        {
            this.SetDefaults();
        }
        internal CatiaImportOptions(UserSettings settings)
        {
            this.ImportManufacturingData = ImportManufacturingDataSetting.GetValue(settings);
            this.SimplifySplineSurfaces = SimplifySplineSurfacesSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            ImportManufacturingDataSetting.SetValue(settings, this.ImportManufacturingData);
            SimplifySplineSurfacesSetting.SetValue(settings, this.SimplifySplineSurfaces);
        }

        private static class ImportManufacturingDataSetting
        {
            internal const string Name = "FileSettings.Catia.ImportPmiData";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.Catia.ImportPmiData;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Catia.ImportPmiData = value;
            }
        }
        private static class SimplifySplineSurfacesSetting
        {
            internal const string Name = "FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                settings.FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries = value;
            }
        }
    }
    /// <summary>
    /// Represents the options for importing STL files
    /// </summary>
    public class StlImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets the units that are used to interpret STL coordinates
        /// </summary>
        /// <remarks>
        /// This must be set to a non-<c>null</c> value before importing any STL structure file.
        /// </remarks>
        [DefaultValue((string)null)]
        public UnitsSystem Units { get; set; }
        /// <summary>
        /// Occurs when <see cref="Units"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> UnitsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UnitsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UnitsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }
        
        internal StlImportOptions()
        {
            this.SetDefaults();
        }
        internal StlImportOptions(UserSettings settings)
        {
            this.Units = UnitsSetting.GetValue(settings);
        }

        internal void Apply(UserSettings settings)
        {
            UnitsSetting.SetValue(settings, this.Units);
        }

        private static class UnitsSetting
        {
            internal const string Name = "ImportStlUnits";
            internal static UnitsSystem GetValue(UserSettings settings)
            {
                // No stored unit type gives null, which matches the null default; a stored type is
                // wrapped in a new UnitsSystem built only from that length type.
                return settings.ImportStlUnits.HasValue ? UnitsSystem.Create(settings.ImportStlUnits.Value, null) : null;
            }
            internal static void SetValue(UserSettings settings, UnitsSystem value)
            {
                // Only the LengthType of the units is persisted, and null clears the stored value.
                settings.ImportStlUnits = value != null ? value.LengthType : new OblaLio.Numeric.LengthType?();
            }
        }
    }
    /// <summary>
    /// Represents the options for importing OBJ files
    /// </summary>
    public class ObjImportOptions : RemoteObject
    {
        /// <summary>
        /// Gets or sets the units that are used to interpret OBJ coordinates
        /// </summary>
        /// <remarks>
        /// This must be set to a non-<c>null</c> value before importing any OBJ structure file.
        /// </remarks>
        [DefaultValue((string)null)]
        public UnitsSystem Units { get; set; }
        /// <summary>
        /// Occurs when <see cref="Units"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> UnitsChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(UnitsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(UnitsSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        internal ObjImportOptions()
        {
            this.SetDefaults();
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
            internal const string Name = "ImportObjUnits";
            internal static UnitsSystem GetValue(UserSettings settings)
            {
                // No stored unit type gives null, which matches the null default; a stored type is
                // wrapped in a new UnitsSystem built only from that length type.
                return settings.ImportObjUnits.HasValue ? UnitsSystem.Create(settings.ImportObjUnits.Value, null) : null;
            }
            internal static void SetValue(UserSettings settings, UnitsSystem value)
            {
                // Only the LengthType of the units is persisted, and null clears the stored value.
                settings.ImportObjUnits = value != null ? value.LengthType : new OblaLio.Numeric.LengthType?();
            }
        }
    }

    /// <summary>
    /// Represents the OblaLio options
    /// </summary>
    public class Options : RemoteObject
    {
        /// <summary>
        /// Gets or sets the orientation of the world coordinate system
        /// </summary>
        [DefaultValue(WorldOrientation.UpIsZ)]
        public WorldOrientation WorldOrientation { get; set; }
        /// <summary>
        /// Occurs when <see cref="WorldOrientation"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> WorldOrientationChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(WorldOrientationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(WorldOrientationSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether the world coordinate system is displayed
        /// </summary>
        [DefaultValue(false)]
        public bool ShowWorldOrigin { get; set; }
        /// <summary>
        /// Occurs when <see cref="ShowWorldOrigin"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> ShowWorldOriginChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ShowWorldOriginSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ShowWorldOriginSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets whether the spin pivot point is displayed
        /// </summary>
        [DefaultValue(false)]
        public bool ShowSpinCenter { get; set; }
        /// <summary>
        /// Occurs when <see cref="ShowSpinCenter"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> ShowSpinCenterChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ShowSpinCenterSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ShowSpinCenterSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the color of the design background
        /// </summary>
        [DefaultValue("White")]
        public Color BackgroundColor { get; set; }
        /// <summary>
        /// Occurs when <see cref="BackgroundColor"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> BackgroundColorChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(BackgroundColorSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(BackgroundColorSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the position of tool guide windows
        /// </summary>
        [DefaultValue(ToolGuidePosition.Right)]
        public ToolGuidePosition ToolGuidePosition { get; set; }
        /// <summary>
        /// Occurs when <see cref="ToolGuidePosition"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> ToolGuidePositionChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(ToolGuidePositionSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(ToolGuidePositionSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets or sets the current culture
        /// </summary>
        /// <remarks>
        /// <c>null</c> or an empty string indicate that the default culture should be used.
        /// </remarks>
        [DefaultValue("")]
        public string Culture { get; set; }
        /// <summary>
        /// Occurs when <see cref="Culture"/> changes
        /// </summary>
        public static event EventHandler<EventArgs> CultureChanged
        {
            add { OptionsStatic.Instance.Add_SettingChanged(CultureSetting.Name, new EventHandlerShim<EventArgs>(value)); }
            remove { OptionsStatic.Instance.Remove_SettingChanged(CultureSetting.Name, new EventHandlerShim<EventArgs>(value)); }
        }

        /// <summary>
        /// Gets the options for importing files
        /// </summary>
        public ImportOptions Import { get; private set; }

        /// <summary>
        /// Gets the options for exporting files
        /// </summary>
        public ExportOptions Export { get; private set; }

        /// <summary>
        /// Gets the options for the design window
        /// </summary>
        public DesignWindowOptions DesignWindow { get; private set; }

        /// <summary>
        /// Gets the options for the drawing window
        /// </summary>
        public DrawingWindowOptions DrawingWindow { get; private set; }

        /// <summary>
        /// Gets the options for sheet metal operations
        /// </summary>
        public SheetMetalOptions SheetMetal { get; private set; }

        /// <summary>
        /// Creates a new <see cref="Options"/> object with default values
        /// </summary>
        public static Options Create()
        {
            return ApplicationStatic.Instance.CreateOptions();
        }

        internal Options()
        {
            this.SetDefaults();
            this.Import = new ImportOptions();
            this.Export = new ExportOptions();
            this.DesignWindow = new DesignWindowOptions();
            this.DrawingWindow = new DrawingWindowOptions();
            this.SheetMetal = new SheetMetalOptions();
        }
        internal Options(UserSettings settings)
        {
            this.WorldOrientation = WorldOrientationSetting.GetValue(settings);
            this.ShowWorldOrigin = ShowWorldOriginSetting.GetValue(settings);
            this.ShowSpinCenter = ShowSpinCenterSetting.GetValue(settings);
            this.BackgroundColor = BackgroundColorSetting.GetValue(settings);
            this.ToolGuidePosition = ToolGuidePositionSetting.GetValue(settings);
            this.Culture = CultureSetting.GetValue(settings);

            this.Import = new ImportOptions(settings);
            this.Export = new ExportOptions(settings);
            this.DesignWindow = new DesignWindowOptions(settings);
            this.DrawingWindow = new DrawingWindowOptions(settings);
            this.SheetMetal = new SheetMetalOptions(settings);
        }

        internal void Apply(UserSettings settings)
        {
            WorldOrientationSetting.SetValue(settings, this.WorldOrientation);
            ShowWorldOriginSetting.SetValue(settings, this.ShowWorldOrigin);
            ShowSpinCenterSetting.SetValue(settings, this.ShowSpinCenter);
            BackgroundColorSetting.SetValue(settings, this.BackgroundColor);
            ToolGuidePositionSetting.SetValue(settings, this.ToolGuidePosition);
            CultureSetting.SetValue(settings, this.Culture);

            this.Import.Apply(settings);
            this.Export.Apply(settings);
            this.DesignWindow.Apply(settings);
            this.DrawingWindow.Apply(settings);
            this.SheetMetal.Apply(settings);
        }

        private static class WorldOrientationSetting
        {
            internal const string Name = "TopViewDirection";
            internal static WorldOrientation GetValue(UserSettings settings)
            {
                return WorldOrientationHelper.ToExternal(settings.TopViewDirection);
            }
            internal static void SetValue(UserSettings settings, WorldOrientation value)
            {
                settings.TopViewDirection = WorldOrientationHelper.ToInternal(value);
            }
        }
        private static class ShowWorldOriginSetting
        {
            internal const string Name = "ShowOrigin";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.ShowOrigin;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                // Open windows are only touched when the value really changes, so reapplying the
                // same options does no window work.
                if (value != settings.ShowOrigin)
                {
                    settings.ShowOrigin = value;
                    // The setting alone does not update windows that are already open, so each one
                    // is given the new value here.
                    foreach (IInteractionWindow interactionWindow in InteractionWindow.AllWindows)
                    {
                        interactionWindow.ShowOrigin = value;
                    }
                }
            }
        }
        private static class ShowSpinCenterSetting
        {
            internal const string Name = "ShowSpinCenter";
            internal static bool GetValue(UserSettings settings)
            {
                return settings.ShowSpinCenter;
            }
            internal static void SetValue(UserSettings settings, bool value)
            {
                if (value != settings.ShowSpinCenter)
                {
                    settings.ShowSpinCenter = value;
                    foreach (IInteractionWindow interactionWindow in InteractionWindow.AllWindows)
                    {
                        interactionWindow.ShowSpinCenter = value;
                    }
                }
            }
        }
        private static class BackgroundColorSetting
        {
            internal const string Name = "DesignBackGroundColor";
            internal static Color GetValue(UserSettings settings)
            {
                return settings.DesignBackGroundColor;
            }
            internal static void SetValue(UserSettings settings, Color value)
            {
                // Scenes are only redrawn on a real change. Only DesignWindow instances are
                // refreshed, because the colour is the design background.
                if (value != settings.DesignBackGroundColor)
                {
                    settings.DesignBackGroundColor = value;
                    foreach (DesignWindow window in InteractionWindow.AllWindows.OfType<DesignWindow>())
                    {
                        window.UpdateScenes(UpdateSceneType.Window, false, false);
                    }
                }
            }
        }
        private static class ToolGuidePositionSetting
        {
            internal const string Name = "ToolGuidePosition";
            internal static ToolGuidePosition GetValue(UserSettings settings)
            {
                return ToolGuidePositionHelper.ToExternal(settings.ToolGuidePosition);
            }
            internal static void SetValue(UserSettings settings, ToolGuidePosition value)
            {
                settings.ToolGuidePosition = ToolGuidePositionHelper.ToInternal(value);
            }
        }
        private static class CultureSetting
        {
            internal const string Name = "UICulture";
            internal static string GetValue(UserSettings settings)
            {
                string value = settings.UICulture;
                // A stored null or "Default", in any letter case, is reported as the empty string,
                // the public way of saying "use the default culture".
                if (value == null || string.Compare(value, "Default", /* ignoreCase */ true) == 0)
                {
                    value = string.Empty;
                }
                return value;
            }
            internal static void SetValue(UserSettings settings, string value)
            {
                // Null is treated as empty so both mean the default culture and compare equal to
                // the stored empty string.
                if (value == null)
                {
                    value = string.Empty;
                }
                // Switching language is skipped when the stored string already matches, which
                // avoids an unneeded ChangeLanguageNow. The match is an exact, case-sensitive
                // comparison.
                if (settings.UICulture != value)
                {
                    CultureInfo culture = string.IsNullOrEmpty(value)
                        ? ApplicationManager.Application.DefaultCultureInfo
                        : CultureInfo.GetCultureInfo(value);
                    // Only the calling thread's UI culture is changed here.
                    Thread.CurrentThread.CurrentUICulture = culture;
                    ApplicationManager.Application.ChangeLanguageNow();
                    // The setting is stored only after the language switch has run, so a failure
                    // during the switch leaves the old name stored.
                    settings.UICulture = value;
                }
            }
        }
    }
}
