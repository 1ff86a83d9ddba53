using System.ComponentModel;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The import settings that Document.Open and Component.CreateFromFile apply while they import
    /// (through ApplyOptions), read from and written to the user settings as V19's are.
    /// </summary>
    public class ImportOptions : RemoteObject, IOptions
    {
        [DefaultValue(false)]
        public bool CreateExternalAssembly { get; set; }

        [DefaultValue(false)]
        public bool UseMatchingDocuments { get; set; }

        [DefaultValue(ImportCompleteness.Everything)]
        public ImportCompleteness Completeness { get; set; }

        [DefaultValue(false)]
        public bool CleanUpBodies { get; set; }

        [DefaultValue(false)]
        public bool StitchSurfaces { get; set; }

        /// <summary>
        /// Zero means the length accuracy is used when applied.
        /// </summary>
        [DefaultValue(0)]
        public double StitchTolerance { get; set; }

        [DefaultValue(false)]
        public bool ImportCurves { get; set; }

        [DefaultValue(false)]
        public bool ImportPoints { get; set; }

        [DefaultValue(false)]
        public bool ImportNames { get; set; }

        /// <summary>
        /// The workbench (simulation) import settings.
        /// </summary>
        public WorkbenchImportOptions Workbench { get; set; }

        /// <summary>
        /// New options hold the defaults, not the current user settings.
        /// </summary>
        public static ImportOptions Create()
        {
            return RemoteObject.Result(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Any, () => new ImportOptions());
        }

        internal ImportOptions()
        {
            Completeness = ImportCompleteness.Everything;
            Workbench = new WorkbenchImportOptions();
        }

        /// <summary>
        /// Snapshots the current user settings.
        /// </summary>
        internal ImportOptions(UserSettings settings)
        {
            CreateExternalAssembly = settings.ImportCreatesExternalAssembly;
            UseMatchingDocuments = settings.FastImport;
            FileSettings fileSettings = settings.FileSettings;
            LightWeightFileSettings light = fileSettings.LightWeight;
            // Sub-flags are checked in a fixed order, so if several are set the first wins.
            Completeness = ImportCompleteness.Everything;
            if (light.ImportLightWeightAssemblies)
            {
                if (light.ImportSaveHeavyLoadLight)
                    Completeness = ImportCompleteness.StructureAndRenderingWithBackup;
                else if (light.ImportLightWeightAssembliesAndGeometry)
                    Completeness = ImportCompleteness.StructureAndRendering;
                else if (fileSettings.FeatherWeight.ImportFeatherWeight)
                    Completeness = ImportCompleteness.Structure;
            }
            var processing = fileSettings.ImportProcessing;
            // Both read true only with the shared ImproveImportedBodies flag set.
            CleanUpBodies = processing.CleanAndSimplifyGeometry && processing.ImproveImportedBodies;
            StitchSurfaces = processing.StitchNearbySurfacesTogether && processing.ImproveImportedBodies;
            StitchTolerance = processing.StitchTolerance;
            ImportCurves = processing.ImportFreeCurves;
            ImportPoints = processing.ImportPoints;
            ImportNames = processing.ImportObjectNames;
            Workbench = new WorkbenchImportOptions(settings);
        }

        internal void Apply(UserSettings settings)
        {
            settings.ImportCreatesExternalAssembly = CreateExternalAssembly;
            settings.FastImport = UseMatchingDocuments;
            FileSettings fileSettings = settings.FileSettings;
            LightWeightFileSettings light = fileSettings.LightWeight;
            // Everything clears only the master flag; any other value sets exactly one sub-flag.
            bool enabled = Completeness != ImportCompleteness.Everything;
            light.ImportLightWeightAssemblies = enabled;
            if (enabled)
            {
                light.ImportSaveHeavyLoadLight = Completeness == ImportCompleteness.StructureAndRenderingWithBackup;
                light.ImportLightWeightAssembliesAndGeometry = Completeness == ImportCompleteness.StructureAndRendering;
                fileSettings.FeatherWeight.ImportFeatherWeight = Completeness == ImportCompleteness.Structure;
            }
            var processing = fileSettings.ImportProcessing;
            // The shared ImproveImportedBodies flag is only ever raised here, never lowered.
            processing.CleanAndSimplifyGeometry = CleanUpBodies;
            if (CleanUpBodies)
                processing.ImproveImportedBodies = true;
            processing.StitchNearbySurfacesTogether = StitchSurfaces;
            if (StitchSurfaces)
                processing.ImproveImportedBodies = true;
            // Zero is stored as the length accuracy.
            processing.StitchTolerance = StitchTolerance == 0 ? OblaLio.Geometry.Accuracy.LengthAccuracy : StitchTolerance;
            processing.ImportFreeCurves = ImportCurves;
            processing.ImportPoints = ImportPoints;
            processing.ImportObjectNames = ImportNames;
            Workbench.Apply(settings);
        }

        IOptions IOptions.Capture(UserSettings settings)
        {
            return new ImportOptions(settings);
        }

        void IOptions.Apply(UserSettings settings)
        {
            Apply(settings);
        }
    }
}
