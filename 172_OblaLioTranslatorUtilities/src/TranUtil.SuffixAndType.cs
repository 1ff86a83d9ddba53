using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Melmedex.Common.Interop.DSPartMgr;

namespace OblaLio.TranslatorUtilities
{
    public static partial class TranUtil
    {
        /// <summary>
        /// Every file type the program reads or writes, one entry a way of reading or writing it.
        /// The lookups of SuffixAndType search it in this order, so where two entries share a
        /// suffix the one listed first wins.
        /// </summary>
        public static readonly SuffixAndType[] SuffixesAndTypes = new[]
        {
            // The program's own documents: opened and saved without a translator.
            SuffixAndType.Row("scdocFiles", FileTypes.OblaLio, FileClass.Design, ExeType.OblaLio, "", 0, ExportDataType.Brep, false, false, FileExtensions.OblaLio),
            SuffixAndType.Row("scdotFiles", FileTypes.Template, FileClass.Design, ExeType.OblaLio, "", 0, ExportDataType.Brep, false, false, ".scdot"),
            SuffixAndType.Row("rsdocFiles", FileTypes.RS, FileClass.Design, ExeType.OblaLio, "", 0, ExportDataType.Brep, false, false, ".rsdoc"),
            SuffixAndType.Row("discoveryFiles", FileTypes.Discovery, FileClass.Design, ExeType.OblaLio, "", 0, ExportDataType.Brep, false, false, FileExtensions.Discovery),

            // Modeler kernel files.
            SuffixAndType.Row("parasolidTextFiles", FileTypes.Parasolid, FileClass.CAD, ExeType.Parasolid, "ParasolidTranslator.exe", 1, ExportDataType.Brep, false, false, ".x_t", ".xmt_txt"),
            SuffixAndType.Row("parasolidBinaryFiles", FileTypes.Parasolid, FileClass.CAD, ExeType.Parasolid, "ParasolidTranslator.exe", 1, ExportDataType.Brep, true, false, ".x_b", ".xmt_bin"),
            SuffixAndType.Row("acisTextFiles", FileTypes.ACIS, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, false, ".sat"),
            SuffixAndType.Row("acisBinaryFiles", FileTypes.ACIS, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, true, false, ".sab"),
            SuffixAndType.Row("acisAssemblyTextFiles", FileTypes.ACIS, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, true, ".asat"),
            SuffixAndType.Row("acisAssemblyBinaryFiles", FileTypes.ACIS, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, true, true, ".asab"),
            SuffixAndType.Row("strideAcisFiles", FileTypes.StrideCommand, FileClass.CAD, ExeType.Stride, "StrideTranslator.exe", 1, null, true, false, ".sab"),

            // CAD systems' files, read by the interop translators.
            SuffixAndType.Row("stepFiles", FileTypes.STEP, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, false, ".stp", ".step"),
            SuffixAndType.Row("igesFiles", FileTypes.IGES, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, false, ".igs", ".iges"),
            SuffixAndType.Row("vdaFiles", FileTypes.VDA, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, false, ".vda"),
            SuffixAndType.Row("nxFiles", FileTypes.UG, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".prt"),
            SuffixAndType.Row("proePartFiles", FileTypes.PROE, FileClass.Part, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".prt*", ".xpr*"),
            SuffixAndType.Row("proeAssemblyFiles", FileTypes.PROE, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".asm*", ".xas*").Parts(".prt*", ".xpr*"),
            SuffixAndType.Row("solidWorksPartFiles", FileTypes.SolidWorks, FileClass.Part, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".sldprt"),
            SuffixAndType.Row("solidWorksAssemblyFiles", FileTypes.SolidWorks, FileClass.SolidWorksAssm, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".sldasm").Parts(".sldprt"),
            SuffixAndType.Row("solidEdgePartFiles", FileTypes.SolidEdge, FileClass.Part, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".par", ".psm", ".pwd"),
            SuffixAndType.Row("solidEdgeAssemblyFiles", FileTypes.SolidEdge, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".asm").Parts(".par", ".psm", ".pwd"),
            SuffixAndType.Row("inventorPartFiles", FileTypes.Inventor, FileClass.Part, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".ipt"),
            SuffixAndType.Row("inventorAssemblyFiles", FileTypes.Inventor, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".iam").Parts(".ipt"),
            SuffixAndType.Row("catiaV5PartFiles", FileTypes.CATIAV5, FileClass.Part, ExeType.SpatialCatiaV5, "SpatialTranslator.exe", 1, null, false, false, ".CATPart", ".cgr"),
            SuffixAndType.Row("catiaV5AssemblyFiles", FileTypes.CATIAV5, FileClass.Assemble, ExeType.SpatialCatiaV5, "SpatialTranslator.exe", 1, null, false, true, ".CATProduct").Parts(".CATPart", ".cgr"),
            SuffixAndType.Row("catiaV4Files", FileTypes.CATIAV4, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".model", ".exp"),
            SuffixAndType.Row("catiaV6Files", FileTypes.CATIAV6, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, true, ".3dxml"),
            SuffixAndType.Row("osdmFiles", FileTypes.OSDM, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, null, false, false, ".pkg", ".bdl", ".ses", ".sda", ".sdp", ".sdac", ".sdpc"),
            SuffixAndType.Row("fusion360Files", FileTypes.Fusion360, FileClass.CAD, ExeType.ScTranslator, "HoopsExchangeTranslator.exe", 1, null, false, false, ".f3d", ".f3z"),
            SuffixAndType.Row("jtFiles", FileTypes.JT, FileClass.CAD, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, true, ".jt"),
            SuffixAndType.Row("jtFacetFiles", FileTypes.JTFacets, FileClass.Facet, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Facets, false, false, ".jt"),
            SuffixAndType.Row("plmXmlFiles", FileTypes.PlmXml, FileClass.Assemble, ExeType.SpatialIopV6, "SpatialTranslator.exe", 1, ExportDataType.Brep, false, true, ".plmxml"),
            SuffixAndType.Row("rhinoFiles", FileTypes.Rhino, FileClass.CAD, ExeType.ScTranslator, "", 1, ExportDataType.Brep, false, false, ".3dm"),
            SuffixAndType.Row("sketchUpFiles", FileTypes.SketchUp, FileClass.CAD, ExeType.ScTranslator, "", 1, ExportDataType.Facets, false, false, ".skp"),
            SuffixAndType.Row("pdfGeometryFiles", FileTypes.Pdf3DGeometry, FileClass.CAD, ExeType.ScTranslator, "", 1, ExportDataType.Brep, false, false, ".pdf"),
            SuffixAndType.Row("pdfFacetFiles", FileTypes.Pdf3DFacets, FileClass.Facet, ExeType.ScTranslator, "", 1, ExportDataType.Facets, false, false, ".pdf"),
            SuffixAndType.Row("pdf2DFiles", FileTypes.Pdf2D, FileClass.General, ExeType.NoImport, "", 0, ExportDataType.TwoD, false, false, ".pdf"),
            SuffixAndType.Row("qifFiles", FileTypes.QIF, FileClass.Xml, ExeType.OblaLio, "", 0, ExportDataType.Brep, false, false, ".qif"),
            SuffixAndType.Row("idfFiles", FileTypes.IDF, FileClass.CAD, ExeType.OblaLio, "", 0, null, false, false, ".idf", ".idb", ".emn"),
            SuffixAndType.Row("phoenixFiles", FileTypes.Phoenix, FileClass.Xml, ExeType.OblaLio, "", 0, null, false, false, ".xml"),
            SuffixAndType.Row("autoCadFiles", FileTypes.ACAD, FileClass.General, ExeType.OblaLio, "", 1, ExportDataType.TwoD, false, false, ".dwg", ".dxf"),
            SuffixAndType.Row("anfFiles", FileTypes.ANF, FileClass.CAD, ExeType.MelmedexAnf, "", 1, null, false, false, ".anf"),
            SuffixAndType.Row("revitFiles", FileTypes.Revit, FileClass.CAD, ExeType.ScTranslator, "", 1, null, false, false, ".rvt", ".rfa"),

            // Simulation workbench files, read through its part manager.
            SuffixAndType.Row("designModelerFiles", FileTypes.DesignModeler, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".agdb"),
            SuffixAndType.Row("partManagerFiles", FileTypes.MelmedexPartManager, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".pmdb"),
            SuffixAndType.Row("meshDataFiles", FileTypes.MelmedexMeshData, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".meshdat"),
            SuffixAndType.Row("mechDataFiles", FileTypes.MelmedexMechData, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".mechdat"),
            SuffixAndType.Row("designSpaceFiles", FileTypes.MelmedexDesignSpaceData, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".dsdb"),
            SuffixAndType.Row("cfxMeshFiles", FileTypes.MelmedexCfxMeshData, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".cmdb"),
            SuffixAndType.Row("electroMagneticsFiles", FileTypes.MelmedexElectroMagnetics, FileClass.Dmdb, ExeType.WelsaZa, "", 1, null, false, true, ".anstsys"),
            SuffixAndType.Row("pmdbStlFiles", FileTypes.MelmedexPMDBSTL, FileClass.Mesh, ExeType.WelsaZa, "", 1, null, false, true, ".zip"),

            // Facets and meshes.
            SuffixAndType.Row("stlFiles", FileTypes.STL, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".stl"),
            SuffixAndType.Row("xamlFiles", FileTypes.XAML, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".xaml"),
            SuffixAndType.Row("gltfFiles", FileTypes.GLTF, FileClass.Facet, ExeType.NoImport, "", 0, ExportDataType.Facets, true, false, ".glb"),
            SuffixAndType.Row("objFiles", FileTypes.OBJ, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".obj"),
            SuffixAndType.Row("plyFiles", FileTypes.PLY, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".ply"),
            SuffixAndType.Row("vrmlFiles", FileTypes.VRML, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".wrl"),
            SuffixAndType.Row("amfFiles", FileTypes.AMF, FileClass.Facet, ExeType.OblaLio, "", 0, ExportDataType.Facets, false, false, ".amf"),
            SuffixAndType.Row("vdbFiles", FileTypes.VDB, FileClass.Mesh, ExeType.NoImport, "", 0, ExportDataType.Facets, true, false, ".vdb"),
            SuffixAndType.Row("bipFiles", FileTypes.BIP, FileClass.Facet, ExeType.NoImport, "", 0, ExportDataType.Facets, false, false, ".bip"),
            SuffixAndType.Row("povFiles", FileTypes.POV, FileClass.Facet, ExeType.NoImport, "", 0, ExportDataType.Facets, false, false, ".pov"),
            SuffixAndType.Row("fmdFiles", FileTypes.FMD, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, true, false, ".fmd"),
            SuffixAndType.Row("tgfFiles", FileTypes.TGF, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".tgf"),
            SuffixAndType.Row("mshFiles", FileTypes.MSH, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".msh"),
            SuffixAndType.Row("icepakFiles", FileTypes.Icepak, FileClass.Mesh, ExeType.NoImport, "", 0, ExportDataType.Facets, false, false, ".icepakmodel"),
            SuffixAndType.Row("unsFiles", FileTypes.UNS, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".uns"),
            SuffixAndType.Row("cgnsFiles", FileTypes.CGNS, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".cgns"),
            SuffixAndType.Row("melmedexFiles", FileTypes.MELMEDEX, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".inp", ".cdb"),
            SuffixAndType.Row("dynaFiles", FileTypes.DYNA, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".k"),
            SuffixAndType.Row("tinFiles", FileTypes.TIN, FileClass.Mesh, ExeType.FMConverter, "", 1, ExportDataType.Facets, false, false, ".tin"),
            SuffixAndType.Row("pointCurveTextFiles", FileTypes.Txt, FileClass.General, ExeType.OblaLio, "", 0, null, false, false, ".txt"),

            // Images and videos: written from a view, images also inserted.
            SuffixAndType.Row("bmpFiles", FileTypes.BMP, FileClass.ImageBmp, ExeType.OblaLio, "", 0, ExportDataType.Bitmap, true, false, ".bmp"),
            SuffixAndType.Row("gifFiles", FileTypes.GIF, FileClass.ImageGif, ExeType.OblaLio, "", 0, ExportDataType.Bitmap, true, false, ".gif"),
            SuffixAndType.Row("jpegFiles", FileTypes.JPEG, FileClass.ImageJpeg, ExeType.OblaLio, "", 0, ExportDataType.Bitmap, true, false, ".jpg", ".jpeg"),
            SuffixAndType.Row("pcxFiles", FileTypes.PCX, FileClass.General, ExeType.OblaLio, "", 0, null, true, false, ".pcx"),
            SuffixAndType.Row("pngFiles", FileTypes.PNG, FileClass.ImagePng, ExeType.OblaLio, "", 0, ExportDataType.Bitmap, true, false, ".png"),
            SuffixAndType.Row("tiffFiles", FileTypes.TIFF, FileClass.ImageTiff, ExeType.OblaLio, "", 0, ExportDataType.Bitmap, true, false, ".tif", ".tiff"),
            SuffixAndType.Row("aviFiles", FileTypes.AVI, FileClass.General, ExeType.NoImport, "", 0, ExportDataType.Bitmap, true, false, ".avi"),
            SuffixAndType.Row("wmvFiles", FileTypes.WMV, FileClass.General, ExeType.NoImport, "", 0, ExportDataType.Bitmap, true, false, ".wmv"),
            SuffixAndType.Row("flvFiles", FileTypes.FLV, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".flv"),
            SuffixAndType.Row("mkvFiles", FileTypes.MKV, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".mkv"),
            SuffixAndType.Row("movFiles", FileTypes.MOV, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".mov"),
            SuffixAndType.Row("mp4Files", FileTypes.MP4, FileClass.General, ExeType.NoImport, "", 0, ExportDataType.Bitmap, true, false, ".mp4"),
            SuffixAndType.Row("mpgFiles", FileTypes.MPG, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".mpg"),
            SuffixAndType.Row("mpegFiles", FileTypes.MPEG, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".mpeg"),
            SuffixAndType.Row("ogmFiles", FileTypes.OGM, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".ogm"),
            SuffixAndType.Row("vobFiles", FileTypes.VOB, FileClass.General, ExeType.NoImport, "", 0, null, true, false, ".vob"),
        };

        /// <summary>
        /// One way of reading or writing a kind of file: its name, suffixes, type, class and the
        /// translator that does it. The static members look entries up in SuffixesAndTypes and
        /// hand out copies, so a caller may change what it gets.
        /// </summary>
        public class SuffixAndType
        {
            public string Name;
            public string[] Suffixes;

            /// <summary>Suffixes of the files an assembly of this type refers to for its parts.</summary>
            public string[] PartSuffixes;

            public FileTypes Type;
            public FileClass Class;
            public bool IsAssembly;
            public string ExeName;

            /// <summary>The file dialog filter that chooses this entry; null when it has none of its own.</summary>
            public string Filter;

            public ExeType ExeType;
            public bool Binary;

            /// <summary>How many phases the import runs (see TranUtil.ImportPhases); 0 is read directly.</summary>
            public int ImportPhases;

            // What export writes through this entry; null when the type is not written.
            private ExportDataType? exportData;

            public SuffixAndType(string name, string[] suffixes, string[] partSuffixes, FileTypes type, FileClass fileClass,
                bool isAssembly, string exeName, string filter, ExeType exeType, bool binary)
            {
                this.Name = name;
                this.Suffixes = suffixes;
                this.PartSuffixes = partSuffixes;
                this.Type = type;
                this.Class = fileClass;
                this.IsAssembly = isAssembly;
                this.ExeName = exeName;
                this.Filter = filter;
                this.ExeType = exeType;
                this.Binary = binary;
            }

            public SuffixAndType(SuffixAndType other)
                : this(other.Name, other.Suffixes, other.PartSuffixes, other.Type, other.Class, other.IsAssembly,
                    other.ExeName, other.Filter, other.ExeType, other.Binary)
            {
                this.ImportPhases = other.ImportPhases;
                this.exportData = other.exportData;
            }

            internal static SuffixAndType Row(string name, FileTypes type, FileClass fileClass, ExeType exeType, string exeName,
                int importPhases, ExportDataType? exportData, bool binary, bool isAssembly, params string[] suffixes)
            {
                return new SuffixAndType(name, suffixes, suffixes, type, fileClass, isAssembly, exeName, null, exeType, binary)
                {
                    ImportPhases = importPhases,
                    exportData = exportData
                };
            }

            /// <summary>Sets the suffixes of the parts an assembly entry refers to.</summary>
            internal SuffixAndType Parts(params string[] partSuffixes)
            {
                this.PartSuffixes = partSuffixes;
                return this;
            }

            private bool CanImport
            {
                get { return this.ExeType != ExeType.NoImport; }
            }

            private bool CanExport
            {
                get { return this.exportData.HasValue; }
            }

            /// <summary>
            /// Whether the file name ends in one of the suffixes, ignoring case. A suffix ending
            /// in '*' also takes a version number after it (".prt*" matches "a.prt" and "a.prt.3").
            /// </summary>
            private bool Matches(string fileName)
            {
                if (this.Suffixes == null || string.IsNullOrEmpty(fileName))
                {
                    return false;
                }

                foreach (string suffix in this.Suffixes)
                {
                    if (string.IsNullOrEmpty(suffix))
                    {
                        continue;
                    }

                    if (suffix.EndsWith("*"))
                    {
                        string stem = suffix.TrimEnd('*');
                        if (fileName.EndsWith(stem, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }

                        int versionDot = fileName.LastIndexOf('.');
                        int version;
                        if (versionDot > 0 && int.TryParse(fileName.Substring(versionDot + 1), out version) &&
                            fileName.Substring(0, versionDot).EndsWith(stem, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                    else if (fileName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }

                return false;
            }

            /// <summary>The entry of an unknown file: type None, nothing to import or export it with.</summary>
            private static SuffixAndType Unknown(string fileName)
            {
                string suffix = string.IsNullOrEmpty(fileName) ? string.Empty : Path.GetExtension(fileName);
                return new SuffixAndType(string.Empty, new[] { suffix }, new[] { suffix }, FileTypes.None, FileClass.Any,
                    false, string.Empty, null, ExeType.NoImport, false);
            }

            private static SuffixAndType Find(string fileName, Func<SuffixAndType, bool> accept)
            {
                SuffixAndType found = SuffixesAndTypes.FirstOrDefault(e => accept(e) && e.Matches(fileName));
                return found != null ? new SuffixAndType(found) : null;
            }

            /// <summary>
            /// Finds the entry of a file from its suffix, the first that reads it, else the first
            /// that writes it. An unknown suffix gives the type None and an entry of type None.
            /// </summary>
            public static FileTypes FindType(string fileName, out SuffixAndType entry)
            {
                entry = Find(fileName, e => e.CanImport) ?? Find(fileName, e => true) ?? Unknown(fileName);
                return entry.Type;
            }

            /// <summary>
            /// Finds the entry of a file among those that go the given way: Import reads, Export
            /// writes, Local is one of the program's own formats.
            /// </summary>
            public static FileTypes FindType(string fileName, TranslationType translationType, out SuffixAndType entry)
            {
                Func<SuffixAndType, bool> accept;
                switch (translationType)
                {
                    case TranslationType.Import:
                        accept = e => e.CanImport;
                        break;
                    case TranslationType.Export:
                        accept = e => e.CanExport;
                        break;
                    default:
                        accept = e => e.ExeType == ExeType.OblaLio;
                        break;
                }

                entry = Find(fileName, accept) ?? Unknown(fileName);
                return entry.Type;
            }

            /// <summary>
            /// The type export writes a file as: among the entries that write the suffix, the one
            /// writing the data asked for, else the first. None when nothing writes the suffix.
            /// </summary>
            public static FileTypes FindType(string fileName, ExportDataType exportDataType)
            {
                SuffixAndType entry = Find(fileName, e => e.CanExport && (exportDataType == ExportDataType.Unspecified || e.exportData == exportDataType))
                                      ?? Find(fileName, e => e.CanExport);
                return entry != null ? entry.Type : FileTypes.None;
            }

            /// <summary>The entries of one type, in table order (empty when it has none).</summary>
            public static IList<SuffixAndType> FindTypes(FileTypes type)
            {
                return SuffixesAndTypes.Where(e => e.Type == type).Select(e => new SuffixAndType(e)).ToList();
            }

            /// <summary>The entry of a file from its suffix (as FindType).</summary>
            public static SuffixAndType FindEntry(string fileName)
            {
                SuffixAndType entry;
                FindType(fileName, out entry);
                return entry;
            }

            /// <summary>
            /// The entry of a file chosen in a file dialog: the dialog's filter names the type, the
            /// suffix picks among that type's entries; a filter that names no type, or no entry of
            /// it with the suffix, leaves the choice to the suffix.
            /// </summary>
            public static SuffixAndType FindEntry(string fileName, string filter)
            {
                if (!string.IsNullOrEmpty(filter))
                {
                    SuffixAndType own = Find(fileName, e => e.Filter == filter);
                    if (own != null)
                    {
                        return own;
                    }

                    FileTypes type;
                    if (FileFilters.TryGetFileTypeForFilter(filter, out type))
                    {
                        SuffixAndType ofType = Find(fileName, e => e.Type == type);
                        if (ofType != null)
                        {
                            return ofType;
                        }
                    }
                }

                return FindEntry(fileName);
            }

            /// <summary>The entry of the given name (ignoring case); false and null when there is none.</summary>
            public static bool FindTypeFromName(string name, out SuffixAndType entry)
            {
                SuffixAndType found = SuffixesAndTypes.FirstOrDefault(e => string.Equals(e.Name, name, StringComparison.OrdinalIgnoreCase));
                entry = found != null ? new SuffixAndType(found) : null;
                return entry != null;
            }

            /// <summary>
            /// Under a workbench licence, a file whose CAD source the workbench's CAD configuration
            /// manager hands to its plug-in is read through the part manager.
            /// </summary>
            public void CheckAndHonorCCMPreference(string fileName)
            {
                if (!License.Instance.IsMelmedex || !this.CanImport)
                {
                    return;
                }

                IPmPlugInMgr plugInMgr = GetRenbeNoMgr();
                if (plugInMgr == null)
                {
                    return;
                }

                try
                {
                    if (plugInMgr.GetImportType(fileName) == eImportType.eImportType_PlugIn)
                    {
                        this.ExeType = ExeType.MelmedexPartManager;
                        this.ImportPhases = 1;
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("CAD configuration preference not read: " + e.Message);
                }
            }

            private static IPmPlugInMgr plugInManager;
            private static bool plugInManagerTried;

            /// <summary>
            /// The workbench's plug-in manager (a COM server of the workbench installation), made
            /// once; null when it cannot be made.
            /// </summary>
            public static IPmPlugInMgr GetRenbeNoMgr()
            {
                if (!plugInManagerTried)
                {
                    plugInManagerTried = true;
                    try
                    {
                        plugInManager = new _DSPlugInMgrClass();
                    }
                    catch (Exception e)
                    {
                        Trace.WriteLine("Plug-in manager not available: " + e.Message);
                        plugInManager = null;
                    }
                }

                return plugInManager;
            }

            /// <summary>
            /// The CAD applications the workbench's configuration reads through its CAD plug-in
            /// (empty when the plug-in manager is not there).
            /// </summary>
            public static List<string> GetCADAppsConfiguredWithWelsaZaPlugin()
            {
                var apps = new List<string>();
                IPmPlugInMgr plugInMgr = GetRenbeNoMgr();
                if (plugInMgr == null)
                {
                    return apps;
                }

                try
                {
                    var names = plugInMgr.get_Names2(ePlugInFilter.kPlugInFilter_PlugIns, 1);
                    for (uint i = 0; names != null && i < names.Count; i++)
                    {
                        string name = names[i];
                        if (plugInMgr.GetSourceImportType(name) == eImportType.eImportType_PlugIn && !apps.Contains(name))
                        {
                            apps.Add(name);
                        }
                    }
                }
                catch (Exception e)
                {
                    Trace.WriteLine("CAD plug-in configuration not read: " + e.Message);
                }

                return apps;
            }
        }
    }
}
