/*
 * Holds the AutoCAD and DWG options used on import and export: DWG implementation, export release,
 * view projection, handling of solids, polyfaces and hatches, dimension association, units and a
 * replacement font. Each option is a private field with a default, and a property whose setter
 * returns when the value is unchanged and otherwise calls NotifyPropertyChanged from SettingsBase
 * with that property's name, so listeners see only real changes. Three options are held as
 * ExtensibleEnum wrappers but are read and written through their plain enum types. Two static
 * helpers convert an AcadExportVersion to and from text through StringHelper, without needing an
 * instance.
 */
namespace OblaLio
{
    using OblaLio.Numeric;

    public class AutocadFileSettings : SettingsBase
    {
        #region Export Solids
        /// <summary>
        /// The field type is ExtensibleEnum&lt;AutocadExportSolidsOption&gt; while the property
        /// exposes the plain option; the getter, the setter's comparison and its assignment compile
        /// only because ExtensibleEnum supplies conversions and equality with the wrapped type, so
        /// changing that wrapper changes how this property behaves.
        /// </summary>
        private ExtensibleEnum<AutocadExportSolidsOption> exportSolidsOption = AutocadExportSolidsOption.ExportAllSolidsAsAcadSolids;
        public AutocadExportSolidsOption ExportSolidsOption
        {
            get { return exportSolidsOption; }
            set
            {
                if (exportSolidsOption == value)
                    return;
                exportSolidsOption = value;
                // The notice name matches the property name ExportSolidsOption. Listeners
                // keyed on nameof(ExportSolidsOption) will see this change.
                NotifyPropertyChanged(nameof(ExportSolidsOption));
            }
        }
        #endregion

        #region Import Replacement Font
        /// <summary>
        /// No initializer, so the font starts as null; the setter's == handles null, and assigning
        /// null again raises no notice.
        /// </summary>
        private string importReplacementFont;
        public string ImportReplacementFont
        {
            get { return importReplacementFont; }
            set
            {
                if (importReplacementFont == value)
                    return;
                importReplacementFont = value;
                NotifyPropertyChanged(nameof(ImportReplacementFont));
            }
        }
        #endregion

        #region Field Declarations
        /// <summary>
        /// DWG import and export both default to OpenDWG but are stored separately, so either can
        /// change without affecting the other.
        /// </summary>
        private DwgImplementation dwgExport = DwgImplementation.OpenDWG;

        private DwgImplementation dwgImport = DwgImplementation.OpenDWG;

        /// <summary>
        /// Export defaults to the 2013 release; ExportVersionToString and StringToExportVersion
        /// give its text form.
        /// </summary>
        private AcadExportVersion exportVersion = AcadExportVersion.Release2013;

        /// <summary>
        /// Defaults: drawings import by custom mapping; black-and-white and scaled DWG output are
        /// on; dimension association both ways, CP conversion, drawing-format inclusion, centering
        /// and the export-unit override are off.
        /// </summary>
        private AutocadDrawingImportOptions drawingImportOption = AutocadDrawingImportOptions.CustomMapping;

        private bool blackAndWhite = true;

        private bool associateDimsOnExport = false;

        private bool associateDimsOnImport = false;

        private bool allowCPConversion = false;

        private bool scaleDWGOutput = true;

        private bool includeDrawingFormat = false;

        private bool centerImportedModel = false;

        private bool overrideExportUnits = false;

        /// <summary>
        /// Polyfaces default to 3D entities in the 3D case and 2D entities in the 2D case, and
        /// hatches default to surfaces.
        /// </summary>
        private AutocadInsertPolyfaceInto3DOptions polyface3DOptions = AutocadInsertPolyfaceInto3DOptions.AsThreeDEntities;

        private AutocadInsertPolyfaceInto2DOptions polyface2DOptions = AutocadInsertPolyfaceInto2DOptions.AsTwoDEntities;

        private AutocadInsertHatchOptions hatchOptions = AutocadInsertHatchOptions.AsSurface;

        /// <summary>
        /// Units and view projection use the same wrapper as the solids option: file units start at
        /// millimeters and projection at AsOnScreen.
        /// </summary>
        private ExtensibleEnum<LengthType> autoCADFileUnits = LengthType.Millimeter;

        private ExtensibleEnum<AutocadExportViewProjection> exportViewProjection = AutocadExportViewProjection.AsOnScreen;

        /// <summary>
        /// Unit inference and both insert-time flags start off.
        /// </summary>
        private bool tryInferUnits = false;

        private bool insertAssumeModelSpaceUnitsAreSameAsDocumentUnits = false;

        private bool insertSetDocumentPropertiesToAutoCADProperties = false;

        #endregion

        #region Properties
        /// <summary>
        /// This flag and AutoCADFileUnits are stored independently, and nothing here checks that
        /// one is set when the other is read.
        /// </summary>
        public bool OverrideExportUnits
        {
            get { return overrideExportUnits; }
            set
            {
                // An equal value returns before the field or any listener is touched, so repeating
                // an assignment is free and silent.
                if (overrideExportUnits == value)
                    return;
                overrideExportUnits = value;
                NotifyPropertyChanged(nameof(OverrideExportUnits));
            }
        }
        public bool CenterImportedModel
        {
            get { return centerImportedModel; }
            set
            {
                if (centerImportedModel == value)
                    return;
                centerImportedModel = value;
                NotifyPropertyChanged(nameof(CenterImportedModel));
            }
        }

        public bool IncludeDrawingFormat
        {
            get { return includeDrawingFormat; }
            set
            {
                if (includeDrawingFormat == value)
                    return;
                includeDrawingFormat = value;
                NotifyPropertyChanged(nameof(IncludeDrawingFormat));
            }
        }

        /// <summary>
        /// Starts true, so clearing it is a real change that notifies, while setting it to true
        /// again does not.
        /// </summary>
        public bool ScaleDWGOutput
        {
            get { return scaleDWGOutput; }
            set
            {
                if (scaleDWGOutput == value)
                    return;
                scaleDWGOutput = value;
                NotifyPropertyChanged(nameof(ScaleDWGOutput));
            }
        }

        /// <summary>
        /// The notice carries the full property name through nameof, so a listener must match this
        /// long name exactly.
        /// </summary>
        public bool InsertAssumeModelSpaceUnitsAreSameAsDocumentUnits
        {
            get { return insertAssumeModelSpaceUnitsAreSameAsDocumentUnits; }
            set
            {
                if (insertAssumeModelSpaceUnitsAreSameAsDocumentUnits == value)
                    return;
                insertAssumeModelSpaceUnitsAreSameAsDocumentUnits = value;
                NotifyPropertyChanged(nameof(InsertAssumeModelSpaceUnitsAreSameAsDocumentUnits));
            }
        }
        public bool InsertSetDocumentPropertiesToAutoCADProperties
        {
            get { return insertSetDocumentPropertiesToAutoCADProperties; }
            set
            {
                if (insertSetDocumentPropertiesToAutoCADProperties == value)
                    return;
                insertSetDocumentPropertiesToAutoCADProperties = value;
                NotifyPropertyChanged(nameof(InsertSetDocumentPropertiesToAutoCADProperties));
            }
        }

        public bool AllowCPConversion
        {
            get { return allowCPConversion; }
            set
            {
                if (allowCPConversion == value)
                    return;
                allowCPConversion = value;
                NotifyPropertyChanged(nameof(AllowCPConversion));
            }
        }

        public DwgImplementation DwgExport
        {
            get { return dwgExport; }
            set
            {
                if (dwgExport == value)
                    return;
                dwgExport = value;
                NotifyPropertyChanged(nameof(DwgExport));
            }
        }

        public DwgImplementation DwgImport
        {
            get { return dwgImport; }
            set
            {
                if (dwgImport == value)
                    return;
                dwgImport = value;
                NotifyPropertyChanged(nameof(DwgImport));
            }
        }

        public AcadExportVersion ExportVersion
        {
            get { return exportVersion; }
            set
            {
                if (exportVersion == value)
                    return;
                exportVersion = value;
                NotifyPropertyChanged(nameof(ExportVersion));
            }
        }

        /// <summary>
        /// Forwards to StringHelper and keeps no state, so the text form is whatever
        /// StringHelper.ConvertToString yields for the enum value.
        /// </summary>
        public static string ExportVersionToString(AcadExportVersion version)
        {
            return StringHelper.ConvertToString(version);
        }

        public static AcadExportVersion StringToExportVersion(string version)
        {
            // ConvertFromString returns an object that is cast to AcadExportVersion; any exception
            // from the conversion or the cast reaches the caller, since nothing here catches it.
            return (AcadExportVersion)StringHelper.ConvertFromString(typeof(AcadExportVersion), version);
        }

        /// <summary>
        /// Defaults to true, so a fresh settings object keeps black and white on until this is
        /// cleared.
        /// </summary>
        public bool BlackAndWhite
        {
            get { return blackAndWhite; }
            set
            {
                if (blackAndWhite == value)
                    return;
                blackAndWhite = value;
                NotifyPropertyChanged(nameof(BlackAndWhite));
            }
        }

        public bool AssociateDimsOnExport
        {
            get { return associateDimsOnExport; }
            set
            {
                if (associateDimsOnExport == value)
                    return;
                associateDimsOnExport = value;
                NotifyPropertyChanged(nameof(AssociateDimsOnExport));
            }
        }

        public bool AssociateDimsOnImport
        {
            get { return associateDimsOnImport; }
            set
            {
                if (associateDimsOnImport == value)
                    return;
                associateDimsOnImport = value;
                NotifyPropertyChanged(nameof(AssociateDimsOnImport));
            }
        }

        public bool TryInferUnits
        {
            get { return tryInferUnits; }
            set
            {
                if (tryInferUnits == value)
                    return;
                tryInferUnits = value;
                NotifyPropertyChanged(nameof(TryInferUnits));

            }
        }

        public LengthType AutoCADFileUnits
        {
            // Returns the wrapped value converted to LengthType; the setter compares and stores
            // through the same conversions.
            get { return autoCADFileUnits; }
            set
            {
                if (autoCADFileUnits == value)
                    return;
                autoCADFileUnits = value;
                NotifyPropertyChanged(nameof(AutoCADFileUnits));
            }
        }

        public AutocadDrawingImportOptions DrawingImportOption
        {
            get
            {
                return drawingImportOption;
            }
            set
            {
                if (drawingImportOption == value)
                    return;
                drawingImportOption = value;
                NotifyPropertyChanged(nameof(DrawingImportOption));
            }
        }

        /// <summary>
        /// Option for how to insert a DWG file as 3D Points, and 3D Solids
        /// The files being imported are 3D elements which are 'flat',
        /// where they are originally in a 2D plane.
        /// </summary>
        public AutocadInsertPolyfaceInto3DOptions Polyface3DOptions
        {
            get
            {
                return polyface3DOptions;
            }
            set
            {
                if (polyface3DOptions == value)
                    return;
                polyface3DOptions = value;
                NotifyPropertyChanged(nameof(Polyface3DOptions));
            }
        }

        public AutocadInsertHatchOptions HatchOptions
        {
            get
            {
                return hatchOptions;
            }
            set
            {
                if (hatchOptions == value)
                    return;
                hatchOptions = value;
                NotifyPropertyChanged(nameof(HatchOptions));
            }
        }

        /// <summary>
        /// Option for how to insert a DWG file as 2D Points, and 2D Solids
        /// The files being imported are 3D elements which are 'flat',
        /// where they are originally in a 2D plane.
        /// </summary>
        public AutocadInsertPolyfaceInto2DOptions Polyface2DOptions
        {
            get
            {
                return polyface2DOptions;
            }
            set
            {
                if (polyface2DOptions == value)
                    return;
                polyface2DOptions = value;
                NotifyPropertyChanged(nameof(Polyface2DOptions));
            }
        }

        public AutocadExportViewProjection ExportViewProjection
        {
            // Follows the same wrapper path as AutoCADFileUnits: read and written as the plain
            // enum, stored as an ExtensibleEnum.
            get { return exportViewProjection; }
            set
            {
                if (exportViewProjection == value)
                    return;
                exportViewProjection = value;
                NotifyPropertyChanged(nameof(ExportViewProjection));
            }
        }

        #endregion
    }
}
