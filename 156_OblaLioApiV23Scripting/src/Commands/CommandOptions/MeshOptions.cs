/*
 * Exposes import settings to scripts as WorkbenchSettings and converts them to and from
 * OblaLio.WorkbenchSettings. WorkbenchSettingsHelper.GetInternal builds a scripting instance from
 * an OblaLio one, and ToInternal builds an OblaLio instance from a scripting one; both copy every
 * public property. Three enum-typed settings cross the boundary as plain integer casts, so their
 * numeric values must line up on both sides, while the length unit goes through the name-based
 * switch in StlImportExportOptionsHelper, which throws on a unit it does not list. Default values
 * live in field initializers split between the top and the bottom of the class.
 */
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Within this namespace the unqualified name WorkbenchSettings resolves to the scripting class
    /// declared below, because the innermost namespace is searched first; the OblaLio type
    /// therefore needs its qualified name.
    /// </summary>
    internal static class WorkbenchSettingsHelper
    {
        /// <summary>
        /// Returns the scripting type, built from each property of the given OblaLio settings, so
        /// it is the counterpart of WorkbenchSettings.ToInternal.
        /// </summary>
        public static WorkbenchSettings GetInternal(this OblaLio.WorkbenchSettings settings)
        {
            // Parameters, AnalysisType and MixedImportResolution are cast straight to the
            // scripting enums without validation, so a number with no matching member yields an
            // unnamed enum value; the length unit instead goes through GetExternalType, which
            // throws ArgumentOutOfRangeException for a LengthType it does not list.
            return new WorkbenchSettings()
            {
                AlwaysUseSpatialReader = settings.AlwaysUseSpatialReader,
                SolidBodies = settings.SolidBodies,
                SurfaceBodies = settings.SurfaceBodies,
                LineBodies = settings.LineBodies,
                Parameters = (ParameterImport)settings.Parameters,
                ParameterKey = settings.ParameterKey,
                NamedSelections = settings.NamedSelections,
                NamedSelectionsKey = settings.NamedSelectionsKey,
                Attributes = settings.Attributes,
                AttributeKey = settings.AttributeKey,
                MaterialProperties = settings.MaterialProperties,
                AnalysisType = (AnalysisType)settings.AnalysisType,
                UseAssociativity = settings.UseAssociativity,
                CoordinateSystems = settings.CoordinateSystems,
                CoordinateSystemKey = settings.CoordinateSystemKey,
                WorkPoints = settings.WorkPoints,
                ReaderModeSavesUpdatedFile = settings.ReaderModeSavesUpdatedFile,
                ImportUsingInstances = settings.ImportUsingInstances,
                SmartCadUpdate = settings.SmartCADUpdate,
                DecomposeDisjointGeometry = settings.DecomposeDisjoingGeometry,
                MixedImportResolution = (MixedImportResolutionType)settings.MixedImportResolution,
                PmdbLengthUnitType = settings.PMDBLengthUnitType.GetExternalType()
            };
        }
    }

    /// <summary>
    /// Has no declared constructor, so a new instance takes all its starting values from field
    /// initializers and type defaults: SolidBodies, SurfaceBodies, UseAssociativity,
    /// ImportUsingInstances, SmartCadUpdate and DecomposeDisjointGeometry start true, AnalysisType
    /// starts ThreeDimensional and PmdbLengthUnitType starts M.
    /// </summary>
    public class WorkbenchSettings
    {
        /// <summary>
        /// Fields declared here have no initializer, so the booleans start false and the two enum
        /// fields start at their zero value; their position relative to the initialized fields at
        /// the end of the class has no effect on when any field is set.
        /// </summary>
        private bool alwaysUseSpatialReader;
        private bool lineBodies;
        private ParameterImport parameters;
        private bool namedSelections;
        private bool attributes;
        private bool materialProps;
        private bool coordinateSystems;
        private bool workPoints;
        private bool readerModeSavesUpdatedFile;
        private MixedImportResolutionType mixedImportResolution;

        [OblaLio.Scripting.LocalizedParameterAttribute("AlwaysUseSpatialReader", "ScriptAlwaysUseSpatialReader")]
        public bool AlwaysUseSpatialReader
        {
            get
            {
                return alwaysUseSpatialReader;
            }
            set
            {
                alwaysUseSpatialReader = value;
            }
        }

        /// <summary>
        /// Backed by solidBodies, whose initializer near the end of the class makes it true by
        /// default.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("SolidBodies", "ScriptSolidBodies")]
        public bool SolidBodies
        {
            get
            {
                return solidBodies;
            }
            set
            {
                solidBodies = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("SurfaceBodies", "ScriptSurfaceBodies")]
        public bool SurfaceBodies
        {
            get
            {
                return surfaceBodies;
            }
            set
            {
                surfaceBodies = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("LineBodies", "ScriptLineBodies")]
        public bool LineBodies
        {
            get
            {
                return lineBodies;
            }
            set
            {
                lineBodies = value;
            }
        }

        /// <summary>
        /// Stored as the scripting enum but passed to and read from OblaLio.WorkbenchSettings as an
        /// integer, so renumbering ParameterImport changes which integer the OblaLio side receives.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("Parameters", "ScriptParameters")]
        public ParameterImport Parameters
        {
            get
            {
                return parameters;
            }
            set
            {
                parameters = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("ParameterKey", "ScriptParameterKey")]
        public string ParameterKey
        {
            get
            {
                return parameterKey;
            }
            set
            {
                parameterKey = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("NamedSelections", "ScriptNamedSelections")]
        public bool NamedSelections
        {
            get
            {
                return namedSelections;
            }
            set
            {
                namedSelections = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("NamedSelectionsKey", "ScriptNamedSelectionsKey")]
        public string NamedSelectionsKey
        {
            get
            {
                return namedSelectionKey;
            }
            set
            {
                namedSelectionKey = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("Attributes", "ScriptAttributes")]
        public bool Attributes
        {
            get
            {
                return attributes;
            }
            set
            {
                attributes = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("AttributeKey", "ScriptAttributeKey")]
        public string AttributeKey
        {
            get
            {
                return attributeKey;
            }
            set
            {
                attributeKey = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("MaterialProperties", "ScriptMaterialProperties")]
        public bool MaterialProperties
        {
            get
            {
                return materialProps;
            }
            set
            {
                materialProps = value;
            }
        }

        /// <summary>
        /// Starts as ThreeDimensional and, like Parameters, crosses to the OblaLio side as an int
        /// cast.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("AnalysisType", "ScriptAnalysisType")]
        public AnalysisType AnalysisType
        {
            get
            {
                return analysisType;
            }
            set
            {
                analysisType = value;
            }
        }
        
        [OblaLio.Scripting.LocalizedParameterAttribute("UseAssociativity", "ScriptUseAssociativity")]
        public bool UseAssociativity
        {
            get
            {
                return useAssociativity;
            }
            set
            {
                useAssociativity = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("CoordinateSystems", "ScriptCoordinateSystems")]
        public bool CoordinateSystems
        {
            get
            {
                return coordinateSystems;
            }
            set
            {
                coordinateSystems = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("CoordinateSystemKey", "ScriptCoordinateSystemKey")]
        public string CoordinateSystemKey
        {
            get
            {
                return coordinateSystemKey;
            }
            set
            {
                coordinateSystemKey = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("WorkPoints", "ScriptWorkPoints")]
        public bool WorkPoints
        {
            get
            {
                return workPoints;
            }
            set
            {
                workPoints = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("ReaderModeSavesUpdatedFile", "ScriptReaderModeSavesUpdatedFile")]
        public bool ReaderModeSavesUpdatedFile
        {
            get
            {
                return readerModeSavesUpdatedFile;
            }
            set
            {
                readerModeSavesUpdatedFile = value;
            }
        }

        [OblaLio.Scripting.LocalizedParameterAttribute("ImportUsingInstances", "ScriptImportUsingInstances")]
        public bool ImportUsingInstances
        {
            get
            {
                return importUsingInstances;
            }
            set
            {
                importUsingInstances = value;
            }
        }

        /// <summary>
        /// Pairs with the OblaLio member SmartCADUpdate in both conversions.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("SmartCadUpdate", "ScripSmartCadUpdate")]
        public bool SmartCadUpdate
        {
            get
            {
                return smartCADUpdate;
            }
            set
            {
                smartCADUpdate = value;
            }
        }

        /// <summary>
        /// Pairs with the OblaLio member DecomposeDisjoingGeometry, whose spelling differs from
        /// this property's, in both conversions.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("DecomposeDisjointGeometry", "ScriptDecomposeDisjointGeometry")]
        public bool DecomposeDisjointGeometry
        {
            get
            {
                return decomposeDisjointGeom;
            }
            set
            {
                decomposeDisjointGeom = value;
            }
        }

        /// <summary>
        /// An int cast in both directions, so the numeric values of MixedImportResolutionType must
        /// match the integers the OblaLio side uses.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("MixedImportResolution", "ScriptMixedImportResolution")]
        public MixedImportResolutionType MixedImportResolution
        {
            get
            {
                return mixedImportResolution;
            }
            set
            {
                mixedImportResolution = value;
            }
        }

        /// <summary>
        /// Converted by name through StlImportExportOptionsHelper in both directions; either
        /// conversion throws ArgumentOutOfRangeException for a unit without a case there.
        /// </summary>
        [OblaLio.Scripting.LocalizedParameterAttribute("PmdbLengthUnitType", "ScriptPmdbLengthUnitType")]
        public LengthUnits PmdbLengthUnitType
        {
            get
            {
                return pmdbLengthUnit;
            }
            set
            {
                pmdbLengthUnit = value;
            }
        }

        /// <summary>
        /// Builds a new OblaLio.WorkbenchSettings from the current property values and keeps no
        /// reference to it, so later edits to this object do not reach the returned instance. A
        /// property added to this class needs an entry here and in GetInternal, or it is dropped on
        /// a round trip.
        /// </summary>
        public OblaLio.WorkbenchSettings ToInternal()
        {
            // The three enum properties become integers through (int) casts, and
            // PmdbLengthUnitType goes through GetInternalType, which can throw; if it does, no
            // object is returned.
            return new OblaLio.WorkbenchSettings()
            {
                AlwaysUseSpatialReader = this.AlwaysUseSpatialReader,
                SolidBodies = this.SolidBodies,
                SurfaceBodies = this.SurfaceBodies,
                LineBodies = this.LineBodies,
                Parameters = (int)this.Parameters,
                ParameterKey = this.ParameterKey,
                NamedSelections = this.NamedSelections,
                NamedSelectionsKey = this.NamedSelectionsKey,
                Attributes = this.Attributes,
                AttributeKey = this.AttributeKey,
                MaterialProperties = this.MaterialProperties,
                AnalysisType = (int)this.AnalysisType,
                UseAssociativity = this.UseAssociativity,
                CoordinateSystems = this.CoordinateSystems,
                CoordinateSystemKey = this.CoordinateSystemKey,
                WorkPoints = this.WorkPoints,
                ReaderModeSavesUpdatedFile = this.ReaderModeSavesUpdatedFile,
                ImportUsingInstances = this.ImportUsingInstances,
                SmartCADUpdate = this.SmartCadUpdate,
                DecomposeDisjoingGeometry = this.DecomposeDisjointGeometry,
                MixedImportResolution = (int)this.MixedImportResolution,
                PMDBLengthUnitType = this.PmdbLengthUnitType.GetInternalType()
            };
        }

        /// <summary>
        /// An instance left untouched therefore converts through ToInternal to OblaLio settings
        /// with these values, false for every other flag, and the integer 0 for Parameters and
        /// MixedImportResolution.
        /// </summary>
        private bool solidBodies = true;
        private bool surfaceBodies = true;
        private string parameterKey = "ANS;DS";
        private string namedSelectionKey = "NS";
        private string attributeKey = "SDFEA;DDM";
        private AnalysisType analysisType = OblaLio.Api.V23.Scripting.Commands.CommandOptions.AnalysisType.ThreeDimensional;
        private bool useAssociativity = true;
        private string coordinateSystemKey = "";
        private bool importUsingInstances = true;
        private bool smartCADUpdate = true;
        private bool decomposeDisjointGeom = true;
        /// <summary>
        /// GetInternalType maps this starting unit to OblaLio.Numeric.LengthType.M.
        /// </summary>
        private LengthUnits pmdbLengthUnit = LengthUnits.M;
    }
}
