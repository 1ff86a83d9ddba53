using System;
using System.Collections.Specialized;

namespace OblaLio
{
    /// <summary>
    /// The file settings of the user settings: the options of each file format's import and export,
    /// and the folders the program looks in. Kept as XML inside the settings file; every format's
    /// options start at their defaults.
    /// </summary>
    public class FileSettings : SettingsBase
    {
        private AcisFileSettings acis = new AcisFileSettings();
        public AcisFileSettings Acis { get => acis; set => acis = value; }

        private AmfFileSettings amf = new AmfFileSettings();
        public AmfFileSettings Amf { get => amf; set => amf = value; }

        private AutocadFileSettings autocad = new AutocadFileSettings();
        public AutocadFileSettings Autocad { get => autocad; set => autocad = value; }

        private BipFileSettings bip = new BipFileSettings();
        public BipFileSettings Bip { get => bip; set => bip = value; }

        private CatiaFileSettings catia = new CatiaFileSettings();
        public CatiaFileSettings Catia { get => catia; set => catia = value; }

        private ComponentSettings componentSettings = new ComponentSettings();
        public ComponentSettings ComponentSettings { get => componentSettings; set => componentSettings = value; }

        private ExportProcessingFileSettings exportProcessing = new ExportProcessingFileSettings();
        public ExportProcessingFileSettings ExportProcessing { get => exportProcessing; set => exportProcessing = value; }

        private FeatherWeightFileSettings featherWeight = new FeatherWeightFileSettings();
        public FeatherWeightFileSettings FeatherWeight { get => featherWeight; set => featherWeight = value; }

        private FluentFileSettings fluent = new FluentFileSettings();
        public FluentFileSettings Fluent { get => fluent; set => fluent = value; }

        private FMDFileSettings fmd = new FMDFileSettings();
        public FMDFileSettings Fmd { get => fmd; set => fmd = value; }

        private GltfFileSettings gltf = new GltfFileSettings();
        public GltfFileSettings Gltf { get => gltf; set => gltf = value; }

        private IcemcfdFileSettings icemcfd = new IcemcfdFileSettings();
        public IcemcfdFileSettings Icemcfd { get => icemcfd; set => icemcfd = value; }

        private IGESFileSettings iges = new IGESFileSettings();
        public IGESFileSettings IGES { get => iges; set => iges = value; }

        private JTFileSettings jt = new JTFileSettings();
        public JTFileSettings JT { get => jt; set => jt = value; }

        private ObjFileSettings obj = new ObjFileSettings();
        public ObjFileSettings Obj { get => obj; set => obj = value; }

        private PlmXmlFileSettings plmXml = new PlmXmlFileSettings();
        public PlmXmlFileSettings PlmXml { get => plmXml; set => plmXml = value; }

        private ProEngineerFileSettings proEngineer = new ProEngineerFileSettings();
        public ProEngineerFileSettings ProEngineer { get => proEngineer; set => proEngineer = value; }

        private QIFFileSettings qif = new QIFFileSettings();
        public QIFFileSettings QIF { get => qif; set => qif = value; }

        private RhinoFileSettings rhino = new RhinoFileSettings();
        public RhinoFileSettings Rhino { get => rhino; set => rhino = value; }

        private SketchUpFileSettings sketchUp = new SketchUpFileSettings();
        public SketchUpFileSettings SketchUp { get => sketchUp; set => sketchUp = value; }

        private TeamcenterFileSettings teamcenterFile = new TeamcenterFileSettings();
        public TeamcenterFileSettings TeamcenterFile { get => teamcenterFile; set => teamcenterFile = value; }

        private TeamcenterUserSettings teamcenterUser = new TeamcenterUserSettings();
        public TeamcenterUserSettings TeamcenterUser { get => teamcenterUser; set => teamcenterUser = value; }

        private TGFFileSettings tgf = new TGFFileSettings();
        public TGFFileSettings Tgf { get => tgf; set => tgf = value; }

        private WorkbenchSettings workbenchSettings = new WorkbenchSettings();
        public WorkbenchSettings WorkbenchSettings { get => workbenchSettings; set => workbenchSettings = value; }

        private ImportProcessingFileSettings importProcessing = new ImportProcessingFileSettings();
        public ImportProcessingFileSettings ImportProcessing { get => importProcessing; set => importProcessing = value; }

        private LightWeightFileSettings lightWeight = new LightWeightFileSettings();
        public LightWeightFileSettings LightWeight { get => lightWeight; set => lightWeight = value; }

        private ParasolidFileSettings parasolid = new ParasolidFileSettings();
        public ParasolidFileSettings Parasolid { get => parasolid; set => parasolid = value; }

        private PdfFileSettings pdf = new PdfFileSettings();
        public PdfFileSettings Pdf { get => pdf; set => pdf = value; }

        private StepFileSettings step = new StepFileSettings();
        public StepFileSettings Step { get => step; set => step = value; }

        private StlFileSettings stl = new StlFileSettings();
        public StlFileSettings Stl { get => stl; set => stl = value; }

        private VrmlFileSettings vrml = new VrmlFileSettings();
        public VrmlFileSettings Vrml { get => vrml; set => vrml = value; }

        private XamlFileSettings xaml = new XamlFileSettings();
        public XamlFileSettings Xaml { get => xaml; set => xaml = value; }

        private string beamProfilesFolder = string.Empty;
        public string BeamProfilesFolder { get => beamProfilesFolder; set => beamProfilesFolder = value; }

        private string bendTableFolder = string.Empty;
        public string BendTableFolder { get => bendTableFolder; set => bendTableFolder = value; }

        private string drawingFormatsFolder = string.Empty;
        public string DrawingFormatsFolder { get => drawingFormatsFolder; set => drawingFormatsFolder = value; }

        private string drillSizeTableFolder = string.Empty;
        public string DrillSizeTableFolder { get => drillSizeTableFolder; set => drillSizeTableFolder = value; }

        private string helpVideoFolder = string.Empty;
        public string HelpVideoFolder { get => helpVideoFolder; set => helpVideoFolder = value; }

        private string holeTableFolder = string.Empty;
        public string HoleTableFolder { get => holeTableFolder; set => holeTableFolder = value; }

        private string ironPythonFolder = string.Empty;
        public string IronPythonFolder { get => ironPythonFolder; set => ironPythonFolder = value; }

        private string scriptingFolder = string.Empty;
        public string ScriptingFolder { get => scriptingFolder; set => scriptingFolder = value; }

        private string threadTableFolder = string.Empty;
        public string ThreadTableFolder { get => threadTableFolder; set => threadTableFolder = value; }

        private StringCollection supportFileSearchPath = new StringCollection();
        public StringCollection SupportFileSearchPath { get => supportFileSearchPath; set => supportFileSearchPath = value; }

        private bool documentSaveAsCopy;
        public bool DocumentSaveAsCopy { get => documentSaveAsCopy; set => documentSaveAsCopy = value; }

        private bool rememberMissingFileDirectories;
        public bool RememberMissingFileDirectories { get => rememberMissingFileDirectories; set => rememberMissingFileDirectories = value; }

        private static readonly string[] FolderVariables =
        {
            "APPDATA", "LOCALAPPDATA", "USERPROFILE", "PUBLIC", "ProgramData", "ProgramFiles", "ProgramFiles(x86)", "CommonProgramFiles",
        };

        /// <summary>
        /// The path with the longest folder that an environment variable names written as that
        /// variable (%APPDATA%\...), so that it names the same place on another machine once
        /// expanded; a path under none of them is returned as it is.
        /// </summary>
        public static string CompressFormatPath(string path)
        {
            if (string.IsNullOrEmpty(path))
                return path;
            string bestVariable = null;
            string bestFolder = null;
            foreach (string variable in FolderVariables)
            {
                string folder = Environment.GetEnvironmentVariable(variable);
                if (string.IsNullOrEmpty(folder))
                    continue;
                folder = folder.TrimEnd('\\', '/');
                if (folder.Length == 0 || !path.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (path.Length > folder.Length && path[folder.Length] != '\\' && path[folder.Length] != '/')
                    continue;
                if (bestFolder == null || folder.Length > bestFolder.Length)
                {
                    bestVariable = variable;
                    bestFolder = folder;
                }
            }
            return bestFolder == null ? path : "%" + bestVariable + "%" + path.Substring(bestFolder.Length);
        }
    }
}
