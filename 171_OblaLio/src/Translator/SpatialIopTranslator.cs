/*
 * Runs an external translator process that converts CAD files between formats and feeds the result
 * to the modeler. Run first calls SetFormatScaleAndWriteSpatialOptions, which rewrites the formats
 * and units held on the TranslatorArguments and writes a key = value options file. Run then builds
 * a command line from those rewritten arguments, creates a TranslationWorker on first use and runs
 * the process through it. Around the run it moves renamed inputs and assembly outputs through
 * temporary folders, copies results back, can capture files for diagnosis, scans the log for an
 * out-of-range geometry message, and deletes the log, session and options files. Two unit strings
 * drive both the options step and the numeric scale properties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text;
using Melmedex;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Translator.Properties;
using OblaLio.TranslatorUtilities;
using static OblaLio.TranslatorUtilities.TranUtil;
using System.Reflection;
using OblaLio.Modeler;
using OblaLio.Commands;
using Math = System.Math;

namespace OblaLio.Translator
{
    /// <summary>
    /// Translator that hands each job to an external process; all per-job state lives on
    /// TranslatorArguments, apart from the labeler, the out-of-range flag and the TranslationWorker
    /// that the base class keeps between runs.
    /// </summary>
    public class SpatialIopTranslator : Translator
    {
        /// <summary>
        /// Set by CreateAndSetTranslatorLabeler and SetTranslatorLabeler; the setter uses "as", so
        /// a labeler of any other type is stored as null.
        /// </summary>
        private SpatialIOpTranslatorLabeler translatorLabeler;
        /// <summary>
        /// Starts false and is only ever set to true, in Run, when the modeler is Parasolid and the
        /// log holds the out-of-range error line; nothing in this class sets it back to false.
        /// </summary>
        private bool someGeometryIsLyingOutsideParasolidRange;

        #region UnitsDelegate implementation

        /// <summary>
        /// Unit tokens default to "M". The same strings go out as -iunits/-ounits values through
        /// the options step, and are mapped to scale factors by the two overrides below.
        /// </summary>
        private string spatialTranslatorExportUnits = "M";
        private string spatialTranslatorImportUnits = "M";
        /// <summary>
        /// Passes everything to the base class. For an ACIS modeler that passes the legacy check,
        /// the default import units become "MM", which gives TranslatorImportUnits a value of 1 and
        /// makes the options step clear DestinationUnits.
        /// </summary>
        public SpatialIopTranslator(TranUtil.SuffixAndType suffixAndType, ModelerImplementation modeler, string translatorDirectory, bool interactive)
            : base(suffixAndType, modeler, translatorDirectory, interactive)
        {
            if (IsModelerAcis() && LegacyBehavior.IsLegacy(1.15))
                spatialTranslatorImportUnits = "MM";
        }
        /// <summary>
        /// Accepts any string. An unknown token still reaches the command line as a unit, but the
        /// numeric import scale then falls back to the base class value.
        /// </summary>
        public string SpatialTranslatorImportUnits
        {
            get { return spatialTranslatorImportUnits; }
            set { spatialTranslatorImportUnits = value; }
        }
        /// <summary>
        /// Same rules as the import units property: any string is stored and written out, while the
        /// numeric export scale knows only six tokens.
        /// </summary>
        public string SpatialTranslatorExportUnits
        {
            get { return spatialTranslatorExportUnits; }
            set { spatialTranslatorExportUnits = value; }
        }

        /// <summary>
        /// Maps the import unit token to a scale in millimetres per unit, so "CM" gives 10,
        /// "INCHES" 25.4 and "KM" 1000000. The == test is ordinal and case-sensitive, so "mm" or
        /// "Meters" falls through to the base value.
        /// </summary>
        public override double TranslatorImportUnits
        {
            get
            {
                if (SpatialTranslatorImportUnits == "MM")
                    return 1;
                else if (SpatialTranslatorImportUnits == "CM")
                    return 10;
                else if (SpatialTranslatorImportUnits == "M")
                    return 1000;
                else if (SpatialTranslatorImportUnits == "FEET")
                    return 304.79999999999995;
                else if (SpatialTranslatorImportUnits == "INCHES")
                    return 25.4;
                else if (SpatialTranslatorImportUnits == "KM")
                    return 1000000;
                else
                    return base.TranslatorImportUnits;
            }
        }

        /// <summary>
        /// Same token-to-millimetre mapping as the import property, applied to the export token.
        /// For example "M" gives 1000 and "FEET" about 304.8; anything else, including lower-case
        /// tokens, returns the base class value.
        /// </summary>
        public override double TranslatorExportUnits
        {
            get
            {
                if (SpatialTranslatorExportUnits == "MM")
                    return 1;
                else if (SpatialTranslatorExportUnits == "CM")
                    return 10;
                else if (SpatialTranslatorExportUnits == "M")
                    return 1000;
                else if (SpatialTranslatorExportUnits == "FEET")
                    return 304.79999999999995;
                else if (SpatialTranslatorExportUnits == "INCHES")
                    return 25.4;
                else if (SpatialTranslatorExportUnits == "KM")
                    return 1000000;
                else
                    return base.TranslatorExportUnits;
            }
        }
        #endregion

        /// <summary>
        /// Order matters. The options step must run first because it overwrites InputFormat,
        /// OutputFormat, SourceUnits and DestinationUnits, which the command line then reads.
        /// Staging of temporary inputs and outputs happens before the process starts. Copy-back,
        /// capture and cleanup happen after it.
        /// </summary>
        public override TranslatorExitCode Run(TranslatorArguments transArgs)
        {
            // Worked out once from FileType. The same value controls the
            // EnableMissingComponentsData option line and is also passed to RunTranslatorProcess.
            bool canObtainMissingComponentData = CanObtainMissingComponentData();

            bool captureFile = CommandLine.Instance.CaptureSpatialTranslatorFiles;
            string inputFileName = transArgs.InputFile;
            string outputFileName = transArgs.OutputFile;
            string tempDirectory = transArgs.TempFilesFolder;

            // Also creates or overwrites transArgs.OptionsFile. The StreamReader further down
            // relies on that file existing.
            SetFormatScaleAndWriteSpatialOptions(transArgs, transArgs.OptionsFile, canObtainMissingComponentData);
            // These locals are read only after the options step, so they hold the rewritten
            // values. For example, an .xml input has already become "EBOM".
            string srcFileFormat = transArgs.InputFormat;
            string srcFileUnit = transArgs.SourceUnits;
            string tgtFileFormat = transArgs.OutputFormat;
            string tgtFileUnit = transArgs.DestinationUnits;

            // Changes only the local tgtFileUnit used for -ounits. transArgs.DestinationUnits
            // keeps whatever the options step set.
            if (TranslatorBase.StringsEqual(srcFileFormat, "EBOM") && TranslatorBase.StringsEqual(tgtFileFormat, "Parasolid"))
                //Changing the destination units to meters because Setup writer expects the destination units to be in meters when importing .x_t part files
                tgtFileUnit = "METERS";

            // Keeps the path the caller asked for. When staging is used, the generated files are
            // copied back next to it.
            string origOutputFileName = outputFileName;
            // Stays null unless a CATIAV5 .CATProduct export is sent through a temporary folder;
            // the copy-back block after the run checks this.
            string catiaExportTempDir = null;

            // SPR 508030 & SPR 583733 : Catia V5 assembly export issue with caption name
            if (TranslatorBase.StringsEqual(tgtFileFormat, FileTypes.CATIAV5.ToString()) && outputFileName.Contains(".CATProduct"))
            {
                //Export the catia assembly to a temporary directory
                catiaExportTempDir = Path.Combine(tempDirectory, Path.GetRandomFileName());
                // A random folder name should be new, but any existing folder is cleared first. A
                // failed delete is ignored because CreateDirectory still succeeds on an existing
                // folder.
                if (Directory.Exists(catiaExportTempDir))
                {
                    try
                    {
                        Directory.Delete(catiaExportTempDir, true);
                    }
                    catch (Exception)
                    { /*Silently Ignore exceptions*/ }
                }
                Directory.CreateDirectory(catiaExportTempDir);

                // Both the local and transArgs are redirected. The command line, the worker and
                // the capture step therefore all see the temporary path, not the user's.
                outputFileName = (Path.Combine(catiaExportTempDir, Path.GetFileName(outputFileName)));
                transArgs.OutputFile = outputFileName;
            }

            // Set only when a renamed copy of the input is made; later it decides whether that
            // copy is deleted.
            string origInputFileName = null;
            if (TranslatorBase.StringsEqual(srcFileFormat, FileTypes.CATIAV5.ToString()) && inputFileName.Contains(".CATPart"))
            {
                // Each listed character becomes an underscore. For example "a:b?.CATPart" becomes
                // "a_b_.CATPart".
                origInputFileName = RemoveCATIAV5SpecialChars(Path.GetFileName(inputFileName));
                // If the name had none of those characters, no copy is needed and the marker goes
                // back to null so cleanup skips it.
                if (!TranslatorBase.StringsEqual(origInputFileName, Path.GetFileName(inputFileName)))
                {
                    try
                    {
                        // Overwrites any earlier copy in the temp folder. If the copy fails, the
                        // run goes ahead with the missing path and fails later.
                        File.Copy(inputFileName, Path.Combine(tempDirectory, origInputFileName), true);
                    }
                    catch (Exception)
                    {/* Silently Ignore exception. An exception further down in the function will throw an error telling us the file does not exist*/}
                    inputFileName = Path.Combine(tempDirectory, origInputFileName);
                    transArgs.InputFile = inputFileName;
                }
                else
                {
                    origInputFileName = null;
                }
            }

            // Paths are wrapped in quotes and the other values are not. Units, version, resolution
            // and header flags are left out entirely when empty.
            string commandLineString = " -i \"" + inputFileName + "\"";
            string importCommand = " -iformat " + srcFileFormat;

            string sourceUnits = string.Empty;
            if (!string.IsNullOrEmpty(srcFileUnit))
            {
                sourceUnits = " -iunits  " + srcFileUnit;
            }
            string commandLineString2 = " -o \"" + outputFileName + "\"";
            string exportCommand = " -oformat " + tgtFileFormat;

            string destinationUnits = string.Empty;
            if (!string.IsNullOrEmpty(tgtFileUnit))
            {
                destinationUnits = " -ounits  " + tgtFileUnit;
            }

            // The version comes straight from the arguments and is not checked here.
            string outputVersion = string.Empty;
            if (!string.IsNullOrEmpty(transArgs.OutputFileVersion))
            {
                outputVersion = " -oversion " + transArgs.OutputFileVersion;
            }

            // A fixed resolution is used when ImportUsingUnscaledResabs is set. Otherwise, only
            // ACIS exports from the application send the modeler's own linear and fit precision.
            // Every other case sends no resolution flags.
            string resolution = string.Empty;
            // The fixed values 1e-06 and 0.001 take priority over the modeler precision, which is
            // used only for ACIS exports from OblaLio.
            if (IncubatorOptions.ImportUsingUnscaledResabs)
            {
                resolution = string.Format(" -resabs {0} -resfit {1}", 1e-06, 0.001);
            }
            else if (IsModelerAcis() && transArgs.ExportingFromOblaLio)
            {
                // string.Format turns the doubles into text using the current culture.
                resolution = string.Format(" -resabs {0} -resfit {1}", DefaultModeler.Modeler.Settings.Precision.Linear, DefaultModeler.Modeler.Settings.Precision.Fit);
            }

            string importHeaderInfoOnly = string.Empty;
            if (transArgs.PartDocumentHeaderInfoOnly)
            {
                importHeaderInfoOnly = " -headerInfoOnly true";
            }

            // The final order is input, format, units; then output, format, units, version; then
            // job id and temp folder; then resolution and header flag. For example: -i "a.stp"
            // -iformat STEP -o "b.sab" -oformat ACIS -jobId 7 -tempFilesFolder "C:\t".
            string commandLine = commandLineString + importCommand + sourceUnits;
            string commandLine2 = commandLineString2 + exportCommand + destinationUnits + outputVersion;
            // A trailing backslash is trimmed so it does not sit right before the closing quote,
            // where Windows argument parsing would read it as an escaped quote.
            string requestedInformation = " -jobId " + transArgs.JobId + " -tempFilesFolder \"" + transArgs.TempFilesFolder.TrimEnd('\\') + "\"";
            string finalCommandLine = commandLine + commandLine2 + requestedInformation + resolution + importHeaderInfoOnly;

            // Echoes the options file just written to the trace output. This throws if the options
            // file cannot be opened.
            using (StreamReader reader = new StreamReader(transArgs.OptionsFile))
            {
                Trace.WriteLine(reader .ReadToEnd());
            }
            
            // The worker is kept and reused on later runs. The PMI log path, importJtParts and the
            // extra flags added below are only worked out on the run that creates it, so later
            // runs get none of those additions.
            if (TranslationWorker == null)
            {
                string pmiLogFile = string.Empty;
                bool importJtParts = false;
                
                /// For CATIAV5 imports and exports, we are setting the Pmi files to be opened by spatial Translator 
                /// and the JT PMI Importer in Parallel.
                /// For all other formats, if ImportPMI Data is checked and IOP can import the 
                /// respective PMI Data then OblaLio will fetch the data from the part file.
                if (TranslatorBase.StringsEqual(srcFileFormat, FileTypes.CATIAV5.ToString()) ||
                    TranslatorBase.StringsEqual(tgtFileFormat, FileTypes.CATIAV5.ToString()))
                {
                    // The PMI log name includes the job id, so each job gets its own file in the
                    // temp folder.
                    string baseName = "InterOpB18_" + transArgs.JobId + ".txt";
                    pmiLogFile = Path.Combine(tempDirectory, baseName);
                    ///For CatiaV5 cgr files, the cgr files do not read PMI Data and will create a spurious PMI log file
                    ///that will fool OblaLio into thinking that PMI Data exists in the CGR file. 
                    if (inputFileName.EndsWith(".cgr", StringComparison.OrdinalIgnoreCase))
                        importJtParts = true;
                }
                else if (TranslatorBase.StringsEqual(srcFileFormat, FileTypes.STEP.ToString()))
                {
                    // STEP imports set importJtParts only when the STEP PMI import setting is on.
                    if (UserSettings.Default.FileSettings.Step.ImportPmiData)
                        importJtParts = true;
                }

                if (TranslatorBase.StringsEqual(srcFileFormat, FileTypes.CATIAV5.ToString()))
                {
                    // The SC PMI importer flag is added only for CATIAV5 input with PMI import on,
                    // no importJtParts, and IOPCatiaPMIImport off. It also needs either an ACIS
                    // modeler, or a Parasolid modeler with
                    // AcisBasedPmiImporterOnParasolidBasedOblalio set.
                    if (UserSettings.Default.FileSettings.Catia.ImportPmiData && !importJtParts)
                    {
                        if (!IncubatorOptions.IOPCatiaPMIImport)
                        {
                            if (IsModelerAcis())
                                finalCommandLine += " -useScPmiImporter true";
                            else if (IsModelerParasolid() && IncubatorOptions.AcisBasedPmiImporterOnParasolidBasedOblalio)
                                finalCommandLine += " -useScPmiImporter true";
                        }
                    }
                }

                if (TranslatorBase.StringsEqual(srcFileFormat, FileTypes.DRAWING.ToString()))
                {
                    // DRAWING input asks the translator to translate every view name.
                    finalCommandLine += " -translateViewNameAll true";
                }

                // The last argument records whether the modeler is Parasolid, as it is when the
                // worker is created.
                TranslationWorker = new TranslationWorker(TranslatorDirectory, pmiLogFile, importJtParts, ExeType, FileType, Interactive, false, IsModelerParasolid());
                
            }

            // canObtainMissingComponentData is passed again here, not only written into the
            // options file.
            TranslatorExitCode tranExitCode = TranslationWorker.RunTranslatorProcess(transArgs, finalCommandLine, canObtainMissingComponentData);
            
            // Runs after the process finishes, so the output and log files exist and can be
            // copied.
            if (captureFile || IncubatorOptions.GenIOPTranslatorTempFiles)
                CaptureTranslatorData(transArgs);

            if (!string.IsNullOrEmpty(catiaExportTempDir) && Directory.Exists(catiaExportTempDir))
            {
                try
                {
                    // Every destination is checked before any copy is made, so a conflict throws
                    // with none of the user's files changed.
                    Dictionary<string, string> fileNameMap = new Dictionary<string, string>();

                    // Only files directly inside the temp folder are collected; subfolders are not
                    // included.
                    string[] generatedFiles = Directory.GetFiles(catiaExportTempDir);

                    foreach (string sourceFileName in generatedFiles)
                    {
                        string sourceFileNameWithoutPath = Path.GetFileName(sourceFileName);
                        string destinationFileName = Path.Combine(Path.GetDirectoryName(origOutputFileName), sourceFileNameWithoutPath);

                        // override the output file if it already exists
                        if (TranslatorBase.StringsEqual(destinationFileName, origOutputFileName))
                        {
                            fileNameMap.Add(sourceFileName, destinationFileName);
                        }
                        else
                        {
                            if (File.Exists(destinationFileName))
                                // SPR 530390 : can't overwrite files in linked folder
                                throw CommandException.Create(OblaLio.Translator.Properties.Resources.CannotOverwriteExistingFle + " :" + destinationFileName);
                            else
                                fileNameMap.Add(sourceFileName, destinationFileName);
                        }
                    }

                    // now do the file copy/overwrite
                    foreach (KeyValuePair<string, string> fileNamePair in fileNameMap)
                    {
                        // Overwrite is allowed here because conflicts with other existing files
                        // were already rejected above.
                        File.Copy(fileNamePair.Key, fileNamePair.Value, true);
                    }

                    // Clearing the temp folder happens on every path: on success here, and in both
                    // catch blocks before the exception is thrown on.
                    Directory.Delete(catiaExportTempDir, true);
                }
                catch (CommandException e)
                {
                    // Clean temporary directory
                    Directory.Delete(catiaExportTempDir, true);
                    // A CommandException is thrown again after cleanup; any other exception is
                    // wrapped in a new CommandException that carries only its message.
                    throw e;
                }
                catch (Exception e)
                {
                    // Clean temporary directory
                    Directory.Delete(catiaExportTempDir, true);
                    throw CommandException.Create(e.Message);
                }
            }

            // The renamed input copy is deleted only when the input path still points inside the
            // temp folder.
            if (!string.IsNullOrEmpty(origInputFileName) && transArgs.InputFile.Contains(tempDirectory))
                DeleteFile(transArgs.InputFile);

            // With PreserveTemporaryTranslatorFiles set, the log, session and options files are
            // kept and the log is not scanned.
            if (!IncubatorOptions.PreserveTemporaryTranslatorFiles)
            {
                try
                {
                    if (IsModelerParasolid() && File.Exists(transArgs.LogFile))
                    {
                        // SPR 626906 : clean up model seems to be producing no good results on specific geometries
                        // Fix is to check for the exclusion of edges if clean up model is disabled.
                        // If the range is fixed, then the option may have to be changed here.
                        // Right now range fix is no longer available option as a workaround

                        if (File.ReadLines(transArgs.LogFile).Any(e => e.IndexOf("Error : Some Geometry is lying outside Parasolid Range...") > -1))
                            someGeometryIsLyingOutsideParasolidRange = true;
                    }
                }
                catch
                { // SpatialTranslator might crashed. unknown state
                }

                // These deletes run even when the log scan failed, because that catch block
                // swallows every exception.
                DeleteFile(transArgs.LogFile);
                DeleteFile(transArgs.SessionFile);
                DeleteFile(transArgs.OptionsFile);
            }

            return tranExitCode;
        }

        /// <summary>
        /// Stores a new labeler in the field and returns that same object.
        /// </summary>
        public override OblaLio.ITranslatorLabeler CreateAndSetTranslatorLabeler() => translatorLabeler = new SpatialIOpTranslatorLabeler();

        public override OblaLio.ITranslatorLabeler GetTranslatorLabeler() => translatorLabeler;

        public override void SetTranslatorLabeler(OblaLio.ITranslatorLabeler labeler) => translatorLabeler = labeler as SpatialIOpTranslatorLabeler;

        /// <summary>
        /// Read-only view of the flag that Run sets after scanning the log.
        /// </summary>
        public bool SomeGeometryIsLyingOutsideParasolidRange => someGeometryIsLyingOutsideParasolidRange;

        /// <summary>
        /// Copies the job's files into a folder named after the input file's base name under a
        /// fixed root. Any earlier folder of that name is removed first. Every exception is
        /// swallowed, so capturing can never make a translation fail.
        /// </summary>
        private static void CaptureTranslatorData(TranslatorArguments transArgs)
        {
            try
            {
                string tmpRoot = @"C:/TranslatorIssues/";
                string baseName = Path.GetFileNameWithoutExtension(transArgs.InputFile);
                string tmpFolder = tmpRoot + baseName;

                if (Directory.Exists(tmpFolder))
                {
                    try
                    {
                        Directory.Delete(tmpFolder, true);
                    }
                    catch (Exception)
                    { /*Silently Ignore exceptions*/ }
                }
                Directory.CreateDirectory(tmpFolder);

                // TranslatorBase.CopyFile is called with a destination folder, not a file path,
                // for each argument file.
                TranslatorBase.CopyFile(transArgs.InputFile, tmpFolder);
                TranslatorBase.CopyFile(transArgs.OutputFile, tmpFolder);
                TranslatorBase.CopyFile(transArgs.LogFile, tmpFolder);
                TranslatorBase.CopyFile(transArgs.SessionFile, tmpFolder);
                TranslatorBase.CopyFile(transArgs.OptionsFile, tmpFolder);

                // Adds the body and part files listed in an EBOM assembly when either end of the
                // job is an .xml file.
                ICollection<string> moreFiles = CaptureAssemblyFiles(transArgs);
                foreach (string file in moreFiles)
                {
                    TranslatorBase.CopyFile(file, tmpFolder);
                }
            }
            catch (Exception)
            { /*Silently Ignore exceptions*/ }
        }

        /// <summary>
        /// Gives the part file extension for four format names, matched through StringsEqual. Any
        /// other format gives null; when that null is joined into a path, it adds nothing, so the
        /// search then looks for the bare base name.
        /// </summary>
        private static string GetPartFileExt(string fileFormat)
        {
            if (TranslatorBase.StringsEqual(fileFormat, "CATIAV5"))
                return ".CatPart";
            if (TranslatorBase.StringsEqual(fileFormat, "SolidWorks"))
                return ".sldprt";
            if (TranslatorBase.StringsEqual(fileFormat, "SolidEdge"))
                return ".par";
            if (TranslatorBase.StringsEqual(fileFormat, "Proe"))
                return ".prt";

            return null;
        }

        /// <summary>
        /// Finds which side of the job is the .xml assembly and where its part files should be. It
        /// then reads the assembly and gathers existing body and part files, without duplicates,
        /// for capture. If neither side is .xml, it returns an empty list.
        /// </summary>
        private static ICollection<string> CaptureAssemblyFiles(TranslatorArguments transArgs)
        {
            string xmlFileFullPath = null;
            string relatedFolder = null;
            string relatedExt = null;
            string inputFile = transArgs.InputFile;
            string outputFile = transArgs.OutputFile;
            string inputFormat = transArgs.InputFormat;
            string outputFormat = transArgs.OutputFormat;
            string inputFileExt = Path.GetExtension(inputFile);
            string outputFileExt = Path.GetExtension(outputFile);
            bool bXmlFileGenerated = false;

            // For an .xml input, the part files are expected beside the output, with the extension
            // of the output format.
            if (TranslatorBase.StringsEqual(inputFileExt, ".xml"))
            {
                bXmlFileGenerated = true;
                xmlFileFullPath = inputFile;
                relatedFolder = Path.GetDirectoryName(outputFile) + "/";
                relatedExt = GetPartFileExt(outputFormat);
            }

            // For an .xml output, the part files are expected beside the input. If both sides are
            // .xml, this block runs last and wins.
            if (TranslatorBase.StringsEqual(outputFileExt, ".xml"))
            {
                bXmlFileGenerated = true;
                xmlFileFullPath = outputFile;
                relatedFolder = Path.GetDirectoryName(inputFile) + "/";
                relatedExt = GetPartFileExt(inputFormat);
            }
            List<string> moreRelatedFiles = new List<string>();
            if (!bXmlFileGenerated)
                return moreRelatedFiles;

            TranslatorXml xmlTrans = new TranslatorXml();
            List<DataArray> bodyFiles = new List<DataArray>();
            // Fills bodyFiles from the assembly XML; the last argument is passed as 1.0.
            xmlTrans.GetXmlAssembly(bodyFiles, xmlFileFullPath, false, 1.0);
            for (int i = 0; i < bodyFiles.Count; i++)
            {
                ICollection<string> moreFiles = CaptureAssemblyFiles(bodyFiles[i], relatedFolder, relatedExt);
                foreach (string file in moreFiles)
                {
                    // Removes duplicates with a linear Contains check, keeping files in first-seen
                    // order.
                    if (!moreRelatedFiles.Contains(file))
                        moreRelatedFiles.Add(file);
                }
            }

            return moreRelatedFiles;
        }

        /// <summary>
        /// Only import option for IGES: writes CopiousToStraightCurves when ImproveImportedBodies
        /// is on.
        /// </summary>
        private static void WriteIgesImportOptions(StreamWriter optWriter)
        {
            if (UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies)
                optWriter.WriteLine("CopiousToStraightCurves = true");
        }

        /// <summary>
        /// Flavor 3 is chosen by the JAMA subset setting alone. Otherwise Flavor 0 is written, and
        /// the export body type picks the solid and sheet options: MSBO keeps solids as solids;
        /// TrimmedSurfaces144 writes sheets unbounded; any other type writes bounded sheets with
        /// trim curve preference 2.
        /// </summary>
        private static void WriteIgesExportOptions(StreamWriter optWriter)
        {
            if (UserSettings.Default.FileSettings.IGES.ExportUsingJAMAIgesSubset)
            {
                optWriter.WriteLine("Flavor = 3");
            }
            else
            {
                optWriter.WriteLine("Flavor = 0");

                if (UserSettings.Default.FileSettings.IGES.ExportBodyType == IgesExportBodyType.MSBO)
                {
                    optWriter.WriteLine("TranslateSolidAsSheets = false");
                    optWriter.WriteLine("TranslateSolidSurfsAsParametricSurf = true");
                }
                else
                {
                    optWriter.WriteLine("TranslateSolidAsSheets = true");

                    if (UserSettings.Default.FileSettings.IGES.ExportBodyType == IgesExportBodyType.TrimmedSurfaces144)
                        optWriter.WriteLine("TranslateSheetsAsBoundedSurface = false");
                    else
                    {
                        optWriter.WriteLine("TrimCurveWritePreference = 2");
                        optWriter.WriteLine("TranslateSheetsAsBoundedSurface = true");
                    }
                }
            }
        }

        /// <summary>
        /// Picks the intermediate formats and units for the job and writes them back to transArgs.
        /// It then writes the options file, one "key = value" line per setting, with some keys
        /// written only for certain formats or directions. It always returns true, and Run does not
        /// use the result.
        /// </summary>
        private bool SetFormatScaleAndWriteSpatialOptions(TranslatorArguments transArgs, string optFileName, bool importMissingComponents)
        {
            string inputFile = transArgs.InputFile;
            string outputFile = transArgs.OutputFile;
            string inputFileExt = Path.GetExtension(inputFile);
            string outputFileExt = Path.GetExtension(outputFile);
            string inputFormat = transArgs.InputFormat;
            string outputFormat = transArgs.OutputFormat;
            
            // write ACIS and Parasolid header
            string catiaVersion = "CATIAV5R" + (int)UserSettings.Default.FileSettings.Catia.ExportVersion;
            StepVersion stepVersion = UserSettings.Default.FileSettings.Step.ExportVersion;
            string outputFileName = Path.GetFileName(outputFile);
            string parasolidVersion = (int)UserSettings.Default.FileSettings.Parasolid.ExportVersion + "0";
            string acisVersion = (int)UserSettings.Default.FileSettings.Acis.ExportVersion + "00";
            // The highest version strings come from the last value of each enum; they are used
            // when the save version is forced to the maximum.
            string maxParasolidVersion = (int)EnumHelper<ParasolidVersion>.LastValue + "0";
            string maxAcisVersion = (int)EnumHelper<AcisVersionEnum>.LastValue + "00";
            bool improveOutput = UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport;
            bool improveInput = UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies;

            bool importXML = false;
            bool exportXML = false;
            bool importACIS = false;
            bool exportACIS = false;
            bool importParasolid = false;
            bool exportParasolid = false;

            // Read before inputFormat is changed, so it reflects the caller's SolidWorks format
            // even if the name is rewritten below.
            bool solidWorksMate = StringsEqual(inputFormat, FileTypes.SolidWorks.ToString());
            if (StringsEqual(inputFileExt, ".xml"))
            {
                importXML = true;
                inputFormat = "EBOM";
            }
            // .asat and .asab outputs count as assembly exports too, but with "ACIS" as the output
            // format rather than "EBOM".
            if (StringsEqual(outputFileExt, ".xml"))
            {
                exportXML = true;
                outputFormat = "EBOM";
            }
            else if (StringsEqual(outputFileExt, ".asat") || StringsEqual(outputFileExt, ".asab"))
            {
                exportXML = true;
                outputFormat = "ACIS";
            }

            bool isAcisInputFile = StringsEqual(inputFileExt, ".sat");
            bool isAcisBinaryInputFile = StringsEqual(inputFileExt, ".sab");
            bool isAcisFile = isAcisInputFile || isAcisBinaryInputFile;
            bool isParasolidTextInputFile = StringsEqual(inputFileExt, ".x_t");
            bool isParasolidBinaryInputFile = StringsEqual(inputFileExt, ".x_b");
            bool isParasolidFile = isParasolidTextInputFile || isParasolidBinaryInputFile;

            // Neither side is an assembly. Either a foreign file is imported into the modeler's
            // native format, or an existing native file is exported, in which case the input
            // format is forced to match the modeler.
            if (!exportXML && !importXML)
            {
                // non-translator exports
                if (IsModelerAcis())
                {
                    if (!isAcisFile) // NOT ACIS
                    {
                        importACIS = true;
                        if (transArgs.ImportVisualization)
                        {
                            // Visualization imports produce facet bodies or XAML, depending on an
                            // option, not B-rep.
                            outputFormat = ((IncubatorOptions.CatiaV5CGRToTempFacetBodies) ? "FACETBODY" : "XAML");
                        }
                        else
                        {
                            outputFormat = "ACIS";
                        }
                    }
                    else // existing .sat or .sab file
                    {
                        exportACIS = true;
                        inputFormat = "ACIS";
                    }
                }
                else if (IsModelerParasolid())
                {
                    if (!isParasolidFile) // NOT parasolid
                    {
                        importParasolid = true;
                        if (transArgs.ImportVisualization)
                        {
                            outputFormat = ((IncubatorOptions.CatiaV5CGRToTempFacetBodies) ? "FACETBODY" : "XAML");
                        }
                        else
                        {
                            // On a Parasolid modeler, PMI-capable input goes straight to Parasolid
                            // only for JT, CATIAV5, STEP203 and STEP214 without the ACIS-based
                            // importer option. Any other PMI-capable input goes through ACIS, and
                            // input without PMI goes straight to Parasolid.
                            bool formatSupportsPMI = GetImportPMIOption(inputFormat, inputFile);
                            if (formatSupportsPMI)
                            {
                                if ((StringsEqual(inputFormat, FileTypes.JT.ToString()) || StringsEqual(inputFormat, FileTypes.CATIAV5.ToString())
                                    || StringsEqual(inputFormat, FileTypes.STEP203.ToString()) || StringsEqual(inputFormat, FileTypes.STEP214.ToString()))
                                    && !IncubatorOptions.AcisBasedPmiImporterOnParasolidBasedOblalio)
                                {
                                    outputFormat = "Parasolid";
                                }
                                else
                                {
                                    outputFormat = "ACIS";
                                }
                            }
                            else
                            {
                                outputFormat = "Parasolid";
                            }
                        }
                    }
                    else // existing .x_t or .x_b file
                    {
                        exportParasolid = true;
                        inputFormat = "Parasolid";
                    }
                }
            }

            // Imports send the import unit token as destination units. The special case moves both
            // ends to "M" when ACIS is converted to Parasolid with "KM" import units.
            if (exportXML || importACIS || importParasolid)
            {
                transArgs.DestinationUnits = SpatialTranslatorImportUnits;
                if (inputFormat == "ACIS" && outputFormat == "Parasolid" && SpatialTranslatorImportUnits == "KM")
                {
                    transArgs.DestinationUnits = "M";
                    transArgs.SourceUnits = "M";
                }
                // A null value makes Run leave out the -ounits flag entirely.
                if (transArgs.DestinationUnits == "MM")
                    transArgs.DestinationUnits = null;
            }
            // Exports send the export unit token as source units. "MM" is cleared only when the
            // design is not a small-unit design.
            if (importXML || exportACIS || exportParasolid)
            {
                transArgs.SourceUnits = SpatialTranslatorExportUnits;

                // note : no need to specify units when export units is MM
                // unless a small unit design is being exported, in which case the spatial 
                // translator has been tweaked to just copy the same body files so the units 
                // don't matter.
                if (transArgs.SourceUnits == "MM" && !transArgs.SmallUnitDesign)
                    transArgs.SourceUnits = null;
            }

            // Run and the worker read these rewritten formats, not the ones the caller passed in.
            transArgs.InputFormat = inputFormat;
            transArgs.OutputFormat = outputFormat;
            // Overwrites any existing options file, using the system default encoding.
            using (StreamWriter optWriter = new StreamWriter(optFileName, false, Encoding.Default))
            {
                // Uses the extension of the file name the user gave, not the current input path,
                // which may be a temp copy or a rewritten file.
                string inputFileOriginalName = Path.GetExtension(transArgs.OriginalFileNameInputFromUser);
                bool isWideCharacterEnabled = true;
                //Get Jt io val
                if (StringsEqual(inputFileOriginalName, ".jt"))
                {
                    // For JT files, wide characters are turned off whenever PMI is on for that
                    // direction; every other file type keeps them on.
                    if (transArgs.ExportingFromOblaLio && UserSettings.Default.FileSettings.JT.ExportPmiData)
                        isWideCharacterEnabled = false;
                    else if (transArgs.ImportingToOblaLio && UserSettings.Default.FileSettings.JT.ImportPmiData)
                        isWideCharacterEnabled = false;
                }
                if (isWideCharacterEnabled)
                    optWriter.WriteLine("EnableWideCharacter = true");
                else
                    optWriter.WriteLine("EnableWideCharacter = false");
                if (transArgs.ExportingFromOblaLio)
                {
                    if (UserSettings.Default.FileSettings.ExportProcessing.SplitPeriodicFaces)
                        optWriter.WriteLine("SplitPeriodic = true");
                    else
                        optWriter.WriteLine("SplitPeriodic = false");
                }

                // Computed with the rewritten input format. For example, an .xml input is checked
                // as "EBOM", which falls through to the check by file name.
                bool importPMIOption = GetImportPMIOption(inputFormat, inputFile);

                if (importXML || exportXML)
                {
                    if (importPMIOption)
                    {
                        optWriter.WriteLine("Representation = Assembly+PMI+BRep");
                        // Flatten = false is written only when PMI is imported for an assembly; in
                        // the non-assembly branch, Flatten is set only through importACIS further
                        // down.
                        optWriter.WriteLine("Flatten = false");  // expecting only CATIAV5 has PMI data
                        optWriter.WriteLine("TranslateEntityIDs = true");
                    }
                    else
                    {
                        optWriter.WriteLine("Representation = Assembly");
                    }

                    if (exportXML)
                    {
                        // The part document target is written only for an assembly export. A
                        // Parasolid modeler gets it only when PMI is not imported, leaving the
                        // translator's default for PMI jobs.
                        if (IsModelerAcis())
                        {
                            optWriter.WriteLine("PartTargetDocumentType = ACIS");
                            optWriter.WriteLine("BinaryTargetDocument = true");
                        }
                        else if (IsModelerParasolid() && !importPMIOption)
                        {
                            optWriter.WriteLine("PartTargetDocumentType = Parasolid");
                            optWriter.WriteLine("BinaryTargetDocument = true");
                        }
                    }

                    if (transArgs.ImportVisualization)
                    {
                        optWriter.WriteLine("EBOM.Assembly.Writer.CATIAV5.Representation = Visualization");
                        optWriter.WriteLine("EBOM.Assembly.Writer.CATIAV5.PartTargetDocumentType = XAML");
                    }

                    // When only the assembly structure is wanted, the translator is told not to
                    // import the parts.
                    if (transArgs.AssemblyStructureOnly)
                        optWriter.WriteLine("EBOM.ImportParts = false");
                }
                else
                {
                    // Translating a body only, not CAD file
                    if (importPMIOption)
                    {
                        // The Visualization and BRep fallbacks here are reached only when the
                        // input is RECEMO and the output is CATIAV5. Every other PMI job asks for
                        // BRep+PMI with entity IDs.
                        if (!StringsEqual(inputFormat, FileTypes.RECEMO.ToString()) || !StringsEqual(outputFormat, FileTypes.CATIAV5.ToString()))
                        {
                            optWriter.WriteLine("Representation = BRep+PMI");
                            optWriter.WriteLine("TranslateEntityIDs = true");
                        }
                        else if (transArgs.ImportVisualization)
                        {
                            optWriter.WriteLine("Representation = Visualization");
                        }
                        else
                        {
                            optWriter.WriteLine("Representation = BRep");
                        }
                    }
                    else if (transArgs.ImportVisualization)
                    {
                        optWriter.WriteLine("Representation = Visualization");
                    }
                    else
                    {
                        optWriter.WriteLine("Representation = BRep");
                    }
                }
                // Full B-rep jobs always write these geometry switches. TranslateFreeSurfaces can
                // be written a second time below from the user's import setting, so the file may
                // hold the key twice.
                if (!transArgs.AssemblyStructureOnly && !transArgs.ImportVisualization)
                {
                    if (IncubatorOptions.IopDisablePNAMEImport)
                        optWriter.WriteLine("TranslateAttributes = false");
                    else
                        optWriter.WriteLine("TranslateAttributes = true");
                    optWriter.WriteLine("TranslateSolidBodies = true");
                    optWriter.WriteLine("TranslateFreeSurfaces = true");
                    optWriter.WriteLine("AllowNonManifoldTopology = true");
                }

                if (StringsEqual(inputFormat, "STEP") ||
                    StringsEqual(inputFormat, "IGES"))
                {
                    optWriter.WriteLine("TranslateClassIIIWires = true");
                    optWriter.WriteLine("TranslateClassIIWires = true");

                    var stepImportOption = UserSettings.Default.FileSettings.Step.ImportStepMethod;
                    var igesImportOption = UserSettings.Default.FileSettings.IGES.ImportIgesMethod;

                    // Each format follows its own import method setting. Importing faces
                    // independently brings solids in as sheets.
                    if ((StringsEqual(inputFormat, "STEP") && stepImportOption == ImportMethod.ImportFacesIndependently)
                        || (StringsEqual(inputFormat, "IGES") && igesImportOption == ImportMethod.ImportFacesIndependently))
                    {
                        optWriter.WriteLine("TranslateSolidAsSheets = true");
                    }
                }

                // Applies when a foreign file is imported through ACIS. A Parasolid source also
                // gets the reader cleanup, and everything except visualization is flattened.
                if (importACIS)
                {
                    if (StringsEqual(inputFormat, "Parasolid"))
                        optWriter.WriteLine("Generic.Reader.CleanModel = true");

                    if (!transArgs.ImportVisualization)
                        optWriter.WriteLine("Flatten = true");
                }

                if (IncubatorOptions.NoInteropHealing)
                {
                    optWriter.WriteLine("Healing = false");
                }

                // Set the Save Version options
                if (DefaultModeler.IsParasolid)
                {
                    if (!UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies && !UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport)
                    {
                        optWriter.WriteLine("Acis.CleanModel = false");
                    }
                    if (StringsEqual(inputFileOriginalName, ".3dm") || StringsEqual(inputFileOriginalName, ".pdf"))
                    {
                        optWriter.WriteLine("ACIS.SaveVersion = " + maxAcisVersion);
                    }
                    else if (StringsEqual(outputFileExt, ".sat") || StringsEqual(outputFileExt, ".sab"))
                    {
                        optWriter.WriteLine("ACIS.SaveVersion = " + acisVersion);
                    }
                }
                else if (exportXML || importACIS)
                {
                    optWriter.WriteLine("ACIS.SaveVersion = " + maxAcisVersion);
                }

                // Assembly import: the output extension or format picks the CATIA, STEP or
                // Parasolid save options.
                if (importXML)
                {
                    if (StringsEqual(outputFileExt, ".CatProduct"))
                    {
                        optWriter.WriteLine("CATIAV5.SaveVersion = " + catiaVersion);

                        if (UserSettings.Default.FileSettings.Catia.EnableHybridDesign)
                            optWriter.WriteLine("DisableHybridBody = false");
                        else
                            optWriter.WriteLine("DisableHybridBody = true");
                    }
                    if (StringsEqual(outputFileExt, ".stp") || StringsEqual(outputFileExt, ".step"))
                    {
                        WriteStepOutputOptions(optWriter, stepVersion, outputFileName);
                    }
                    if (StringsEqual(outputFormat, "Parasolid"))
                    {
                        optWriter.WriteLine("SaveVersion = " + parasolidVersion);
                        if (UserSettings.Default.FileSettings.Parasolid.ShallowAssemblyExport)
                            optWriter.WriteLine("PreserveAssemblyStructure = 0"); // FULENT_preserve_assembly_structure_no

                        // SaveMode 1 is written only for the binary .x_b extension.
                        if (StringsEqual(outputFileExt, ".x_b"))
                            optWriter.WriteLine("SaveMode = " + 1);
                        // Model cleanup is turned off unless both the import and the export
                        // improvement settings are on.
                        if (!improveOutput || !improveInput)
                            optWriter.WriteLine("CleanModel = false");
                    }

                }
                // Exports of existing native files: the rewritten output format picks the save
                // options. For Parasolid, sheet sewing is also turned off when either improvement
                // setting is off.
                if (exportACIS || exportParasolid)
                {
                    if (StringsEqual(outputFormat, "Parasolid"))
                    {
                        optWriter.WriteLine("SaveVersion = " + parasolidVersion);
                        if (!improveOutput || !improveInput)
                        {
                            optWriter.WriteLine("CleanModel = false");
                            optWriter.WriteLine("SewSheetBodies = false");
                        }
                        if (StringsEqual(outputFileExt, ".x_b"))
                            optWriter.WriteLine("SaveMode = " + 1);
                    }
                    if (StringsEqual(outputFormat, "CATIAV5"))
                    {
                        optWriter.WriteLine("CATIAV5.SaveVersion = " + catiaVersion);

                        if (UserSettings.Default.FileSettings.Catia.EnableHybridDesign)
                            optWriter.WriteLine("DisableHybridBody = false");
                        else
                            optWriter.WriteLine("DisableHybridBody = true");
                    }
                    if (StringsEqual(outputFormat, "STEP"))
                    {
                        WriteStepOutputOptions(optWriter, stepVersion, outputFileName);
                    }
                }

                // IGES export options take priority; IGES import options are written only when the
                // output is not IGES.
                if (StringsEqual(outputFormat, "IGES"))
                {
                    WriteIgesExportOptions(optWriter);
                }
                else if (StringsEqual(inputFormat, "IGES"))
                {
                    WriteIgesImportOptions(optWriter);
                }

                // Defaults to importing sheet bodies. Only PROE imports look at the user's quilts
                // setting, and they also write the spline resurface line.
                bool sheetImport = true;
                if ((exportXML || importACIS || importParasolid)
                    && StringsEqual(inputFormat, "PROE"))
                {
                    optWriter.WriteLine("DoSplineResurface: 2");
                    sheetImport = UserSettings.Default.FileSettings.ProEngineer.ImportQuilts;
                }

                if (sheetImport)
                    optWriter.WriteLine("TranslateSheetBodies = true");
                else
                    optWriter.WriteLine("TranslateSheetBodies = false");


                // Hidden entities are translated on export when allowed, or on import when allowed
                // or when PMI is imported. Suppressed entities are written only for imports, and
                // UG imports also read every layer.
                bool hiddenExport = UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenExport;
                bool hiddenImport = UserSettings.Default.FileSettings.ComponentSettings.AllowHiddenImport || importPMIOption;
                bool translateHidden = false;
                if (transArgs.ExportingFromOblaLio & hiddenExport)
                {
                    translateHidden = true;
                }
                else if (transArgs.ImportingToOblaLio & hiddenImport)
                {
                    translateHidden = true;
                    if (StringsEqual(inputFormat, "UG"))
                    {
                        optWriter.WriteLine("ReadVisibleLayerOnly = false");
                    }
                }

                if (translateHidden)
                {
                    optWriter.WriteLine("TranslateHiddenEntities = true");
                    if (transArgs.ImportingToOblaLio)
                    {
                        optWriter.WriteLine("TranslateSuppressedEntities = true");
                    }
                }
                else
                {
                    optWriter.WriteLine("TranslateHiddenEntities = false");
                    if (transArgs.ImportingToOblaLio)
                    {
                        optWriter.WriteLine("TranslateSuppressedEntities = false");
                    }
                }

                // Exports keep every free-geometry type switched on. Imports follow the user
                // settings, and importing axes on its own also turns free curves on.
                bool curvesImport = true;
                bool surfacesImport = true;
                bool pointsImport = true;
                bool planesImport = true;
                if (transArgs.ImportingToOblaLio)
                {
                    curvesImport = UserSettings.Default.FileSettings.ImportProcessing.ImportFreeCurves || UserSettings.Default.FileSettings.ImportProcessing.ImportAxes;
                    surfacesImport = UserSettings.Default.FileSettings.ImportProcessing.ImportFreeSurfaces;
                    pointsImport = UserSettings.Default.FileSettings.ImportProcessing.ImportPoints;
                    planesImport = UserSettings.Default.FileSettings.ImportProcessing.ImportPlanes;
                }
                if (curvesImport)
                    optWriter.WriteLine("TranslateFreeCurves = true");
                else
                    optWriter.WriteLine("TranslateFreeCurves = false");
                if (surfacesImport)
                    optWriter.WriteLine("TranslateFreeSurfaces = true");
                else
                    optWriter.WriteLine("TranslateFreeSurfaces = false");

                // A SolidWorks assembly path preference is written only when
                // TryGetAssemblyPathPrefValue finds one. Inventor assembly exports instead search
                // in the input file's folder.
                if (solidWorksMate)
                {
                    String solidWorksAssemblyPathsPref;
                    if (SolidWorksFileSettings.TryGetAssemblyPathPrefValue(out solidWorksAssemblyPathsPref))
                    {
                        optWriter.WriteLine(String.Format("AssemblyPathPref = {0}", solidWorksAssemblyPathsPref));
                    }
                }
                else if (StringsEqual(inputFormat, "Inventor") && exportXML)
                    optWriter.WriteLine(string.Format("AssemblySearchPath = {0}", Path.GetDirectoryName(inputFile)));

                // Work planes and default work planes are switched on and off together, as
                // booleans for one key and 1/0 for the other.
                if (planesImport)
                {
                    optWriter.WriteLine("TranslateWorkPlanes = true");
                    optWriter.WriteLine("TranslateDefaultWorkplanes = 1");
                }
                else
                {
                    optWriter.WriteLine("TranslateWorkPlanes = false");
                    optWriter.WriteLine("TranslateDefaultWorkplanes = 0");
                }

                if (pointsImport)
                    optWriter.WriteLine("TranslateFreePoints = true");
                else
                    optWriter.WriteLine("TranslateFreePoints = false");

                // Written only when true; when false the translator's default applies.
                if (importMissingComponents)
                    optWriter.WriteLine("EnableMissingComponentsData = true");

                // CATIAV5 import options. Edge attributes follow the curve import setting, and the
                // surface limit setting is the inverse of the trim control points setting.
                if (transArgs.ImportingToOblaLio && StringsEqual(inputFormat, "CATIAV5"))
                {
                    if (curvesImport)
                        optWriter.WriteLine("ImportEdgeAttributes = 1");

                    if (UserSettings.Default.FileSettings.Catia.ImportTrimControlPointsOutsideFaceBoundaries)
                        optWriter.WriteLine("ExportUseSurfaceLimits = false");
                    else
                        optWriter.WriteLine("ExportUseSurfaceLimits = true");

                    if (UserSettings.Default.FileSettings.Catia.MapCATIAGeometricSetsToOblaLioGroups)
                        optWriter.WriteLine("ElementNameOption = ELEMENT_AND_PUBLICATION_NAME");

                    if (UserSettings.Default.FileSettings.Catia.ImportInWorkObject)
                        optWriter.WriteLine("TranslateInWorkObject = true");
                    else
                        optWriter.WriteLine("TranslateInWorkObject = false");
                }

                // CATIAV5 export writes the inverse of the trim control points setting as
                // PreserveSurfaceLimits.
                if (transArgs.ExportingFromOblaLio && StringsEqual(outputFormat, "CATIAV5"))
                {
                    if (UserSettings.Default.FileSettings.Catia.ExportTrimControlPointsOutsideFaceBoundaries)
                        optWriter.WriteLine("PreserveSurfaceLimits = false");
                    else
                        optWriter.WriteLine("PreserveSurfaceLimits = true");
                }
                string configName = transArgs.ConfigName;
                // The configuration name is wrapped in quotes; any quote inside the name is not
                // escaped.
                if (!string.IsNullOrEmpty(configName))
                    optWriter.WriteLine("ConfigName=\"" + configName + "\"");
                // PNAME uses 0 or 22 and follows the same option that also controls
                // TranslateAttributes above.
                if (IncubatorOptions.IopDisablePNAMEImport)
                    optWriter.WriteLine("PNAME=0");
                else
                    optWriter.WriteLine("PNAME=22");
                optWriter.Close();
            }
            return true;
        }

        /// <summary>
        /// Decides whether PMI should be imported. CATIAV5 follows the user setting except for .cgr
        /// files, STEP203 and STEP214 are checked by format, and every other format is checked by
        /// file name.
        /// </summary>
        private static bool GetImportPMIOption(string inputFormat, string inputFile)
        {
            if (TranslatorBase.StringsEqual(inputFormat, FileTypes.CATIAV5.ToString()))
            {
                //Catia CGR files have a special case. They are just Catia parts with 
                //the PMI stripped out. If an import was done several times, it is 
                //possible that Catia has applied PMI to the CGR files from Catia 
                //parts that were previously translated. So, if we find the easy case 
                //where the file is a CGR, we will not restore the PMI.
                if (inputFile.EndsWith(".cgr", StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                return UserSettings.Default.FileSettings.Catia.ImportPmiData;
            }
            else if (TranslatorBase.StringsEqual(inputFormat, FileTypes.STEP203.ToString()))
            {
                return TranUtil.CanImportIopPmi(FileTypes.STEP203);
            }
            else if (TranslatorBase.StringsEqual(inputFormat, FileTypes.STEP214.ToString()))
            {
                return TranUtil.CanImportIopPmi(FileTypes.STEP214);
            }

            return TranUtil.CanImportIopPmi(inputFile);
        }
        /// <summary>
        /// Writes the STEP save version, the optional file name and the file tolerance. Any version
        /// not listed falls back to AP214, and AP203 also turns off attribute translation.
        /// </summary>
        private static void WriteStepOutputOptions(StreamWriter optWriter, StepVersion stepAPVersion, string fileName)
        {
            switch (stepAPVersion)
            {
                default:
                case StepVersion.V214:
                    optWriter.WriteLine("SaveVersion = AP214");
                    break;
                case StepVersion.V203:
                    optWriter.WriteLine("SaveVersion = AP203");
                    // Write or not to write out metadata. Default is write.
                    optWriter.WriteLine("Step.TranslateAttributes = false");
                    break;
                case StepVersion.V242:
                    optWriter.WriteLine("SaveVersion = AP242");
                    break;
            }

            if (IncubatorOptions.ExportStepFileName)
                optWriter.WriteLine("Step.FileName = " + fileName);
            
            // The tolerance is written with default number formatting from the length accuracy.
            optWriter.WriteLine("FileTolerance = " + Accuracy.LengthAccuracy);
        }

        /// <summary>
        /// For one assembly entry, gathers the body file if it exists, plus a file with the same
        /// base name, the given extension and the given folder if that exists. A null body file
        /// gives an empty list.
        /// </summary>
        private static ICollection<string> CaptureAssemblyFiles(DataArray data, string relatedFolder, string relatedExt)
        {
            List<string> moreRelatedFiles = new List<string>();
            string relatedFile = null;
            string baseName = null;
            string dataModel = data.BodyFile;
            if (dataModel != null)
            {
                if (File.Exists(dataModel))
                    moreRelatedFiles.Add(dataModel);
                baseName = Path.GetFileNameWithoutExtension(dataModel);
                // relatedFolder already ends in "/", so plain joining gives, for example, "dir/" +
                // "part1" + ".sldprt".
                relatedFile = relatedFolder + baseName + relatedExt;
                if (File.Exists(relatedFile))
                    moreRelatedFiles.Add(relatedFile);
            }

            return moreRelatedFiles;
        }

        /// <summary>
        /// Each member's value is cast to char and replaced with an underscore when building
        /// temporary CATIAV5 input names.
        /// </summary>
        private enum CATIAV5SpecialCharUnicode
        {
            GreaterThan = 0x003E,
            LessThan = 0x003C,
            Asterisk = 0x002A,
            Colon = 0x003A,
            QuotationMark = 0x0022,
            QuestionMark = 0x003F,
            Backslash = 0x005C,
            VerticalBar = 0x007C,
            Slash = 0x002F,
            Square = 0xF026
        }
        /// <summary>
        /// Tests each character against the original name but replaces it in the running copy, so
        /// one pass covers every listed character.
        /// </summary>
        private string RemoveCATIAV5SpecialChars(string fileName)
        {
            string newFileName = fileName;
            foreach (CATIAV5SpecialCharUnicode file in Enum.GetValues(typeof(CATIAV5SpecialCharUnicode)))
            {
                if (fileName.Contains(((char)file).ToString()))
                {
                    newFileName = newFileName.Replace((char)file, '_');
                }
            }

            return newFileName;
        }

        /// <summary>
        /// The CATIAV5GEOM and UGVISEXP file classes use the visualization translator in the SC
        /// CATIAV5 folder; other classes use the x64 executable under the translator directory.
        /// </summary>
        private string GetSpatialIopV5ExeName()
        {
            if (FileClass == FileClass.CATIAV5GEOM || FileClass == FileClass.UGVISEXP)
                return Path.Combine(TranslationEnvironment.GetScTranslatorFolder(FileTypes.CATIAV5), TranUtil.VisTranslatorExeName);
            else
                return TranslatorDirectory + @"\x64\SpatialTranslator.exe";
        }

        private string GetSpatialIopV6ExeName()
        {
            return TranslatorDirectory + @"\x64\SpatialTranslator.exe";
        }

        /// <summary>
        /// Any ExeType other than the two listed gives an empty string.
        /// </summary>
        public override string GetTranslatorExeName()
        {
            switch (ExeType)
            {
                case ExeType.Sc602Version:
                    return GetSpatialIopV6ExeName();
                case ExeType.Sc51Version:
                    return GetSpatialIopV5ExeName();
            }

            return string.Empty;
        }

        /// <summary>
        /// Only the six listed file types can fetch missing component data; every other type
        /// returns false.
        /// </summary>
        public override bool CanObtainMissingComponentData()
        {
            switch (FileType)
            {
                case FileTypes.PROE:
                case FileTypes.STEP203:
                case FileTypes.STEP214:
                case FileTypes.SolidWorks:
                case FileTypes.UG:
                case FileTypes.DRAWING:
                    return true;
            }

            return false;
        }
    }
}
