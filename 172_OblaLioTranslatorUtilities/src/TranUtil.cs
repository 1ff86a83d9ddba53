using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// The translators' shared helper: the kinds of files and translations, the records of an
    /// assembly that a translation passes between the program and a translator, and the groups
    /// written beside them.
    /// </summary>
    public static partial class TranUtil
    {
        /// <summary>What a file holds, as far as reading or writing it is concerned.</summary>
        public enum FileClass
        {
            Any,
            General,
            Design,
            Part,
            Assemble,
            CAD,
            Facet,
            Mesh,
            Material,
            Dmdb,
            Xml,
            Beta,
            SolidWorksAssm,
            ImageBmp,
            ImageJpeg,
            ImagePng,
            ImageTiff,
            ImageGif,
            // Files the interop translator reads with its visualization executable.
            CATIAV5GEOM,
            UGVISEXP
        }

        /// <summary>Which way a translation goes; Local is a translation within this program's own formats.</summary>
        public enum TranslationType
        {
            Import,
            Export,
            Local,
            // Other spellings callers use for the values above.
            IMPORT = Import,
            EXPORT = Export
        }

        /// <summary>
        /// A file type's number of import phases (SuffixAndType.ImportPhases is a count: 1 or 2
        /// phases); None means the file is read in one go without a translator phase.
        /// </summary>
        public static class ImportPhases
        {
            public const int None = 0;
        }

        /// <summary>The interop translator's visualization executable, in its translator folder.</summary>
        public const string VisTranslatorExeName = "VisTranslator.exe";

        /// <summary>
        /// Whether the interop translator reads the PMI of a file of this type with each
        /// component: STEP files, when the STEP settings ask for PMI.
        /// </summary>
        public static bool CanImportIopPmi(FileTypes type)
        {
            switch (type)
            {
                case FileTypes.STEP:
                case FileTypes.STEP203:
                case FileTypes.STEP214:
                    return UserSettings.Default.FileSettings.Step.ImportPmiData;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Which translator reads SolidWorks (and the other interop) files. No setting chooses
        /// another, so it is the default one, SpatialInterop.
        /// </summary>
        public static SwTranslatorType GetSwTranslatorType()
        {
            return SwTranslatorType.SpatialInterop;
        }

        /// <summary>As CanImportIopPmi of the type the file's suffix gives.</summary>
        public static bool CanImportIopPmi(string fileName)
        {
            SuffixAndType entry;
            return CanImportIopPmi(SuffixAndType.FindType(fileName, out entry));
        }

        /// <summary>
        /// Makes the part an import goes into in a document of its own (an external component),
        /// named after the part, with the file it comes from and its component name as the
        /// document's import data.
        /// </summary>
        public static IPart CreateExternalPart(string visibleName, string originalFile, string componentName = "")
        {
            IPart part = UserInterface.Session.Current.CreateEmptyDesign(visibleName).RootPart;
            IDocument document = part.Context.Document;
            document.ImportData = new ImportData(originalFile, componentName ?? string.Empty);
            DocManager.Instance.SetDocumentName(document, visibleName);
            return part;
        }

        /// <summary>
        /// One node of a translated assembly: the root, a sub-assembly or a part. Nodes are kept
        /// in a list in which each names its parent by index (-1 for a node under the root) and
        /// its depth below the root.
        /// </summary>
        public class DataArray
        {
            public string Name;
            public string OriginalName;
            public string Identifier;
            public string ConfigName;
            public string InstanceSuffix;
            public string OriginalFile;
            public string TranslatedFile;
            public string BodyFile;
            public string RefLink;
            public string ComponenetUniqueName;
            public ObjectId ComponenetObjectId;
            public int ParentId = -1;
            public int Depth;
            public bool LeafNode = true;
            public bool Visibility = true;
            public bool Suppressed;
            public bool Intermediate;
            public bool Translated;
            public bool IsMissing;
            public Matrix Placement = Matrix.Identity;
            public Color DiffuseColor = Color.Empty;
            public bool UseOverrideColor;
            public Color OverrideColor = Color.Empty;
            public ILayer Layer;
            public IPart Part;
            public IList<IInstance> Path = new List<IInstance>();
            public GeometryContainer PartGeometryContainer;
            public List<INominalBody> NomBodies = new List<INominalBody>();
            public List<IMesh> NomMeshes = new List<IMesh>();
            public List<string> AffectedChildren = new List<string>();
            public List<UdaData> UserDefinedAttributes = new List<UdaData>();
            /// <summary>Facet file id to the file's path and the name of the body it holds.</summary>
            public Dictionary<string, Tuple<string, string>> FacetFilesIdToPathToBodyName = new Dictionary<string, Tuple<string, string>>();

            public bool HasNomBodies
            {
                get { return this.NomBodies != null && this.NomBodies.Count > 0; }
            }

            public bool HasMesh
            {
                get { return this.NomMeshes != null && this.NomMeshes.Count > 0; }
            }
        }

        /// <summary>A datum target written to a drawing file: its layer, colour and curves.</summary>
        public class DatumTargetDWG
        {
            public DatumTargetDWG(string layerName, Color? color, ICollection<ITrimmedCurve> curves,
                ICollection<ITrimmedCurve> geometryCurves, ICollection<ITrimmedCurve> centerlineCurves)
            {
                this.LayerName = layerName;
                this.Color = color;
                this.Curves = curves;
                this.GeometryCurves = geometryCurves;
                this.CenterlineCurves = centerlineCurves;
            }

            public string LayerName { get; private set; }
            public Color? Color { get; private set; }
            public ICollection<ITrimmedCurve> Curves { get; private set; }
            public ICollection<ITrimmedCurve> GeometryCurves { get; private set; }
            public ICollection<ITrimmedCurve> CenterlineCurves { get; private set; }
        }

        /// <summary>One member of an exported group: the object's identifier and its instance path.</summary>
        public class GroupItem
        {
            public string Identifier;
            public IList<IInstance> Path;
            public bool IsComponent;
        }

        /// <summary>
        /// A group written with an export: a named selection, a shared-topology set, a beam, a beam
        /// profile or a shell, with its members.
        /// </summary>
        public class Group
        {
            public string Name;
            public string Identifier;
            public bool IsNamedSelection;
            public bool IsSharedTopology;
            public bool IsBeam;
            public bool IsBeamProfile;
            public bool IsShell;
            public SharedTopologyInfo SharedTopologyInfo;
            public BeamInfo BeamInfo;
            public BeamProfileInfo BeamProfileInfo;
            public ShellInfo ShellInfo;
            public List<GroupItem> Items = new List<GroupItem>();
        }

        public class SharedTopologyInfo
        {
            public string Name;
            public string Identifier;
            /// <summary>"face" or "edge".</summary>
            public string Type;
            public double Tolerance;
        }

        public class BeamInfo
        {
            public string Name;
            public string Identifier;
            public string ProfileIdentifier;
            public bool IsRigid;
            public bool IsReversed;
            public double Orientation;
            public string SectionAnchor;
        }

        public class BeamProfileInfo
        {
            public string Name;
            public string Identifier;
            public double Area;
            public double CentroidX;
            public double CentroidY;
            public double Ixx;
            public double Ixy;
            public double Iyy;
            public double ShearCenterX;
            public double ShearCenterY;
            public double TorsionalConstant;
            public double WarpingConstant;
        }

        public class ShellInfo
        {
            public string Name;
            public double Thickness;
        }
    }
}
