using System;
using System.Collections.Generic;

using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.WBPlugInPM;

using SyreNor.Utilities;

namespace SyreNor
{
    /// <summary>
    /// Preferences model for the export
    /// </summary>
    public class Preferences
    {
        private readonly eEntityDim _partDimensions;
        /// <summary>
        /// Constructor for external client connections.
        /// </summary>
        public Preferences()
        {
            // Without stream data all body dimensions are imported.
            _partDimensions = eEntityDim.eEntityDim_All;
            ParameterPrefixes = new string[0];
            CadAttributePrefixes = new string[0];
            NamedSelectionPrefixes = new string[0];
            AnalysisType = eAnalysisType.eATYPUnknown;
            MixedDimensionResolution = eMixedPartImportType.eMixPartType_MixedDimension;
            AttachFlattenedAssembly = true;
            UseCADMassProperties = true;
        }
        
        public Preferences(string presetName)
        {
            // Only this exact preset name fills in the full set of PMDB defaults; any other name
            // gets the same minimal defaults as the parameterless constructor.
            if (presetName == "ExportPMDB")
            {
                _partDimensions = eEntityDim.eEntityDim_All;
                ParameterPrefixes = new string[0];
                CadAttributePrefixes = new string[0];
                NamedSelectionPrefixes = new string[0];
                PlanePrefixes = new string[0];
                CoordinateSystemPrefixes = new string[0];

                AnalysisType = eAnalysisType.eATYPUnknown;
                MixedDimensionResolution = eMixedPartImportType.eMixPartType_MultiBody;
                AttachFlattenedAssembly = true;
                AdvancedGeomProcessing = false;
                AngularDeviation = 0;
                AttachWeightClass = eAttachWeightClass.eAll;
                CadAssociativity = false;
                CadAttributeTransfer = true;
                DoSmartUpdate = false;
                GeometryDeviation = 0;
                ImportCoordinateSys = true;
                ImportPlanes = true;
                ImportUsingInstances = true;
                ImportWorkPoints = true;
                IsSelectiveUpdate = false;
                MaterialProperties = true;
                GrantaMaterialProperties = false;
                MaxFacetSize = 0;
                NamedSelection = true;
                ParameterProcessingType = eImportParameterType.eImprtParmTypeUnknown;
                PlugInFacetQuality = ePlugInFacetQuality.ePlugInFacetQualityProGrainSize3D;
                ProcessEnclosureAndSymmetry = true;
                ReaderSavePart = false;
                TargetApplication = eTargetApp.eAppMechanical;
                TempDirectory = System.IO.Path.GetTempPath();
                TempFileForSave = null;
                UseCADMassProperties = true;
            }
            else
            {
                // Set defaults and fall through to external workbench
                _partDimensions = eEntityDim.eEntityDim_All;
                ParameterPrefixes = new string[0];
                CadAttributePrefixes = new string[0];
                NamedSelectionPrefixes = new string[0];
                AnalysisType = eAnalysisType.eATYPUnknown;
                MixedDimensionResolution = eMixedPartImportType.eMixPartType_MixedDimension;
                AttachFlattenedAssembly = true;
                UseCADMassProperties = true;
            }
        }

        public Preferences(StreamWrapper initStream)
        {
            // The fields are read strictly in stream order; each unnamed read skips a value that
            // this exporter ignores, and removing one would shift every field after it.
            StreamReader reader = new StreamReader(initStream);

            reader.ReadInt32();
            reader.ReadUInt16();
            TempFileForSave = reader.ReadString();

            // Read PartDim stuff
            reader.ReadInt32();
            Convert.ToBoolean(reader.ReadInt32());
            bool ImportSolidBodies = Convert.ToBoolean(reader.ReadInt32());
            bool ImportSurfaceBodies = Convert.ToBoolean(reader.ReadInt32());
            bool ImportWireBodies = Convert.ToBoolean(reader.ReadInt32());

            // Starts with no dimensions and adds one flag per enabled body type, so a stream with
            // every flag off imports no solids, surfaces or wires.
            _partDimensions = (eEntityDim)0;

            if (ImportSolidBodies)
            {
                _partDimensions = _partDimensions | eEntityDim.eEntity_Solid;
            }
            if (ImportSurfaceBodies)
            {
                _partDimensions = _partDimensions | eEntityDim.eEntity_Surface;
            }
            if (ImportWireBodies)
            {
                _partDimensions = _partDimensions | eEntityDim.eEntity_Line;
            }

            MixedDimensionResolution = (eMixedPartImportType)Enum.ToObject(typeof(eMixedPartImportType), 
                Convert.ToInt16(reader.ReadUInt16()));
            ParameterProcessingType = (eImportParameterType)Enum.ToObject(typeof(eImportParameterType), 
                Convert.ToInt16(reader.ReadUInt16()));

            // Read parameters
            string paramString = reader.ReadString();
            // Split on an empty string gives one empty prefix, not an empty array.
            ParameterPrefixes = paramString.Split(';');

            // Read attributes
            CadAttributeTransfer = Convert.ToBoolean(reader.ReadInt32());
            string cadAttribString = reader.ReadString();
            CadAttributePrefixes = cadAttribString.Split(';');

            NamedSelection = Convert.ToBoolean(reader.ReadInt32());
            string namedSelString = reader.ReadString();
            NamedSelectionPrefixes = namedSelString.Split(';');

            ImportCoordinateSys = Convert.ToBoolean(reader.ReadInt32());
            string cSysString = reader.ReadString();
            CoordinateSystemPrefixes = cSysString.Split(';');

            // Two 16-bit values are skipped here to keep the stream aligned.
            reader.ReadUInt16();
            reader.ReadUInt16();
            
            TempDirectory = reader.ReadString();
            AnalysisType = (eAnalysisType)Enum.ToObject(typeof(eAnalysisType), 
                Convert.ToInt16(reader.ReadUInt16()));
            TargetApplication = (eTargetApp)Enum.ToObject(typeof(eTargetApp), 
                Convert.ToInt16(reader.ReadUInt16()));
            AttachWeightClass = (eAttachWeightClass)Enum.ToObject(typeof(eAttachWeightClass),
                Convert.ToInt16(reader.ReadUInt16()));

            MaterialProperties = Convert.ToBoolean(reader.ReadInt32());
            ImportWorkPoints = Convert.ToBoolean(reader.ReadInt32());
            ImportUsingInstances = Convert.ToBoolean(reader.ReadInt32());

            // New 12.1 option
            ProcessEnclosureAndSymmetry = Convert.ToBoolean(reader.ReadInt32());

            // New 12.1 option to indicate that the body format should
            // update the file format used for saving to be .agdb to support
            // multibody parts on save and subsequent import into workbench
            Convert.ToBoolean(reader.ReadInt32());

            // This flag indicates that the writer should not remove
            // file extensions from geometry entries. This is used
            // in DesignModeler for internal data migration and is not
            // exposed to the user
            Convert.ToBoolean(reader.ReadInt32());

            //Batch Option flag for Simulation/Geometry
            Convert.ToBoolean(reader.ReadUInt16());

            //  In case of preserving part folder structure of CAD files
            reader.ReadDouble();

            // DesignModeler Smart Update
            DoSmartUpdate = Convert.ToBoolean(reader.ReadInt32());

            CadAssociativity = Convert.ToBoolean(reader.ReadInt32());

            ReaderSavePart = Convert.ToBoolean(reader.ReadInt32());
            AttachFlattenedAssembly = Convert.ToBoolean(reader.ReadInt32());

            // This is used in workbench to distinguish between internal
            // workbench invocation (where this filter is used as the --
            // importer) and external invocations as used in current
            // Application principle
            Convert.ToBoolean(reader.ReadInt32());

            //  Flag to indicate that 3D file should not be written out even if it exists
            //  This is used to dump the third imported file in some external code scenarios
            Convert.ToBoolean(reader.ReadInt32());

            Convert.ToBoolean(reader.ReadInt32());

            // New option for up-front geometry processing
            AdvancedGeomProcessing = Convert.ToBoolean(reader.ReadInt32());
            PlugInFacetQuality = (ePlugInFacetQuality)Enum.ToObject(typeof(ePlugInFacetQuality), Convert.ToInt16(reader.ReadUInt16()));
          
            // If the eTargetApp.External calls this plugin with facet quality 7 then it will provide users the
            // ability to enter custom geometry processing deviations.
            if (PlugInFacetQuality == ePlugInFacetQuality.eCustomDeviation)
            {
                // These three doubles are in the stream only for custom facet quality; reading
                // them in any other case would misalign the fields after them.
                GeometryDeviation = reader.ReadDouble();
                AngularDeviation = reader.ReadDouble();
                MaxFacetSize = reader.ReadDouble();
            }

            // Read after the optional deviation block, so the stream position here depends on the
            // facet quality read above.
            UseCADMassProperties = Convert.ToBoolean(reader.ReadInt32());

            // Granta Material Properties
            GrantaMaterialProperties = Convert.ToBoolean(reader.ReadInt32());
        }

        /// <summary>
        /// Import solid bodies?
        /// </summary>
        public bool ImportSolidBodies
        {
            get { return ((_partDimensions & eEntityDim.eEntity_Solid) == eEntityDim.eEntity_Solid); }
        }

        /// <summary>
        /// Import surface bodies?
        /// </summary>
        public bool ImportSurfaceBodies
        {
            get { return ((_partDimensions & eEntityDim.eEntity_Surface) == eEntityDim.eEntity_Surface); }
        }

        /// <summary>
        /// Import wire bodies?
        /// </summary>
        public bool ImportWireBodies
        {
            get { return ((_partDimensions & eEntityDim.eEntity_Line) == eEntityDim.eEntity_Line); }
        }

        /// <summary>
        /// Import mesh bodies?
        /// </summary>
        public bool ImportMeshBodies
        {
            // Mesh bodies are always exported, whatever the stream says.
            get { return true; }
        }

        /// <summary>
        /// Constant, Geometry, or Composite. "All" is not supported.
        /// </summary>
        public eImportParameterType ParameterProcessingType { get; private set; }

        /// <summary>
        /// Prefixes for the names of parameters to transfer.
        /// </summary>
        public ICollection<string> ParameterPrefixes { get; private set; }

        /// <summary>
        /// Should any CAD Attributes be transferred?
        /// </summary>
        public bool CadAttributeTransfer { get; private set; }

        /// <summary>
        /// Prefixes for the names of CAD Attributes to transfer.
        /// </summary>
        public ICollection<string> CadAttributePrefixes { get; private set; }

        /// <summary>
        /// Should any Named Selections be transferred?
        /// </summary>
        public bool NamedSelection { get; private set; }

        /// <summary>
        /// Prefixes for the names of Named Selections to transfer.
        /// </summary>
        public ICollection<string> NamedSelectionPrefixes { get; private set; }

        /// <summary>
        /// Target application for the export.
        /// </summary>
        public eTargetApp TargetApplication { get; private set; }

        /// <summary>
        /// Should materials be transferred?
        /// </summary>
        public bool MaterialProperties { get; private set; }

        /// <summary>
        /// Should CAD associativity be maintained after import? This means that
        /// an mechanical analysis will remember the the original source file 
        /// for supported sources and reimport the geometry as changes
        /// are made
        /// </summary>
        public bool CadAssociativity { get; private set; }

        /// <summary>
        /// Should Coordinate Systems be transferred?
        /// </summary>
        public bool ImportCoordinateSys { get; private set; }

        /// <summary>
        /// Prefixes for the names of Coordinate Systems to transfer.
        /// </summary>
        public ICollection<string> CoordinateSystemPrefixes { get; private set; }

        /// <summary>
        /// Should 2D Planes be transferred?
        /// </summary>
        public bool ImportPlanes { get; private set; }

        /// <summary>
        /// Prefixes for the names of 2D Planes to transfer.
        /// </summary>
        public ICollection<string> PlanePrefixes { get; private set; }
        
        /// <summary>
        /// Should work points be transferred?
        /// </summary>
        public bool ImportWorkPoints { get; private set; }
        
        /// <summary>
        /// Should the file be saved after import?
        /// </summary>
        public bool ReaderSavePart { get; private set; }
        
        /// <summary>
        /// Should a smart update be performed?
        /// </summary>
        public bool DoSmartUpdate { get; private set; }

        /// <summary>
        /// Whether or not to attach flattened assembly 
        /// </summary>
        public bool AttachFlattenedAssembly { get; private set; }

        /// <summary>
        /// Returns the directory where the exported file should be saved.
        /// </summary>
        public string TempDirectory { get; private set; }

        /// <summary>
        /// Type of analysis to be performed for the import.
        /// </summary>
        public eAnalysisType AnalysisType { get; private set; }

        /// <summary>
        /// How to manage mixed dimension files (e.g. a file that mixes surface and solid 
        /// bodies).
        /// </summary>
        public eMixedPartImportType MixedDimensionResolution { get; private set; }

        /// <summary>
        /// Importing instances vs. bodies?
        /// </summary>
        public bool ImportUsingInstances { get; private set; }

        /// <summary>
        /// Process enclosures and symmetry
        /// </summary>
        public bool ProcessEnclosureAndSymmetry { get; private set; }

        /// <summary>
        /// Intermediate file to save for import.
        /// </summary>
        public string TempFileForSave { get; private set; }

        /// <summary>
        /// Class of weight attachments to process.
        /// </summary>
        public eAttachWeightClass AttachWeightClass { get; private set; }

        /// <summary>
        /// Controls the fidelity of the resulting geometry
        /// Visual Facet (5), Pro Facet (6) or Custom Facet (7) is taken into account by the plug-in
        /// GeometryDeviation, AngularDeviation and MaxFacetSize are only read
        /// when facet quality == Custom Facet (7)
        /// </summary>
        public ePlugInFacetQuality PlugInFacetQuality { get; private set; }

        /// <summary>
        ///  Geometry deviation indicates the relative geometry deviation
        /// </summary>
        public double GeometryDeviation { get; private set; }

        /// <summary>
        /// Angular deviation indicates the geometry deviation between two facets
        /// </summary>
        public double AngularDeviation { get; private set; }

        /// <summary>
        /// The maximum size of a facet
        /// </summary>
        public double MaxFacetSize { get; private set; }

        /// <summary>
        /// Perform advanced geometry processing including midsurface generation, defeaturing 
        /// and stitching.
        /// </summary>
        public bool AdvancedGeomProcessing { get; private set; }

        /// <summary>
        /// Should CAD mass properties be used instead of the calculated mass properties
        /// from the geometry?
        /// </summary>
        public bool UseCADMassProperties { get; private set; }

        /// <summary>
        /// Use Granta Material Properties?
        /// </summary>
        public bool GrantaMaterialProperties { get; private set; }

        /// <summary>
        /// Is a Selective Update?
        /// </summary>
        public bool IsSelectiveUpdate { get; set; }

        /// <summary>
        ///  Indicates whether supplemental data is supported based on the
        ///  attachWeightClass value
        /// </summary>
        public bool IsSupplementalDataSupportedWeightClass
        {
            get
            {
                // Supplemental data is supported for constraint attachments or for all
                // attachments, and for no other weight class.
                return (AttachWeightClass == eAttachWeightClass.eConstraints || AttachWeightClass == eAttachWeightClass.eAll);
            }
        }
    }
}
