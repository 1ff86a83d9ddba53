/*
 * Describes one importable file type (suffix, type, class and executable) together with the
 * modeler and translator directory, and prepares the Windows environment an external translator
 * process runs in. Translator finds the translator executable, decides whether a file type may be
 * translated in parallel, and deletes the temporary files a translation leaves behind, along with
 * any files registered through AddFileToDelete. TranslationEnvironment builds a dictionary of
 * environment variables for the given ExeType: a semicolon-terminated PATH prefix placed before
 * the captured PATH, plus PSDIR, P_SCHEMA, optional X3DT and ARCH, a journal flag and
 * CATDefaultEnvironment. Callers read the result from EnvironmentVariables; the process PATH
 * itself is not changed here. Its constructor also changes the process current directory and may
 * create a temp folder and an environment file, and Dispose undoes those steps, so it has to run
 * once the translation has finished.
 */
using Microsoft.Win32;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
    /// <summary>
    /// The per-type facts come from the shared SuffixAndType record. The temp-file set and the
    /// validation settings are state owned by each instance.
    /// </summary>
    public class Translator : TranslatorBase
    {
        // All known file types are associated with a single instance of this class,
        // which records information such as file suffix, type, and associated EXE.
        public Translator(TranUtil.SuffixAndType suffixAndType, ModelerImplementation modeler, string translatorDirectory, bool interactive) : base(interactive)
        {
            // Kept readonly; FileType, FileClass, ExeType, ExeName and GetTranslatorExeName all
            // read from this one record.
            this.suffixAndType = suffixAndType;
            this.Modeler = modeler;
            TranslatorDirectory = translatorDirectory;
        }

        public static string ProgressTitle
        {
            get { return OblaLio.Translator.Properties.Resources.ImportingProgressTitleWithFilename; }
        }

        /// <summary>
        /// Read by IsModelerParasolid and IsModelerAcis, which in turn decide which translated
        /// files DeleteTempFiles keeps.
        /// </summary>
        internal ModelerImplementation Modeler { get; private set; }

        internal string TranslatorDirectory { get; private set; }

        private readonly TranUtil.SuffixAndType suffixAndType;

        public FileTypes FileType
        {
            get { return suffixAndType.Type; }
        }

        internal TranUtil.FileClass FileClass
        {
            get { return suffixAndType.Class; }
        }

        internal ExeType ExeType
        {
            get { return suffixAndType.ExeType; }
        }

        /// <summary>
        /// Both scale factors default to 1.0, which applies no unit conversion unless an override
        /// returns another value.
        /// </summary>
        public virtual double TranslatorImportUnits
        {
            get { return 1.0; }
        }

        public virtual double TranslatorExportUnits
        {
            get { return 1.0; }
        }

        internal virtual string ExeName
        {
            get { return suffixAndType.ExeName; }
        }
        
        /// <summary>
        /// Look for the translator EXE in the application's directory.
        /// </summary>
        public virtual string GetTranslatorExeName()
        {
            // Builds the path by plain concatenation, for example ExeDirectory C:\App with ExeName
            // x.exe gives C:\App\x.exe. A missing file yields String.Empty rather than null, so
            // callers should test for an empty string.
            string translatorExeName = ApplicationHelper.Instance.ExeDirectory + "\\" + suffixAndType.ExeName;
            if (File.Exists(translatorExeName))
                return translatorExeName;
            return String.Empty;
        }

        public virtual bool CanObtainMissingComponentData()
        {
            // The base class never claims it can obtain missing component data.
            return false;
        }

        public bool IsModelerParasolid()
        {
            return Modeler == ModelerImplementation.Parasolid;
        }

        public bool IsModelerAcis()
        {
            return Modeler == ModelerImplementation.Acis;
        }

        /// <summary>
        /// Set of temporary files to be deleted.
        /// </summary>
        private readonly Set<string> tempFilesToDelete = new Set<string>();

        /// <summary>
        /// Add temp file that needs to be deleted.
        /// </summary>
        public void AddFileToDelete(string fileName)
        {
            // Registered names are deleted and the set is cleared by the next DeleteTempFiles
            // call, unless temporary files are being preserved.
            tempFilesToDelete.Add(fileName);
        }

        /// <summary>
        /// When PreserveTemporaryTranslatorFiles is set, nothing is deleted and registered names
        /// stay in the set. Otherwise, for each data entry it removes the translated file, the body
        /// file and STL facet files, never the output file, then the XML file, the .info file,
        /// registered files and the temp directory.
        /// </summary>
        public void DeleteTempFiles(
            string xmlFile,
            TranUtil.SuffixAndType entry,
            List<TranUtil.DataArray> data,
            string outputFile,
            string tempFiledirToDelete)
        {
            if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
            {
                // The translated file is skipped when the modeler is Parasolid and the type is
                // IopTransmit, when the modeler is Acis and the type is IopAcisInterchange, and
                // when the modeler is neither.
                for (int i = 0; i < data.Count; i++)
                {
                    // Preserve files that have already been imported
                    if ((entry.Type != FileTypes.IopTransmit && IsModelerParasolid()) ||
                        (entry.Type != FileTypes.IopAcisInterchange && IsModelerAcis()))
                    {
                        // Output file may be written to another dir rather than the translation directory
                        if (entry.Type == FileTypes.IopJTPartOnly)
                        {
                            // For IopJTPartOnly the translated file is deleted only when the
                            // output file's folder differs from the XML file's folder, compared
                            // case-insensitively. A shared folder keeps it.
                            var outputDir = Path.GetDirectoryName(outputFile);
                            var xmlDir = Path.GetDirectoryName(xmlFile);
                            if (!xmlDir.Equals(outputDir, StringComparison.CurrentCultureIgnoreCase))
                            {
                                DeleteFile(data[i].TranslatedFile);
                            }
                        }
                        else if (data[i].TranslatedFile != outputFile)
                        {
                            // Other types compare the translated file with the output file by
                            // exact, case-sensitive string equality.
                            DeleteFile(data[i].TranslatedFile);
                        }
                    }

                    // The body file check is separate from the modeler checks above, so it runs
                    // for every entry and every modeler.
                    if (data[i].BodyFile != outputFile)
                    {
                        DeleteFile(data[i].BodyFile);
                    }

                    // Facet files exist only for the two STL types with a mesh; Item1 of each
                    // dictionary value is the file path.
                    if (entry.Type == FileTypes.STL || entry.Type == FileTypes.StlBinary)
                    {
                        if (data[i].HasMesh)
                        {
                            foreach (var fileBodies in data[i].FacetFilesIdToPathToBodyName)
                            {
                                string file = fileBodies.Value.Item1;
                                DeleteFile(file);
                            }
                        }
                    }
                }

                DeleteFile(xmlFile);

                // Translators can output .info file, usualy when file is corrupted
                DeleteFile(outputFile + ".info");

                foreach (string tempFile in tempFilesToDelete)
                {
                    DeleteFile(tempFile);
                }
                // Clearing keeps a later call from attempting the same names again.
                tempFilesToDelete.Clear();
                if (!String.IsNullOrEmpty(tempFiledirToDelete))
                {
                    // A trailing backslash is appended so the text can match GetTempPath, which
                    // ends with a separator. For example, ...\Local\Temp becomes ...\Local\Temp\,
                    // equals the temp root and is skipped.
                    string path = tempFiledirToDelete + "\\";

                    // never try to delete %TEMP% root even if it is empty
                    string tempPath = System.IO.Path.GetTempPath();
                    if (!path.Equals(tempPath, StringComparison.CurrentCultureIgnoreCase))
                    {
                        DeleteEmptyDirectory(path);
                    }
                }
            }
        }

        /// <summary>
        /// Every test must pass before it returns true. At least four processors, the
        /// multithreading setting on, IopJT or an assembly, no PMI import, and a type from the
        /// switch. Only IopJT skips the assembly test, so IopJTPartOnly or IopCatiaV5 still need
        /// IsAssembly. Example: 8 cores, setting on, an IopCatiaV5 assembly without PMI gives true,
        /// and IopJT on 2 cores gives false.
        /// </summary>
        public static bool CanTranslateInParallel(TranUtil.SuffixAndType suffixAndType)
        {
            // don't use AssemblyParallelLoading for parallel translation if we only got one or two cores
            if (Environment.ProcessorCount < 4)
                return false;

            if (!UserSettings.Default.FileSettings.ImportProcessing.UseMultiThreading)
                return false;

            if (suffixAndType.Type != FileTypes.IopJT &&
                !suffixAndType.IsAssembly)
                return false;

            // Don't load PMI in parallel as it's not thread safe.
            if (TranUtil.CanImportIopPmi(suffixAndType.Type))
                return false;

            switch (suffixAndType.Type)
            {
                case FileTypes.IopCatiaV5:                   // CatiaV5
                case FileTypes.ParasolidText:                // ParasolidText
                case FileTypes.IopSolidworks:
                case FileTypes.IopJT:
                case FileTypes.IopJTPartOnly:
                case FileTypes.MELMEDEX:
                    return true;
            }

            return false;
        }

        private bool doValidate;
        private string validationDataFileName = String.Empty;

        // performing data validation case?
        public bool DoValidate
        {
            get { return doValidate; }
            set { doValidate = value; }
        }

        // For data validation use specified file
        public string ValidationDataFileName
        {
            get { return validationDataFileName; }
            set { validationDataFileName = value; }
        }
    }

    /// <summary>
    ///  Used as a context around DoTranslation.
    ///  Sets up the process environment (e.g., path).
    /// </summary>
    public class TranslationEnvironment : IDisposable
    {
        /// <summary>
        /// Returns the ScPmiImporter folder with its own trailing ';' so the Catia exe type can
        /// prefix it to PATH. When cgrImport is true or the IOPCatiaPMIImport option is set, it
        /// returns an empty string and the folder stays off PATH.
        /// </summary>
        private string GetScCatiaPmiImporterDllPath(bool cgrImport)
        {
            if (cgrImport || IncubatorOptions.IOPCatiaPMIImport)
            {
                return String.Empty;
            }
            return translatorDirectory + "\\x64\\ScPmiImporter;";
        }

        /// <summary>
        /// Maps a file type to the folder holding its translator, rooted at the application EXE's
        /// folder. For example, with the EXE in C:\App, IopJT gives C:\App\ScTrans\JTOpen and
        /// IopCatiaV5 gives C:\App\ScIop.
        /// </summary>
        public static string GetScTranslatorFolder(FileTypes fileType)
        {
            string exefolder = Path.GetDirectoryName(ApplicationHelper.Instance.ExeFilePath);
            string scTranslatorFolder = exefolder + @"\ScTrans";
            switch (fileType)
            {
                // Although listed first, default only catches types without their own case. It
                // prefers the folder of the executable found by TryGetHoopsTranslatorExeName;
                // ScTranslatorDirect bypasses that check and always uses ScTrans.
                default:
                    string scTranslatorOverride;
                    if (TryGetHoopsTranslatorExeName(out scTranslatorOverride))
                    {
                        return Path.GetDirectoryName(scTranslatorOverride);
                    }
                    return scTranslatorFolder;
                case FileTypes.ScTranslatorDirect:
                    return scTranslatorFolder;
                case FileTypes.IopCatiaV5:
                case FileTypes.IopTransmit:
                    return exefolder + @"\ScIop";
                case FileTypes.IopJT:
                case FileTypes.IopJTAssembly:
                case FileTypes.IopJTPartOnly:
                    return scTranslatorFolder + @"\JTOpen";
                case FileTypes.IopAcisInterchange:
                    return scTranslatorFolder + @"\Parasolid";
                case FileTypes.Rhino:
                    return scTranslatorFolder + @"\Rhino";
                case FileTypes.Pdf2D:
                case FileTypes.Pdf3DGeometry:
                    return scTranslatorFolder + @"\PDF3D";
                case FileTypes.SketchUp:
                    return scTranslatorFolder + @"\SketchUP";
                case FileTypes.StrideCommand:
                    // A Stride version from the command line selects a subfolder, so version V
                    // gives ScTrans\Stride\V; no version gives ScTrans\Stride.
                    string cmdVersion = CommandLine.Instance.StrideVersion;
                    if (String.IsNullOrEmpty(cmdVersion))
                    {
                        return scTranslatorFolder + "\\Stride";
                    }
                    return scTranslatorFolder + "\\Stride\\" + cmdVersion;
                case FileTypes.NewFileCreator:
                    return exefolder;
            }
        }

        /// <summary>
        /// Stays empty unless a Catia environment file name is passed, and Dispose deletes it only
        /// when it is set.
        /// </summary>
        private readonly string catAppdataDir = string.Empty;
        private readonly string catEnvFileName = string.Empty;
        /// <summary>
        /// Filled by the constructor and by CreateCatiaV5EnvironmentFile. Each key is added at most
        /// once per instance, so Dictionary.Add never meets a duplicate here.
        /// </summary>
        private readonly Dictionary<string, string> envVariables = new Dictionary<string, string>();
        private readonly string originalSystemPath, translatorDirectory;
        private readonly string originalCurrentDirectory;
        private readonly bool isModelerParasolid;

        public TranslationEnvironment(string translatorDirectory, string catEnvFileName, bool cgrImport, ExeType exeType, FileTypes fileType, bool bSetIOPPath, bool isModelerParasolid)
        {
            // Captured before building the prefix so that new folders come first. If PATH is unset
            // this is null, and the concatenation below then yields just the prefix.
            originalSystemPath = System.Environment.GetEnvironmentVariable("PATH");
            this.translatorDirectory = translatorDirectory;
            this.catEnvFileName = catEnvFileName;
            this.isModelerParasolid = isModelerParasolid;
            string arch = GetIopArch();
            string parasolidDirectory = GetParasolidDirectory();
            string schemaDirectory = parasolidDirectory + "\\Schema";
            string translatorIopFolder = translatorDirectory + "\\iop";
            string newPath = String.Empty;
            string exefolder = Path.GetDirectoryName(ApplicationHelper.Instance.ExeFilePath);
            // Each case builds a prefix whose entries all end in ';'. Example for ScTranslator:
            // <dir>\iop\winx64\code\bin;<ps>;<ScTrans folder>;<exe folder>; followed by the
            // original PATH. An ExeType not listed leaves newPath empty, so no PATH entry is
            // added.
            switch (exeType)
            {
                case ExeType.ScTranslator:
                    string scTranslatorFolder = GetScTranslatorFolder(fileType);
                    string iopPath = GetIopBinFolder(translatorDirectory);
                    newPath = iopPath + ";" + parasolidDirectory + ";" 
                            + scTranslatorFolder + ";"
                            + exefolder + ";";
                    break;
                case ExeType.Neutral:
                    newPath = GetIopBinFolder(translatorDirectory) + ";" + parasolidDirectory + ";";
                    break;
                case ExeType.Catia:
                    string catCatiaInstallDir = GetCatiaInstallDir();
                    string catIopPath = GetIopBinFolder(translatorDirectory) + ";" + parasolidDirectory + ";";
                    // Order matters for DLL lookup: the PMI importer folder first, then the IOP
                    // bin and Parasolid folders, then the install folder's code\bin and
                    // code\command.
                    newPath = GetScCatiaPmiImporterDllPath(cgrImport)
                            + catIopPath
                            + catCatiaInstallDir + "\\code\\bin;" 
                            + catCatiaInstallDir + "\\code\\command;";
                    break;
                case ExeType.TransmitStride:
                    string transmitStrideFolder = GetScTranslatorFolder(fileType);
                    // The IOP bin and Parasolid folders are included only when bSetIOPPath is
                    // true; otherwise just the Stride folder and the EXE folder are used.
                    if(bSetIOPPath)
                        newPath = GetIopBinFolder(translatorDirectory) + ";" + parasolidDirectory + ";" + 
                              transmitStrideFolder + ";" + exefolder + ";";
                    else
                        newPath = transmitStrideFolder + ";" + exefolder + ";";

                    break;
                case ExeType.MelmedexAnf:
                    // only add the anf Path
                    newPath = GetMelmedexAnfTranslatorPath();
                    break;
                case ExeType.MelmedexPartManager:
                    // only add the part manager Path
                    newPath = GetWelsaZaTranslatorPath();
                    break;
                case ExeType.FastMeshTranslator:
                    // only add the fast mesh Path
                    newPath = GetFMTranslatorPath();
                    break;
            }
            // Melmedex and FM paths always end in ';', and so does every other newPath, so
            // appending the original PATH keeps the separator.
            if (!string.IsNullOrEmpty(newPath))
            {
                string newPathResolved = newPath + originalSystemPath;
                envVariables.Add("PATH", newPathResolved);
            }
            // X3DT and ARCH depend on bSetIOPPath, while PSDIR and P_SCHEMA are always added, even
            // when GetParasolidDirectory returned an empty string.
            if (bSetIOPPath)
            {
                envVariables.Add("X3DT", translatorIopFolder);
                envVariables.Add("ARCH", arch);
            }
            envVariables.Add("PSDIR", parasolidDirectory);
            envVariables.Add("P_SCHEMA", schemaDirectory);
            if (JournalManager.Instance.IsJournalRunning)
            {
                envVariables.Add("OBLALIO_JOURNAL_RUNNING", "TRUE");
            }
            // The current directory is process-wide, so it is saved first for Dispose to restore.
            // It is changed only when the translator directory exists.
            originalCurrentDirectory = System.Environment.CurrentDirectory;
            // set the current directory to the translator directory (since CATIA will wan to write CGR files there)
            if (Directory.Exists(translatorDirectory))
            {
                Environment.CurrentDirectory = translatorDirectory;
            }
            // The temp folder must exist before the file is written because the CATCache, CATTemp
            // and settings entries point inside it. A failed folder creation is only traced, and
            // the file is still written.
            if (!string.IsNullOrEmpty(catEnvFileName))
            {
                // Create appdata folder in temp (could be resused for other setting but user have to generate unique file name not to affect other instances)
                catAppdataDir = CreateTempDirectory();
                if (string.IsNullOrEmpty(catAppdataDir))
                {
                    Trace.WriteLine("ERROR: Cannot create temp APPDATA folder in temp directory for setting CATIAV5 env");
                }
                CreateCatiaV5EnvironmentFile();
            }
        }

        public Dictionary<string, string> EnvironmentVariables
        {
            // Returns the live dictionary itself rather than a copy built per call.
            get { return envVariables; }
        }

        public void Dispose()
        {
            // All three steps share one try block. An exception in an earlier step skips the later
            // ones, including restoring the current directory, and it is only traced, never
            // rethrown.
            try
            {
                if (!string.IsNullOrEmpty(catAppdataDir) && Directory.Exists(catAppdataDir))
                {
                    Directory.Delete(catAppdataDir, true);
                }
                string catEnv = GetCatiaEnvFileName();
                TranslatorHelper.DeleteFile(catEnv);
                Environment.CurrentDirectory = originalCurrentDirectory;
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
        }

        // store ACIS version when importing so can preserve at export time
        public static AcisVersionEnum GetSpatialTranslatorAcisVersion()
        {
            return AcisVersionEnum.Version_361;
        }

        public static ParasolidVersion GetSpatialTranslatorParasolidVersion()
        {
            return ParasolidVersion.Parasolid_32_0;
        }

        /// <summary>
        /// Create empty directory in temp directory with sc. prefix
        /// </summary>
        internal static string CreateTempDirectory()
        {
            string tempDir;
            int count = 0;
            do
            {
                // The count is incremented before the test, so ten candidates are tried and the
                // eleventh pass gives up.
                if (++count > 10)
                {
                    return string.Empty;
                }
                string fileName = System.IO.Path.GetRandomFileName();
                if (fileName.Contains("."))
                {
                    fileName = fileName.Replace(".", "");
                }
                fileName = "sc." + fileName;
                tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), fileName);
            }
            while (Directory.Exists(tempDir));
            Directory.CreateDirectory(tempDir);
            return tempDir;
        }

        /// <summary>
        /// Example with translatorRoot C:\A\B\C\D. Parasolid with Melmedex gives
        /// C:\A\melmedex\ac4\bin\para\winx64; Acis with Melmedex gives C:\A\B\C\Acis\winx64; Acis
        /// without it gives C:\A\B\commonfiles\CAD\Acis\winx64. Parasolid without Melmedex, and any
        /// exception such as a missing parent, fall back to translatorRoot.
        /// </summary>
        public static string GetMelmedexAnfTranslatorFolderFullName(string translatorRoot, bool isModelerParasolid)
        {
            try
            {
                if (isModelerParasolid)
                {
                    if (License.Instance.IsMelmedex)
                    {
                        return System.IO.Path.Combine(new DirectoryInfo(translatorRoot).Parent.Parent.Parent.FullName, @"melmedex\ac4\bin\para\winx64");
                    }
                }
                else
                {
                    if (License.Instance.IsMelmedex)
                    {
                        return System.IO.Directory.GetParent(translatorRoot).FullName + @"\Acis\winx64";
                    }
                    else
                    {
                        return Path.Combine(Path.Combine(new DirectoryInfo(translatorRoot).Parent.Parent.FullName, "commonfiles"), @"CAD\Acis\winx64");
                    }
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
            }
            return translatorRoot;
        }

        private string GetMelmedexAnfTranslatorPath()
        {
            // The trailing ';' matches the other PATH prefixes, so the original PATH can be
            // appended directly.
            return GetMelmedexAnfTranslatorFolderFullName(translatorDirectory, isModelerParasolid) + ";";
        }

        public static string GetMelmedexAnfTranslatorFileName(bool isModelerParasolid)
        {
            return isModelerParasolid ? "ac4para.exe" : "ac4sat.exe";
        }

        private string GetWelsaZaTranslatorPath()
        {
            // A 64-bit process uses the x64 subfolder of the translator directory.
            return ApplicationHelper.Is64Bit ? translatorDirectory + "\\x64;" : translatorDirectory + ";";
        }

        private string GetFMTranslatorPath()
        {
            return translatorDirectory + ";";
        }

        private string GetIopPath()
        {
            string parasolidDirectory = GetParasolidDirectory();
            return GetIopBinFolder(translatorDirectory) + parasolidDirectory + ";";
        }

        /// <summary>
        /// Example: C:\T gives C:\T\iop\winx64\code\bin, with no trailing separator, so callers add
        /// the ';'.
        /// </summary>
        public static string GetIopBinFolder(string translatorDir)
        {
            string arch = GetIopArch();
            string iopFolder = translatorDir + "\\iop\\" + arch + "\\code\\bin";
            return iopFolder;
        }

        /// <summary>
        /// Analyze OBLALIO_TRANSLATORS env variable
        /// If populated, check whether ScTranslators folder exists 
        /// and override translator directory if does.
        /// </summary>
        public static bool TryGetTranslatorOverride(out string translatorOverride)
        {
            // An unset variable gives null, and Directory.Exists returns false for null, so an
            // unset or missing folder both give false with an empty out value.
            translatorOverride = Environment.GetEnvironmentVariable("OBLALIO_TRANSLATORS");
            if (!Directory.Exists(translatorOverride))
            {
                translatorOverride = String.Empty;
                return false;
            }
            return true;
        }

        public static bool TryGetHoopsTranslatorExeName(out string hoopsTranslatorExeName)
        {
            hoopsTranslatorExeName = String.Empty;
            // Both conditions must hold: SC_USE_HOOPS is non-empty, and the override folder
            // contains HoopsTranslator.executable. Otherwise the out value stays empty.
            if (String.IsNullOrEmpty(Environment.GetEnvironmentVariable("SC_USE_HOOPS")))
            {
                return false;
            }
            string translatorOverride;
            if (TryGetTranslatorOverride(out translatorOverride))
            {
                string potentialHoopsExe = Path.Combine(translatorOverride, HoopsTranslator.executable);
                if (File.Exists(potentialHoopsExe))
                {
                    hoopsTranslatorExeName = potentialHoopsExe;
                    return true;
                }
            }
            return false;
        }

        private static string GetIopArch()
        {
            // The same fixed architecture name feeds the IOP bin folder, the ARCH variable and the
            // Catia install folder.
            return "winx64";
        }

        /// <summary>
        /// Tries, in order: the Melmedex AWP root, the translator x64 folder, the EXE folder, then
        /// a Translators\x64 folder found by going up several levels, and finally
        /// OBLALIO_TRANSLATORS. It can return an empty string.
        /// </summary>
        private string GetParasolidDirectory()
        {
            string exeDirectory = ApplicationHelper.Instance.ExeFilePath;
            string psDirectory = string.Empty;
            // Keeps the text before the last backslash, so C:\App\bin\app.exe becomes C:\App\bin.
            int index = exeDirectory.LastIndexOf('\\');
            exeDirectory = exeDirectory.Substring(0, index);
            if (License.Instance.IsMelmedex)
            {
                string awpRoot = BuildVersion.Instance.AWPRoot;
                if (string.IsNullOrEmpty(awpRoot))
                {
                    psDirectory = awpRoot = string.Empty;
                    Trace.WriteLine("Melmedex AWPROOT not found");
                }
                // With an empty AWPRoot, Path.Combine leaves just the relative commonfiles path.
                // If the folder is absent, psDirectory stays empty.
                string awpPSDirectory = Path.Combine(awpRoot, @"commonfiles\CAD\Spatial\x64");
                if (Directory.Exists(awpPSDirectory))
                {
                    Trace.WriteLine("PELRAVEX Translator directory PS is " + awpPSDirectory);
                    psDirectory = awpPSDirectory;
                }
            }
            else
            {
                // spdcient.dll needs pskernel.dll and Schema
                // Installed PELRAVEX Pelravex\Bin\x64
                // Normal build Pelravex\bin\Debug
                if (File.Exists(translatorDirectory + "\\x64\\pskernel.dll") &&
                    Directory.Exists(translatorDirectory + "\\x64\\Schema") &&
                    Directory.Exists(exeDirectory + "\\Translators"))
                {
                    // This is chosen only when the translator's x64 folder has pskernel.dll and
                    // Schema and a Translators folder sits beside the EXE.
                    psDirectory = translatorDirectory + "\\x64";
                }
                else
                    if (File.Exists(exeDirectory + "\\pskernel.dll") &&
                        Directory.Exists(exeDirectory + "\\Schema") &&
                        Directory.Exists(exeDirectory + "\\Translators"))
                {
                    // Standalone Translator Pelravex\Translators\x64
                    // Current Process Folder
                    psDirectory = exeDirectory;
                }
                else
                {
                    string translatorRootDirectory = exeDirectory;
                    // Climbs 5 levels in a 64-bit process and 4 otherwise. Example, 64-bit:
                    // C:\a\b\c\d\e\f becomes C:\a, so the result is C:\a\Translators\x64. Once no
                    // backslash is left past index 0, trimming stops.
                    int numParents = 4;
                    if (ApplicationHelper.Is64Bit)
                    {
                        numParents = 5;
                    }
                    for (int i = 0; i < numParents; ++i)
                    {
                        int lastIndex = translatorRootDirectory.LastIndexOf('\\');
                        if (lastIndex > 0)
                        {
                            translatorRootDirectory = translatorRootDirectory.Substring(0, lastIndex);
                        }
                    }
                    psDirectory = translatorRootDirectory + "\\Translators\\x64";

                    // if there is no Translators folder, look for OBLALIO_TRANSLATORS environment variable
                    if (!Directory.Exists(psDirectory))
                    {
                        string oblaLioTranslators = Environment.GetEnvironmentVariable("OBLALIO_TRANSLATORS");
                        if (!string.IsNullOrEmpty(oblaLioTranslators))
                        {
                            // The value from the environment is used without checking that the x64
                            // folder exists.
                            psDirectory = oblaLioTranslators + "\\x64";
                            Trace.WriteLine(
                                "Overriding translator directory with " + oblaLioTranslators +
                                ", psDirectory is " + psDirectory);
                        }
                        else
                        {
                            Trace.WriteLine("Couldn't set psDirectory. Currently " + psDirectory);
                        }
                    }
                }
            }
            return psDirectory;
        }

        private string GetCatiaInstallDir()
        {
            string arch = GetIopArch();
            string translatorIopFolder = translatorDirectory + "\\iop\\" + arch;
            if (File.Exists(translatorIopFolder + "\\code\\bin\\CATPartInterfaces.dll"))
            {
                return translatorIopFolder;
            }
            // A null result means CATPartInterfaces.dll was not found;
            // CreateCatiaV5EnvironmentFile then writes no file.
            return null;
        }

        public string GetCatiaEnvFileName()
        {
            return catEnvFileName;
        }
        private void CreateCatiaV5EnvironmentFile()
        {
            // A non-empty override variable takes precedence: it becomes CATDefaultEnvironment
            // directly and no file is written.
            var overrideCatEnv = System.Environment.GetEnvironmentVariable("OBLALIO_CATDefaultEnvironment_Override");
            if (!string.IsNullOrEmpty(overrideCatEnv))
            {
                envVariables.Add("CATDefaultEnvironment", overrideCatEnv);
                Trace.WriteLine("Found env variable: OBLALIO_CATDefaultEnvironment_Override. Setting CATDefaultEnvironment=" + overrideCatEnv);
                return;
            }

            string catCatiaInstallDir = GetCatiaInstallDir();
            if (String.IsNullOrEmpty(catCatiaInstallDir))
            {
                return;
            }
            try
            {
                // Any old file is removed first so the new content replaces it.
                TranslatorHelper.DeleteFile(catEnvFileName);
                // verify that there is a path in the catEnvFileName
                string catEnvFileDirectory = Path.GetDirectoryName(catEnvFileName);
                // A bare file name has no directory part, so the file is written relative to the
                // current directory, which the constructor has already switched to the translator
                // directory.
                if (!String.IsNullOrEmpty(catEnvFileDirectory) && !Directory.Exists(catEnvFileDirectory))
                {
                    Directory.CreateDirectory(catEnvFileDirectory);
                }
                using (StreamWriter sw = new StreamWriter(catEnvFileName))
                {
                    sw.WriteLine("!----------------------------------------------------------");
                    sw.WriteLine("!   DASSAULT SYSTEMES  -  V5 ENVIRONMENT FILE");
                    sw.WriteLine("!----------------------------------------------------------");
                    sw.WriteLine("! MODE : User");
                    sw.WriteLine("! TYPE : CATIA");
                    sw.WriteLine("! TMSTMP : 1255453401");
                    sw.WriteLine("! ARGS : -cs CATIA -a user -icon no -menu no ");
                    sw.WriteLine("!----------------------------------------------------------");
                    // Install-based entries are all rooted at the folder returned by
                    // GetCatiaInstallDir.
                    sw.WriteLine("CATInstallPath=" + catCatiaInstallDir);
                    sw.WriteLine("CATDLLPath=" + catCatiaInstallDir + @"\code\bin");
                    sw.WriteLine("CATICPath=" + catCatiaInstallDir + @"\code\productIC");
                    sw.WriteLine("CATCommandPath=" + catCatiaInstallDir + @"\code\command");
                    sw.WriteLine("CATDictionaryPath=" + catCatiaInstallDir + @"\code\dictionary");
                    sw.WriteLine("CATDocView=" + catCatiaInstallDir + @"\doc");
                    sw.WriteLine("CATReffilesPath=" + catCatiaInstallDir + @"\reffiles");
                    sw.WriteLine("CATFontPath=" + catCatiaInstallDir + @"\resources\fonts");
                    sw.WriteLine("CATGalaxyPath=" + catCatiaInstallDir + @"\resources\galaxy");
                    sw.WriteLine("CATGraphicPath=" + catCatiaInstallDir + @"\resources\graphic;" + catCatiaInstallDir + @"\resources\graphic\icons;" + catCatiaInstallDir + @"\resources\graphic\figures;" + catCatiaInstallDir + @"\resources\graphic\splashscreens;" + catCatiaInstallDir + @"\resources\graphic\symbols;" + catCatiaInstallDir + @"\resources\graphic\textures");
                    sw.WriteLine("CATMsgCatalogPath=" + catCatiaInstallDir + @"\resources\msgcatalog");
                    sw.WriteLine("CATFeatureCatalogPath=" + catCatiaInstallDir + @"\resources\featurecatalog");
                    sw.WriteLine("CATDefaultCollectionStandard=" + catCatiaInstallDir + @"\resources\standard");
                    sw.WriteLine("CATKnowledgePath=" + catCatiaInstallDir + @"\resources\knowledge");
                    sw.WriteLine("CATStartupPath=" + catCatiaInstallDir + @"\startup");
                    sw.WriteLine("CATW3ResourcesPath=" + catCatiaInstallDir + @"\docs");
                    sw.WriteLine("CATReconcilePath=");
                    sw.WriteLine("CATReferenceSettingPath=");
                    // Cache, settings, temp, error log and report paths go under this instance's
                    // temp appdata folder, which Dispose deletes.
                    sw.WriteLine("CATCache=" + catAppdataDir + @"\CATCache");
                    sw.WriteLine("CATUserSettingPath=" + catAppdataDir + @"\DassaultSystemes\CATSettings");
                    sw.WriteLine("CATCollectionStandard=");
                    sw.WriteLine("CATTemp=" + catAppdataDir + @"\DassaultSystemes\CATTemp");
                    sw.WriteLine("CATMetasearchPath=DSKEY_TMPDIR");
                    sw.WriteLine("CATW3PublishPath=DSKEY_TMPDIR");
                    sw.WriteLine("CATSharedWorkbookPath=DSKEY_TMPDIR");
                    sw.WriteLine("CATErrorLog=" + catAppdataDir + @"\DassaultSystemes\CATTemp\error.log");
                    sw.WriteLine("CATReport=" + catAppdataDir + @"\DassaultSystemes\CATReport");
                    sw.WriteLine("CATDisciplinePath=");
                    sw.WriteLine("USER_HOME=CSIDL_PERSONAL");
                    sw.WriteLine("JAVA_HOME=%JAVA_HOME%");
                    sw.WriteLine("CLASSPATH_JDBC=");
                    sw.WriteLine("CLASSPATH=%CLASSPATH_JDBC%;%CLASSPATH%");
                    // The %JAVA_HOME% and %PATH% references are written literally; nothing here
                    // expands them.
                    sw.WriteLine("PATH=" + catCatiaInstallDir + @"\code\bin;" + catCatiaInstallDir + @"\code\command;%JAVA_HOME%\bin;%PATH%");
                    sw.Close();
                }
            } // try
            catch (Exception)
            {
                // Any exception produces the same FileNotFound status message, and the early
                // return leaves CATDefaultEnvironment unset.
                Session.Current.StatusQueue.ReportStatus(String.Format(Properties.Resources.FileNotFound, catEnvFileName), StatusMessageType.Information);
                return;
            } // catch
            // Reached only after the file was written without an exception.
            envVariables.Add("CATDefaultEnvironment", catEnvFileName);
            Trace.WriteLine("Setting CATDefaultEnvironment=" + catEnvFileName);
        }
    } // class TranslationEnvironment
} // namespace
