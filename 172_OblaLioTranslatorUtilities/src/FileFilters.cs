/*
 * Builds file-dialog filter entries of the form "Description (patterns)|patterns" once, in the
 * static constructor, and stores each one in a public static field. MakeFilterString does the
 * formatting, and licence checks can change the text of some entries. GetFileFiltersForType groups
 * those fields by FileTypes value. The constructor then runs it over every enum value except None
 * to fill a private map from the text before the first "|" of each entry back to its type.
 * TryGetFileTypeForFilter reads that map, so the reverse lookup reflects the licence and
 * environment state at the moment the type was first initialized.
 */
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.TranslatorUtilities.Properties;
using static OblaLio.TranslatorUtilities.TranUtil.SuffixAndType;

namespace OblaLio.TranslatorUtilities
{
    /// <summary>
    /// All state is set by the static constructor before any member is first used. The public
    /// fields are writable, but reassigning one later leaves FilterToFileType keyed by the text the
    /// field held during initialization.
    /// </summary>
    public static class FileFilters
    {
        #region Common

        /// <summary>
        /// Divides the dialog text from the pattern list. The constructor also splits on it to
        /// recover the map key, so changing this character changes every key.
        /// </summary>
        private const string optionSeparator = "|";
        /// <summary>
        /// Joins the wildcard patterns of one entry, as in "*.stp;*.step".
        /// </summary>
        private const string patternSeparator = ";";
        /// <summary>
        /// MakeFilterString checks each extension for this leading character and inserts it when it
        /// is absent. MakeDefaultExtString strips it.
        /// </summary>
        private const string extensionSeparator = ".";

        #endregion Common

        #region CAD

        /// <summary>
        /// Each CAD field holds a complete filter entry built from a resource description and its
        /// extensions; for Step that is "D (*.stp;*.step)|*.stp;*.step", where D is the description
        /// text.
        /// </summary>
        public static string Proe;
        public static string SolidWorks;
        public static string SolidEdge;
        public static string IDFFiles;
        public static string DsPcbIDFFiles;
        public static string Acad;
        public static string Dwg;
        public static string Dxf;
        public static string AcadRealDWG;
        public static string DwgRealDWG;
        public static string DxfRealDWG;
        public static string Inventor;
        public static string Catiav6;
        public static string Catiav5Assembly;
        public static string Catiav5Part;
        public static string Catiav5;
        public static string Catiav4;
        public static string Step;
        public static string Iges;
        public static string Vda;
        public static string UgPart;
        public static string OSDM;
        public static string Fusion360;

        #endregion CAD

        #region EKM

        /// <summary>
        /// These entries all share one resource description and differ only in their patterns, so
        /// the bracketed pattern list is what keeps their dialog text and map keys distinct.
        /// </summary>
        public static string MelmedexFilesComplete;
        public static string MelmedexFilesCompleteForDisco;
        public static string MelmedexFilesDesignModeler;
        public static string MelmedexFilesPartManager;
        public static string MelmedexFilesMeshData;
        public static string MelmedexFilesMechData;
        public static string MelmedexFilesDesignSpaceData;
        public static string MelmedexFilesCfxMeshData;
        public static string MelmedexFilesElectroMagnetics;
        public static string MelmedexFilesPMDBSTL;

        #endregion EKM

        #region Kernels

        /// <summary>
        /// The combined Parasolid and Acis entries list the patterns of their text and binary
        /// variants together.
        /// </summary>
        public static string Parasolid;
        public static string ParasolidText;
        public static string ParasolidBinary;
        public static string Acis;
        public static string AcisText;
        public static string AcisBinary;
        public static string AcisAssemblyText;
        public static string AcisAssemblyBinary;
        public static string Phoenix;

        #endregion Kernels

        #region Graphics

        public static string Xaml;
        public static string Gltf;
        public static string Stl;

        #endregion Graphics

        #region FSM Meshes

        public static string Fmd; // Melmedex Fluid Mesh Data
        public static string TgfMsh; // Tetgen
        public static string Tgf;
        public static string Msh; // Gmsh API and Melmedex Surface Mesh Data

        #endregion FSM Meshes

        #region Other Meshes

        public static string Vdb; // Houdini
        public static string Amf; // Additive Manufacturing
        public static string Revit;
        public static string RevitProject;
        public static string RevitFamily;
        public static string Vrml;
        public static string Ply;

        #endregion Other Meshes

        #region Graphics

        /// <summary>
        /// JtOpen, JtOpenGeometry and JtOpenFacets all match "*.jt", just as the four Pdf entries
        /// all match "*.pdf". Only their descriptions tell their dialog entries and map keys apart.
        /// </summary>
        public static string JtOpen;
        public static string JtOpenGeometry;
        public static string JtOpenFacets;
        public static string PlmXml;
        public static string Rhino;
        public static string Pdf3DGeometry;
        public static string Pdf3DFacets;
        public static string Pdf3D;
        public static string Pdf2D;
        public static string SketchUp;
        public static string Anf;
        public static string Amm;
        public static string Mmdoc;
        public static string QIF;

        #endregion Graphics

        #region Mesh Importers

        public static string Icepak;
        public static string Uns;
        public static string Cgns;
        public static string Melmedex;
        public static string Dyna;
        public static string Tin;
        public static string PointCurveText;

        #endregion Mesh Importers

        #region Mesh Tools

        public static string Obj;
        public static string Bip;
        public static string Pov;

        #endregion Mesh Tools

        #region Image Files

        /// <summary>
        /// Each single image entry holds one pattern. Jpg and Tiff use only the three-letter
        /// spellings, and the ".jpeg" and ".tiff" forms appear only in Images.
        /// </summary>
        public static string Bmp;
        public static string Gif;
        public static string Jpg;
        public static string Pcx;
        public static string Png;
        public static string Tiff;

        #endregion Image Files

        #region Other Files

        public static string TorbeFen;
        public static string Discovery;

        #endregion Other Files

        #region Image Files

        public static string Images;

        #endregion Image Files

        #region Video Files

        public static string Avi;
        public static string Wmv;
        public static string Flv;
        public static string Mkv;
        public static string Mov;
        public static string Mp4;
        public static string Mpg;
        public static string Mpeg;
        public static string Ogm;
        public static string Vob;
        /// <summary>
        /// Videos combines every single video pattern. AviVideos reuses the same description with
        /// only "*.avi" and is not returned by GetFileFiltersForType, so it has no entry in the
        /// reverse map.
        /// </summary>
        public static string Videos;
        public static string AviVideos;

        #endregion Video Files

        #region Miscellaneous Files

        /// <summary>
        /// Templates is the only entry whose description passes through licence or product-name
        /// adjustment. Apart from the read-only label added in MakeFilterString, the others use the
        /// resource text unchanged.
        /// </summary>
        public static string AllFiles;
        public static string AllSupportedFiles;
        public static string Folders;
        public static string Templates;
        public static string Csvs;
        public static string Journals;

        #endregion Miscellaneous Files

        /// <summary>
        /// Every field assignment must run before the map-building loop at the end.
        /// GetFileFiltersForType reads these fields, and a field still null there would make
        /// filter.Split throw and fail type initialization.
        /// </summary>
        static FileFilters()
        {
            #region CAD

            // The trailing star lets each pattern also match names whose extension continues past
            // the base, such as "a.prt.2".
            Proe = MakeFilterString(Resources.ProEFilter, ".prt*", ".xpr*", ".asm*", ".xas*");
            SolidWorks = MakeFilterString(Resources.SolidWorksFilter, ".sldprt", ".sldasm");
            // When ValidateSolidEdgeWeldmentFilter returns false, MakeFilterString skips the empty
            // string. The result is "*.par;*.psm;*.asm" with no stray separator.
            SolidEdge = MakeFilterString(Resources.SolidEdgeFilter, ".par", ".psm", ".asm",
                ValidateSolidEdgeWeldmentFilter() ? ".pwd" : string.Empty);
            IDFFiles = MakeFilterString(Resources.ECADFilter, ".idf", ".idb", ".emn");
            DsPcbIDFFiles = MakeFilterString(Resources.RsGardaTraPcbFilter, ".idb");
            // Acad, Dwg and Dxf share one description but still get different map keys, because
            // each key includes the bracketed patterns: "D (*.dwg;*.dxf)", "D (*.dwg)" and "D
            // (*.dxf)".
            Acad = MakeFilterString(Resources.AutoCADFilter, ".dwg", ".dxf");
            Dwg = MakeFilterString(Resources.AutoCADFilter, ".dwg");
            Dxf = MakeFilterString(Resources.AutoCADFilter, ".dxf");
            AcadRealDWG = MakeFilterString(Resources.AutodeskRealDWGFilter, ".dwg", ".dxf");
            DwgRealDWG = MakeFilterString(Resources.AutodeskRealDWGFilter, ".dwg");
            DxfRealDWG = MakeFilterString(Resources.AutodeskRealDWGFilter, ".dxf");
            Inventor = MakeFilterString(Resources.InventorFilter, ".ipt", ".iam");
            Catiav6 = MakeFilterString(Resources.CATIAV6Filter, ".3dxml");
            Catiav5Assembly = MakeFilterString(Resources.CATIAV5AssemblyFilter, ".CATProduct");
            Catiav5Part = MakeFilterString(Resources.CATIAV5PartFilter, ".CATPart");
            Catiav5 = MakeFilterString(Resources.CATIAV5Filter, ".CATPart", ".CATProduct", ".cgr");
            Catiav4 = MakeFilterString(Resources.CATIAV4Filter, ".model", ".exp");
            Step = MakeFilterString(Resources.STEPFilter, ".stp", ".step");
            Iges = MakeFilterString(Resources.IGESFilter, ".igs", ".iges");
            Vda = MakeFilterString(Resources.VDAFilter, ".vda");
            UgPart = MakeFilterString(Resources.NXFilter, ".prt");
            OSDM = MakeFilterString(Resources.OSDMFilter, ".pkg", ".bdl", ".ses",
                ".sda", ".sdp", ".sdac", ".sdpc");
            Fusion360 = MakeFilterString(Resources.Fusion360Filter, ".f3d", ".f3z");

            #endregion CAD

            #region EKM

            // The ForDisco variant drops ".dsdb" and ".cmdb". Neither complete entry is returned
            // by GetFileFiltersForType, so neither one is in the reverse map.
            MelmedexFilesComplete =
                MakeFilterString(Resources.MelmedexFilesFilter, ".agdb", ".pmdb", ".meshdat", ".mechdat", ".dsdb", ".cmdb");
            MelmedexFilesCompleteForDisco =
                MakeFilterString(Resources.MelmedexFilesFilter, ".agdb", ".pmdb", ".meshdat", ".mechdat");
            MelmedexFilesDesignModeler = MakeFilterString(Resources.MelmedexFilesFilter, ".agdb");
            MelmedexFilesPartManager = MakeFilterString(Resources.MelmedexFilesFilter, ".pmdb");
            MelmedexFilesMeshData = MakeFilterString(Resources.MelmedexFilesFilter, ".meshdat");
            MelmedexFilesMechData = MakeFilterString(Resources.MelmedexFilesFilter, ".mechdat");
            MelmedexFilesDesignSpaceData = MakeFilterString(Resources.MelmedexFilesFilter, ".dsdb");
            MelmedexFilesCfxMeshData = MakeFilterString(Resources.MelmedexFilesFilter, ".cmdb");
            MelmedexFilesElectroMagnetics = MakeFilterString(Resources.MelmedexFilesFilter, ".anstsys");
            MelmedexFilesPMDBSTL = MakeFilterString(Resources.MelmedexFilesFilter, ".zip");
            #endregion EKM

            #region Kernels

            Parasolid = MakeFilterString(Resources.ParasolidFilter, ".x_t", ".xmt_txt", ".x_b", ".xmt_bin");
            ParasolidText = MakeFilterString(Resources.ParasolidTextFilter, ".x_t", ".xmt_txt");
            ParasolidBinary = MakeFilterString(Resources.ParasolidBinaryFilter, ".x_b", ".xmt_bin");
            Acis = MakeFilterString(Resources.ACISFilter, ".sat", ".sab", ".asat", ".asab");
            AcisText = MakeFilterString(Resources.ACISTextFilter, ".sat");
            AcisBinary = MakeFilterString(Resources.ACISBinaryFilter, ".sab");
            AcisAssemblyText = MakeFilterString(Resources.ACISAssemblyTextFilter, ".asat");
            AcisAssemblyBinary = MakeFilterString(Resources.ACISAssemblyBinaryFilter, ".asab");
            // This pattern matches every ".xml" file, and so does the second pattern of PlmXml.
            Phoenix = MakeFilterString(Resources.PhoenixFilter, ".xml");

            #endregion Kernels

            #region Graphics

            Xaml = MakeFilterString(Resources.XAMLFilter, ".xaml");
            Gltf = MakeFilterString(Resources.GLTFFilter, ".glb");
            Stl = MakeFilterString(Resources.STLFilter, ".stl");

            #endregion Graphics

            #region FSM Meshes

            Fmd = MakeFilterString(Resources.FMDFilter, ".fmd");
            // TgfMsh combines both mesh extensions and is returned for both the MSH and TGF types.
            // Its map key ends up with whichever of those two types Enum.GetValues yields last.
            TgfMsh = MakeFilterString(Resources.TGFMSHFilter, ".tgf", ".msh");
            Tgf = MakeFilterString(Resources.TGFFilter, ".tgf");
            Msh = MakeFilterString(Resources.MSHFilter, ".msh");

            #endregion FSM Meshes

            #region Other Meshes

            Vdb = MakeFilterString(Resources.VdbFilter, ".vdb");
            Amf = MakeFilterString(Resources.AMFFilter, ".amf");
            Revit = MakeFilterString(Resources.RevitFilter, ".rvt", ".rfa");
            RevitProject = MakeFilterString(Resources.RevitProjectFilter, ".rvt");
            RevitFamily = MakeFilterString(Resources.RevitFamilyFilter, ".rfa");
            Vrml = MakeFilterString(Resources.VRMLFilter, ".wrl");
            Ply = MakeFilterString(Resources.PLYFilter, ".ply");

            #endregion Other Meshes

            #region Graphics

            JtOpen = MakeFilterString(Resources.JTOpenFilter, ".jt");
            JtOpenGeometry = MakeFilterString(Resources.JTOpenGeometryFilter, ".jt");
            JtOpenFacets = MakeFilterString(Resources.JTOpenFacetsFilter, ".jt");
            PlmXml = MakeFilterString(Resources.PlmXmlFilter, ".plmxml", ".xml");
            Rhino = MakeFilterString(Resources.RhinoFilter, ".3dm");
            Pdf3DGeometry = MakeFilterString(Resources.PDFGeometryFilter, ".pdf");
            Pdf3DFacets = MakeFilterString(Resources.PDFFacetsFilter, ".pdf");
            Pdf3D = MakeFilterString(Resources.PDFFilter, ".pdf");
            Pdf2D = MakeFilterString(Resources.PDF2DFilter, ".pdf");
            SketchUp = MakeFilterString(Resources.SketchUpFilter, ".skp");
            Anf = MakeFilterString(Resources.AnfFilter, ".anf");
            Amm = MakeFilterString(Resources.AMMFilter, ".amm");
            Mmdoc = MakeFilterString(Resources.MMDOCFilter, ".mmdoc");
            // The upper-case ".QIF" is kept as written, because MakeFilterString does not change
            // case.
            QIF = MakeFilterString(Resources.QIFFilter, ".QIF");

            #endregion Graphics

            #region Mesh Importers

            // This extension has no leading dot, so MakeFilterString inserts one and produces
            // "*.icepakmodel".
            Icepak = MakeFilterString(Resources.IcepakFilter, "icepakmodel");
            Uns = MakeFilterString(Resources.ICEMFilter, ".uns");
            Cgns = MakeFilterString(Resources.CGNSFilter, ".cgns");
            Melmedex = MakeFilterString(Resources.MelmedexFilter, ".inp", ".cdb");
            Dyna = MakeFilterString(Resources.DYNAFilter, ".k");
            Tin = MakeFilterString(Resources.TINFilter, ".tin");
            PointCurveText = MakeFilterString(Resources.PointCurveTextFilter, ".txt");

            #endregion Mesh Importers
            
            #region Mesh Tools

            Obj = MakeFilterString(Resources.OBJFilter, ".obj");
            Bip = MakeFilterString(Resources.BIPFilter, ".bip");
            Pov = MakeFilterString(Resources.POVFilter, ".pov");
            
            #endregion Mesh Tools

            #region Image Files

            // options should be sorted by file name suffix when selecting All InOne Shot Files
            Bmp = MakeFilterString(Resources.BitmapFilter, ".bmp");
            Gif = MakeFilterString(Resources.GIFFilter, ".gif");
            Jpg = MakeFilterString(Resources.JPEGFilter, ".jpg");
            Pcx = MakeFilterString(Resources.PCXFilter, ".pcx");
            Png = MakeFilterString(Resources.PNGFilter, ".png");
            Tiff = MakeFilterString(Resources.TIFFFilter, ".tif");

            #endregion Image Files

            #region Other Files

            TorbeFen = MakeFilterString(Resources.TorbeFenFilter, ".rsdoc");
            // FileExtensions.Discovery goes through MakeFilterString like the literal extensions
            // and gains a leading dot only if it lacks one.
            Discovery = MakeFilterString(Resources.DiscoveryFilter, FileExtensions.Discovery);

            #endregion Other Files
            
            #region Image Files

            Images = MakeFilterString(Resources.ImageFilter, ".bmp", ".gif", ".jpg", ".jpeg", ".pcx", ".png", ".tif",
                ".tiff");

            #endregion Image Files

            #region Video Files

            Avi = MakeFilterString(Resources.AVIFilter, ".avi");
            Wmv = MakeFilterString(Resources.WMVFilter, ".wmv");
            Flv = MakeFilterString(Resources.FLVFilter, ".flv");
            Mkv = MakeFilterString(Resources.MKVFilter, ".mkv");
            Mov = MakeFilterString(Resources.MOVFilter, ".mov");
            Mp4 = MakeFilterString(Resources.MP4Filter, ".mp4");
            Mpg = MakeFilterString(Resources.MPGFilter, ".mpg");
            Mpeg = MakeFilterString(Resources.MPEGFilter, ".mpeg");
            Ogm = MakeFilterString(Resources.OGMFilter, ".ogm");
            Vob = MakeFilterString(Resources.VOBFilter, ".vob");

            Videos = MakeFilterString(Resources.VideoFilter, ".avi", ".wmv", ".flv", ".mkv", ".mov", ".mp4", ".mpg",
                ".mpeg", ".ogm", ".vob");
            AviVideos = MakeFilterString(Resources.VideoFilter, ".avi");

            #endregion Video Files
            
            #region Miscellaneous Files

            // ".*" already starts with the separator, so only "*" is prefixed, giving "*.*". For
            // Folders, "." becomes "*.", and the entry reads "D (*.)|*.".
            AllFiles = MakeFilterString(Resources.AllFilesFilter, ".*");
            AllSupportedFiles = MakeFilterString(Resources.AllSupportedFilesFilter, ".*");
            Folders = MakeFilterString(Resources.FolderFilter, ".");

            // An IsVallalia licence renames the template description through the licence, and any
            // other licence adjusts the product name through OEMConfig, so the visible name
            // follows the running product.
            Templates = MakeFilterString(License.Instance.IsVallalia
                    ? License.Instance.RenameForOEM(Resources.TemplateFilter)
                    : OEMConfig.Instance.AdjustProductName(Resources.TemplateFilter, true), ".scdot");

            Csvs = MakeFilterString(Resources.CsvFilter, ".csv");
            Journals = MakeFilterString(Resources.JournalFilter, ".scjournal");

            #endregion Miscellaneous Files

            // Each entry's text before the first "|" becomes a key. When a later type assigns the
            // same key, it overwrites the earlier one through the indexer rather than throwing.
            FilterToFileType = new Dictionary<string, FileTypes>();
            // Enum.GetValues returns values ordered by their underlying value. That order decides
            // which type owns a shared key such as those of Images, Videos, TgfMsh or Fmd.
            foreach (FileTypes type in System.Enum.GetValues(typeof (FileTypes)))
            {
                // Skipping None keeps it out of the map as a value, and TryGetFileTypeForFilter
                // uses None as its result for a failed lookup.
                if (FileTypes.None == type)
                {
                    continue;
                }
                foreach (string filter in GetFileFiltersForType(type))
                {
                    // parts[0] is the dialog text, including any read-only label. The patterns
                    // after the separator are not part of the key.
                    string[] parts = filter.Split(optionSeparator.ToCharArray());
                    FilterToFileType[parts[0]] = type;
                }
            }
        }

        /// <summary>
        /// Builds the pattern list by giving each non-empty extension a "*" prefix, plus a dot if
        /// it has none, and joining the results with ";". For example, ("X", ".stp", "step")
        /// returns "X (*.stp;*.step)|*.stp;*.step". Null entries in the extensions list are skipped
        /// in the same way as empty ones.
        /// </summary>
        public static string MakeFilterString(string name, params string[] extensions)
        {
            var pattern = string.Empty;
            foreach (var ext in extensions)
            {
                if (string.IsNullOrEmpty(ext))
                {
                    continue;
                }

                // A separator goes before every kept extension except the first, so skipped empty
                // extensions never leave a doubled or trailing ";".
                if (!string.IsNullOrEmpty(pattern))
                {
                    pattern += patternSeparator;
                }
                var extensionPattern = "*";
                // Extensions written as ".stp" or "stp" both produce "*.stp".
                if (!ext.StartsWith(extensionSeparator))
                {
                    extensionPattern += extensionSeparator;
                }
                extensionPattern = extensionPattern + ext;
                pattern += extensionPattern;
            }
            string readOnlyMessage = string.Empty;
            // On a GardaTraBase licence, any description containing "STEP" gets a read-only
            // label after the bracketed patterns. The label is placed before the separator, so it
            // shows in the dialog text and is part of the map key.
            if (License.Instance.IsGardaTraBase && name.Contains("STEP"))
            {
                // string.Contains is an ordinal, case-sensitive match, so only an upper-case
                // "STEP" in the description adds the label. For the Step field this gives "D
                // (*.stp;*.step) (L)|*.stp;*.step", where L is the label text.
                readOnlyMessage = string.Format(" ({0})", Resources.FilterReadOnlyLabel);
            }

            // The pattern list {1} appears twice: once in brackets in the visible text, and once
            // after the separator, where the dialog reads it as the actual filter.
            return string.Format("{0} ({1}){2}{3}{1}", name, pattern, readOnlyMessage, optionSeparator);
        }

        /// <summary>
        /// Trims surrounding whitespace and then every leading dot, so " .stp " and "..stp" both
        /// give "stp". A null ext throws NullReferenceException at Trim.
        /// </summary>
        public static string MakeDefaultExtString(string ext)
        {
            return ext.Trim().TrimStart(extensionSeparator.ToCharArray());
        }

        /// <summary>
        /// Returns a new list on each call. Image, video, JT and Pdf3DGeometry cases put the
        /// specific entry before the shared one, while CATIAV5, Parasolid, ACIS and ACAD put the
        /// combined entry first. Enum values with no case give an empty list. Licence and
        /// environment checks here run on every call, while the reverse map keeps the result from
        /// type initialization.
        /// </summary>
        public static ICollection<string> GetFileFiltersForType(FileTypes fileType)
        {
            var filters = new List<string>();
            switch (fileType)
            {
                case FileTypes.All:
                    filters.Add(AllFiles);
                    break;

                case FileTypes.AllSupported:
                    filters.Add(AllSupportedFiles);
                    break;

                case FileTypes.Inventor:
                    filters.Add(Inventor);
                    break;

                case FileTypes.SolidWorks:
                    filters.Add(SolidWorks);
                    break;

                case FileTypes.SolidEdge:
                    filters.Add(SolidEdge);
                    break;

                case FileTypes.CATIAV4:
                    filters.Add(Catiav4);
                    break;

                // All three entries here, the combined one first, map back to CATIAV5 in the
                // reverse map.
                case FileTypes.CATIAV5:
                    filters.Add(Catiav5);
                    filters.Add(Catiav5Assembly);
                    filters.Add(Catiav5Part);
                    break;

                case FileTypes.CATIAV6:
                    filters.Add(Catiav6);
                    break;

                case FileTypes.OSDM:
                    filters.Add(OSDM);
                    break;

                case FileTypes.Fusion360:
                    filters.Add(Fusion360);
                    break;

                case FileTypes.DesignModeler:
                    filters.Add(MelmedexFilesDesignModeler);
                    break;

                case FileTypes.MelmedexPartManager:
                    filters.Add(MelmedexFilesPartManager);
                    break;

                case FileTypes.MelmedexCfxMeshData:
                    filters.Add(MelmedexFilesCfxMeshData);
                    break;

                case FileTypes.MelmedexDesignSpaceData:
                    filters.Add(MelmedexFilesDesignSpaceData);
                    break;

                case FileTypes.MelmedexMeshData:
                    filters.Add(MelmedexFilesMeshData);
                    break;

                case FileTypes.MelmedexMechData:
                    filters.Add(MelmedexFilesMechData);
                    break;

                case FileTypes.MelmedexElectroMagnetics:
                    filters.Add(MelmedexFilesElectroMagnetics);
                    break;

                case FileTypes.MelmedexPMDBSTL:
                    filters.Add(MelmedexFilesPMDBSTL);
                    break;

                case FileTypes.Icepak:
                    filters.Add(Icepak);
                    break;

                case FileTypes.IGES:
                    filters.Add(Iges);
                    break;

                case FileTypes.VDA:
                    filters.Add(Vda);
                    break;

                case FileTypes.STEP:
                    filters.Add(Step);
                    break;

                // The combined entry comes first, and all three Parasolid entries map back to
                // Parasolid.
                case FileTypes.Parasolid:
                    filters.Add(Parasolid);
                    filters.Add(ParasolidBinary);
                    filters.Add(ParasolidText);
                    break;

                case FileTypes.ACIS:
                    filters.Add(Acis);
                    filters.Add(AcisBinary);
                    filters.Add(AcisText);
                    filters.Add(AcisAssemblyBinary);
                    filters.Add(AcisAssemblyText);
                    break;

                case FileTypes.Phoenix:
                    filters.Add(Phoenix);
                    break;

                // Returns six entries: the combined, dwg-only and dxf-only forms under each of the
                // two descriptions, and all of them map back to ACAD.
                case FileTypes.ACAD:
                    filters.Add(Acad);
                    filters.Add(Dwg);
                    filters.Add(Dxf);
                    filters.Add(AcadRealDWG);
                    filters.Add(DwgRealDWG);
                    filters.Add(DxfRealDWG);
                    break;

                case FileTypes.PROE:
                    filters.Add(Proe);
                    break;

                case FileTypes.UG:
                    filters.Add(UgPart);
                    break;

                case FileTypes.XAML:
                    filters.Add(Xaml);
                    break;

                case FileTypes.GLTF:
                    filters.Add(Gltf);
                    break;

                case FileTypes.STL:
                    filters.Add(Stl);
                    break;

                // TgfMsh is shared with the TGF case, so only one of MSH and TGF can own its map
                // key.
                case FileTypes.MSH:
                    filters.Add(Msh);
                    filters.Add(TgfMsh);
                    break;

                case FileTypes.VDB:
                    filters.Add(Vdb);
                    break;

                case FileTypes.AMF:
                    filters.Add(Amf);
                    break;

                case FileTypes.Revit:
                    filters.Add(Revit);
                    break;

                case FileTypes.JT:
                    filters.Add(JtOpenGeometry);
                    filters.Add(JtOpen);
                    break;

                case FileTypes.JTFacets:
                    filters.Add(JtOpenFacets);
                    break;

                case FileTypes.PlmXml:
                    filters.Add(PlmXml);
                    break;

                // All six image cases add Images, so in the reverse map its key points to just one
                // of those types.
                case FileTypes.BMP:
                    filters.Add(Bmp);
                    filters.Add(Images);
                    break;

                case FileTypes.GIF:
                    filters.Add(Gif);
                    filters.Add(Images);
                    break;

                case FileTypes.JPEG:
                    filters.Add(Jpg);
                    filters.Add(Images);
                    break;

                case FileTypes.PCX:
                    filters.Add(Pcx);
                    filters.Add(Images);
                    break;

                case FileTypes.PNG:
                    filters.Add(Png);
                    filters.Add(Images);
                    break;

                case FileTypes.TIFF:
                    filters.Add(Tiff);
                    filters.Add(Images);
                    break;

                case FileTypes.Rhino:
                    filters.Add(Rhino);
                    break;

                // Pdf3D is offered only here, so its key maps to Pdf3DGeometry. Pdf3DFacets gets
                // only its own entry.
                case FileTypes.Pdf3DGeometry:
                    filters.Add(Pdf3DGeometry);
                    filters.Add(Pdf3D);
                    break;

                case FileTypes.Pdf3DFacets:
                    filters.Add(Pdf3DFacets);
                    break;

                case FileTypes.ANF:
                    filters.Add(Anf);
                    break;

                case FileTypes.SketchUp:
                    filters.Add(SketchUp);
                    break;

                case FileTypes.QIF:
                    filters.Add(QIF);
                    break;

                case FileTypes.VRML:
                    filters.Add(Vrml);
                    break;
                case FileTypes.PLY:
                    filters.Add(Ply);
                    break;

                case FileTypes.Txt:
                    filters.Add(PointCurveText);
                    break;

                case FileTypes.IDF:
                    filters.Add(IDFFiles);
                    // The extra GardaTra PCB IDF filter is only offered on a TorbeFen licence.
                    if(License.Instance.IsTorbeFen)
                    {
                        filters.Add(DsPcbIDFFiles);
                    }
                    break;

                case FileTypes.OBJ:
                    filters.Add(Obj);
                    break;

                case FileTypes.BIP:
                    filters.Add(Bip);
                    break;

                // Every video case adds Videos, so, as with Images, its reverse mapping goes to a
                // single one of these types.
                case FileTypes.AVI:
                    filters.Add(Avi);
                    filters.Add(Videos);
                    break;

                case FileTypes.WMV:
                    filters.Add(Wmv);
                    filters.Add(Videos);
                    break;

                case FileTypes.FLV:
                    filters.Add(Flv);
                    filters.Add(Videos);
                    break;

                case FileTypes.MKV:
                    filters.Add(Mkv);
                    filters.Add(Videos);
                    break;

                case FileTypes.MOV:
                    filters.Add(Mov);
                    filters.Add(Videos);
                    break;

                case FileTypes.MP4:
                    filters.Add(Mp4);
                    filters.Add(Videos);
                    break;

                case FileTypes.MPG:
                    filters.Add(Mpg);
                    filters.Add(Videos);
                    break;

                case FileTypes.MPEG:
                    filters.Add(Mpeg);
                    filters.Add(Videos);
                    break;

                case FileTypes.OGM:
                    filters.Add(Ogm);
                    filters.Add(Videos);
                    break;

                case FileTypes.VOB:
                    filters.Add(Vob);
                    filters.Add(Videos);
                    break;

                case FileTypes.Pdf2D:
                    filters.Add(Pdf2D);
                    break;

                case FileTypes.POV:
                    filters.Add(Pov);
                    break;

                case FileTypes.Template:
                    filters.Add(Templates);
                    break;

                case FileTypes.RS:
                    // The TorbeFen document filter is added only when the licence is not
                    // TorbeFen. Under a TorbeFen licence, this type returns no filters.
                    if(!License.Instance.IsTorbeFen)
                    {
                        filters.Add(TorbeFen);
                    }
                    break;

                case FileTypes.Discovery:
                    // Discovery is offered only when the modeler implementation is Native or
                    // IncubatorOptions.ScSaveAsDsco is set. Otherwise this type returns an empty
                    // list, and if that held at type initialization, it has no map entry.
                    if (ModelerEnvironment.Current == ModelerImplementation.Native || IncubatorOptions.ScSaveAsDsco)
                    {
                        filters.Add(Discovery);
                    }
                    break;

                case FileTypes.AMM:
                    filters.Add(Amm);
                    break;

                case FileTypes.MMDOC:
                    filters.Add(Mmdoc);
                    break;

                case FileTypes.UNS:
                    filters.Add(Uns);
                    break;

                case FileTypes.CGNS:
                    filters.Add(Cgns);
                    break;

                case FileTypes.DYNA:
                    filters.Add(Dyna);
                    break;

                case FileTypes.MELMEDEX:
                    filters.Add(Melmedex);
                    break;

                case FileTypes.TIN:
                    filters.Add(Tin);
                    break;

                // Tgf comes first, followed by the TgfMsh entry shared with the MSH case.
                case FileTypes.TGF:
                    filters.Add(Tgf);
                    filters.Add(TgfMsh);
                    break;

                case FileTypes.FMD:
                    filters.Add(Fmd);
                    break;

                // Both labels fall through to the same Fmd entry that the FMD case returns, so all
                // three types compete for one map key.
                case FileTypes.MelmedexFMDImportable:
                case FileTypes.MelmedexFMDExportable:
                    filters.Add(Fmd);
                    break;
            }
            return filters;
        }

        /// <summary>
        /// Get a FileType from the file type filter
        /// </summary>
        /// <param name="filter">in</param>
        /// <param name="type">out</param>
        /// <returns>bool:success</returns>
        /// <remarks>The filters are set from code, once. They are not resources. Changing the contents of the Filter
        /// will not break this function.
        /// </remarks>
        public static bool TryGetFileTypeForFilter(string filter, out FileTypes type)
        {
            // Null and empty input are rejected before the lookup, because Dictionary.TryGetValue
            // throws on a null key.
            if (!string.IsNullOrEmpty(filter))
            {
                // Matching is exact and case-sensitive against the dialog text before "|", such as
                // "D (*.stp;*.step)", including any read-only label. Passing the full entry with
                // its trailing patterns finds nothing.
                return FilterToFileType.TryGetValue(filter, out type);
            }
            type = FileTypes.None;
            return false;
        }

        // Mapping of file filter strings to file types
        private static readonly Dictionary<string, FileTypes> FilterToFileType;

        /// <summary>
        /// Reports whether the Solid Edge weldment pattern should be offered. It is offered only
        /// under an Melmedex licence and only when the plug-in manager reports geometric-modeling
        /// import for "Solid Edge". Any exception is traced and treated as false, so a failing
        /// plug-in lookup cannot stop the static constructor.
        /// </summary>
        public static bool ValidateSolidEdgeWeldmentFilter()
        {
            // This check comes first, so no plug-in lookup runs without the licence.
            if (!License.Instance.IsMelmedex)
            {
                return false;
            }

            try
            {
                var plugIn = GetRenbeNoMgr();
                // A null manager, or any import type other than eGeometricModeling for the named
                // source, falls through to false.
                if (plugIn != null &&
                    global::Melmedex.Common.Interop.DSPartMgr.eImportType.eGeometricModeling ==
                    plugIn.GetSourceImportType("Solid Edge"))
                {
                    return true;
                }
            }
            catch (System.Exception e)
            {
                // Only the message is traced. The exception is swallowed, so the SolidEdge entry
                // is still built, just without the weldment pattern.
                Trace.WriteLine("Resolve exception: " + e.Message);
            }

            return false;
        }
    }
}
