using Melmedex.Common.Interop.DSPartMgr;
using Melmedex.Common.Interop.WBPlugInPM;
using SyreNor.Utilities;
using System;

namespace SyreNor
{
    /// <summary>
    /// This class handles all of the user preferences.
    /// </summary>
    public class Preferences
    {
        private readonly eEntityDim _partDimensions;

        /// <summary>
        /// Default preferences used when no host stream is given: all body dimensions are imported,
        /// prefix lists are empty, and the flattened assembly is attached.
        /// </summary>
        public Preferences()
        {
            _partDimensions = eEntityDim.eThreeD | eEntityDim.eTwoD | eEntityDim.eOneD;
            ParameterPrefixes = new string[0];
            CadAttributePrefixes = new string[0];
            NamedSelectionPrefixes = new string[0];
            CoordinateSystemPrefixes = new string[0];
            AnalysisType = eAnalysisType.eAnalysisNone;
            MixedDimensionResolution = eMixedPartImportType.eMixed_All;
            AttachFlattenedAssembly = true;
        }

        /// <summary>
        /// Initializes a new instance of the Preferences class.
        /// </summary>
        public Preferences(StreamWrapper initStream)
        {
            // Intentionally discard these values, they were added in the current release
            // to permit future expansion but no action has been made on any of these values yet.
            StreamReader stream = new StreamReader(initStream);
            // Fields must be read in exactly the host's order and width. Skipping or reordering
            // any read, including a discarded one, shifts every field after it.
            stream.ReadInt32();
            Convert.ToBoolean(stream.ReadUInt16());
            this.TempFileForSave = stream.ReadString();
            stream.ReadInt32();
            Convert.ToBoolean(stream.ReadInt32());

            // Original data attributes
            bool importSolidBodies = Convert.ToBoolean(stream.ReadInt32());
            bool importSurfaceBodies = Convert.ToBoolean(stream.ReadInt32());
            bool importWireBodies = Convert.ToBoolean(stream.ReadInt32());

            // The three booleans build a flag set. For example, solid and wire without surface
            // gives eThreeD | eOneD.
            _partDimensions = eEntityDim.eNone;
            if (importSolidBodies)
            {
                _partDimensions |= eEntityDim.eThreeD;
            }
            if (importSurfaceBodies)
            {
                _partDimensions |= eEntityDim.eTwoD;
            }
            if (importWireBodies)
            {
                _partDimensions |= eEntityDim.eOneD;
            }

            // Each enum is read as a 16-bit value; Enum.ToObject accepts numbers the enum does not
            // define.
            this.MixedDimensionResolution = (eMixedPartImportType)Enum.ToObject(typeof(eMixedPartImportType), Convert.ToInt16(stream.ReadUInt16()));
            this.ParameterProcessingType = (eImportParameterType)Enum.ToObject(typeof(eImportParameterType), Convert.ToInt16(stream.ReadUInt16()));

            string parameterPrefix = stream.ReadString();
            // Prefixes are separated by semicolons. An empty string yields a single empty entry,
            // not an empty list.
            this.ParameterPrefixes = parameterPrefix.Split(';');

            this.CadAttributeTransfer = Convert.ToBoolean(stream.ReadInt32());

            string attributePrefix = stream.ReadString();
            this.CadAttributePrefixes = attributePrefix.Split(';');

            this.NamedSelection = Convert.ToBoolean(stream.ReadInt32());
            string namedSelePrefix = stream.ReadString();
            this.NamedSelectionPrefixes = namedSelePrefix.Split(';');

            this.ImportCoordinateSys = Convert.ToBoolean(stream.ReadInt32());

            string csPrefix = stream.ReadString();
            this.CoordinateSystemPrefixes = csPrefix.Split(';');

            //Intentional discard of Import Planes
            stream.ReadUInt16();

            //Intentional discard of Import Points
            stream.ReadUInt16();

            this.TempDirectory = stream.ReadString();
            this.AnalysisType = (eAnalysisType)Enum.ToObject(typeof(eAnalysisType), Convert.ToInt16(stream.ReadUInt16()));
            this.TargetApplication = (eTargetApp)Enum.ToObject(typeof(eTargetApp), Convert.ToInt16(stream.ReadUInt16()));
            this.AttachWeightClass = (eAttachWeightClass)Enum.ToObject(typeof(eAttachWeightClass), Convert.ToInt16(stream.ReadUInt16()));

            this.MaterialProperties = Convert.ToBoolean(stream.ReadInt32());
            this.ImportWorkPoints = Convert.ToBoolean(stream.ReadInt32());
            this.ImportUsingInstances = Convert.ToBoolean(stream.ReadInt32());
            this.ProcessEnclosureAndSymmetry = Convert.ToBoolean(stream.ReadInt32());

            //Intentional discard PROCESS_ALL_TARGET
            stream.ReadInt32();

            //IsLocalSelectiveUpdate
            stream.ReadInt32();

            // ALLOW_SOLIDWORKS_DATA_REFRESH -= Not supported/used
            stream.ReadUInt16();

            // SELECTIVE_UPDATE_MIN_SIZE -= Not supported/used
            stream.ReadDouble();

            this.DoSmartUpdate = Convert.ToBoolean(stream.ReadInt32());
            this.CadAssociativity = Convert.ToBoolean(stream.ReadInt32());

            this.ReaderSavePart = Convert.ToBoolean(stream.ReadInt32());
            this.AttachFlattenedAssembly = Convert.ToBoolean(stream.ReadInt32());

            // Intentionally discard 'Design Model Applicability' option
            stream.ReadInt32();

            // Intentionally discard Part Management Group Import option
            stream.ReadInt32();

            // Intentionally discard Named Selection Type option
            stream.ReadInt32();

            // Advanced geometry processing
            this.AdvancedGeomProcessing = Convert.ToBoolean(stream.ReadInt32());

            // Solid Model Options
            PlugInFacetQuality = (ePlugInFacetQuality)Enum.ToObject(typeof(ePlugInFacetQuality), Convert.ToInt16(stream.ReadUInt16()));
            // The three deviation values are present in the stream only when a facet quality is
            // specified; otherwise they remain 0.
            if (PlugInFacetQuality == ePlugInFacetQuality.eSpecifyFacetQuality)
            {
                this.GeometryDeviation = stream.ReadDouble();
                this.AngularDeviation = stream.ReadDouble();
                this.MaxFacetSize = stream.ReadDouble();
            }
        }

#region Properties
        /// <summary>
        /// Gets a value indicating whether SolidBodies will be imported/created.
        /// </summary>
        public bool ImportSolidBodies
        {
            get { return (_partDimensions & eEntityDim.eThreeD) == eEntityDim.eThreeD; }
        }

        /// <summary>
        /// Gets a value indicating whether SurfaceBodies will be imported/created.
        /// </summary>
        public bool ImportSurfaceBodies
        {
            get { return (_partDimensions & eEntityDim.eTwoD) == eEntityDim.eTwoD; }
        }

        /// <summary>
        /// Gets a value indicating whether WireBodies will be imported/created.
        /// </summary>
        public bool ImportWireBodies
        {
            get { return (_partDimensions & eEntityDim.eOneD) == eEntityDim.eOneD; }
        }

        /// <summary>
        /// Gets a value indicating whether MeshBodies will be imported/created.
        /// </summary>
        public bool ImportMeshBodies
        {
            // Mesh bodies are always reported as imported, whatever the stream holds.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether Parameter key attributes will be imported/created.
        /// </summary>
        public eImportParameterType ParameterProcessingType { get; private set; }

        /// <summary>
        /// Gets a value that returns the Parameter Key prefixes listing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> ParameterPrefixes { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CAD attributes will be imported/created.
        /// </summary>
        public bool CadAttributeTransfer { get; private set; }

        /// <summary>
        /// Gets a value that returns the CAD attributes prefixes listing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> CadAttributePrefixes { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CAD attributes will be imported/created.
        /// </summary>
        public bool NamedSelection { get; private set; }

        /// <summary>
        /// Gets a value that returns the Named selection attributes prefixes listing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> NamedSelectionPrefixes { get; private set; }

        /// <summary>
        /// Gets a value indicating which application the results are to be targeted.
        /// </summary>
        public eTargetApp TargetApplication { get; private set; }

        /// <summary>
        /// Gets a value indicating whether material properties will be imported/created.
        /// </summary>
        public bool MaterialProperties { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CAD associativity will be imported/created.
        /// </summary>
        public bool CadAssociativity { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CAD coordinate systems will be imported/created.
        /// </summary>
        public bool ImportCoordinateSys { get; private set; }

        /// <summary>
        /// Gets a value that returns the CAD Coordinate System prefixes listing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> CoordinateSystemPrefixes { get; private set; }

        /// <summary>
        /// Gets a value indicating whether CAD Planes will be imported/created.
        /// </summary>
        public bool ImportPlanes { get; private set; }

        /// <summary>
        /// Gets a value that returns the CAD Plane prefixes listing.
        /// </summary>
        public System.Collections.Generic.ICollection<string> PlanePrefixes { get; private set; }

        /// <summary>
        /// Gets a value indicating whether work points will be imported/created.
        /// </summary>
        public bool ImportWorkPoints { get; private set; }

        /// <summary>
        /// Gets a value indicating whether temporary part files will be serialized.
        /// </summary>
        public bool ReaderSavePart { get; private set; }

        /// <summary>
        /// Gets a value indicating whether Smart Updates will be supported.
        /// </summary>
        public bool DoSmartUpdate { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the imported assembly will be flattened into an existing Assembly.
        /// </summary>
        public bool AttachFlattenedAssembly { get; private set; }

        /// <summary>
        /// Returns the Temporary File path
        /// </summary>
        public string TempDirectory { get; private set; }

        /// <summary>
        /// Gets the Preferred Analysis Type.
        /// </summary>
        public eAnalysisType AnalysisType { get; private set; }

        /// <summary>
        /// Gets the Mixed Dimension Resolution (when the Part contains more than one primary dimension primitive).
        /// </summary>
        public eMixedPartImportType MixedDimensionResolution { get; private set; }

        /// <summary>
        /// Gets a value indicating whether instances will be imported/created.
        /// </summary>
        public bool ImportUsingInstances { get; private set; }

        /// <summary>
        /// Gets a value indicating whether to process symmetry and enclosures.
        /// </summary>
        public bool ProcessEnclosureAndSymmetry { get; private set; }

        /// <summary>
        /// Gets the temporary file path for DesignModeler to save out.
        /// </summary>
        public string TempFileForSave { get; private set; }

        /// <summary>
        /// Gets a value indicating how the attach plugins handle supplemental data.
        /// </summary>
        public eAttachWeightClass AttachWeightClass { get; private set; }

        /// <summary>
        /// Gets a value indicating how faceting quality should be determined.
        /// </summary>
        public ePlugInFacetQuality PlugInFacetQuality { get; private set; }

        /// <summary>
        /// Gets a value indicating the geometry deviation.
        /// </summary>
        public double GeometryDeviation { get; private set; }

        /// <summary>
        /// Gets a value indicating the angular deviation.
        /// </summary>
        public double AngularDeviation { get; private set; }

        /// <summary>
        /// Gets a value indicating the maximum facet size.
        /// </summary>
        public double MaxFacetSize { get; private set; }

        /// <summary>
        /// Gets a value indicating whether Advanced Geometry Processing is enabled.
        /// </summary>
        public bool AdvancedGeomProcessing { get; private set; }

        /// <summary>
        /// Gets/Sets a value indicating whether Selective Update is to be used.
        /// </summary>
        public bool IsSelectiveUpdate { get; set; }

        /// <summary>
        /// Gets a value indicating whether the current active Weight Class can support supplemental data.
        /// </summary>
        public bool IsSupplementalDataSupportedWeightClass
        {
            get
            {
                return this.AttachWeightClass == eAttachWeightClass.eMeshRegion_HeavyMesh || this.AttachWeightClass == eAttachWeightClass.eMeshRegion_TypicalMesh;
            }
        }
#endregion
    }
}
