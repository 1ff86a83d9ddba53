using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using OblaLio.Modeler;
using OblaLio.TranslatorUtilities;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
    /// <summary>
    /// The translators' shared file helpers: removing the temporary files and folders a
    /// translation leaves.
    /// </summary>
    public static partial class TranslatorHelper
    {
        /// <summary>The folder the translators are installed in (see ModelerUtilities.LocateTranslatorDirectory).</summary>
        public static string GetTranslatorDirectory()
        {
            return TranslatorUtilities.ModelerUtilities.LocateTranslatorDirectory();
        }

        /// <summary>
        /// The translator for a file type's entry, by the kind of executable the entry names: the
        /// Spatial InterOp translators, the fast mesh converter, Stride, the program's own
        /// translators; any other kind runs through the plain translator of the entry. Made for the
        /// program's commands, so it may ask the user (interactive).
        /// </summary>
        public static Translator CreateTranslator(TranUtil.SuffixAndType entry, ModelerImplementation modeler, string translatorDirectory)
        {
            switch (entry.ExeType)
            {
                case ExeType.SpatialIopV6:
                case ExeType.SpatialCatiaV5:
                    return new SpatialIopTranslator(entry, modeler, translatorDirectory, true);
                case ExeType.FMConverter:
                    return new FMTranslator(entry, modeler, translatorDirectory, true);
                case ExeType.MelmedexStride:
                    return new MelmedexStrideTranslator(entry, modeler, translatorDirectory, true);
                case ExeType.OblaLio:
                    return new OblaLioTranslator(entry, modeler, translatorDirectory, true);
                default:
                    return new Translator(entry, modeler, translatorDirectory, true);
            }
        }

        /// <summary>
        /// Deletes the file if it is there. True when the file is gone afterwards (or the name is
        /// empty), false when it could not be deleted (in use, read-only, no permission).
        /// </summary>
        public static bool DeleteFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return true;
            }

            try
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Trace.WriteLine("Could not delete " + fileName + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Deletes the folder if it is there and empty. True when there is nothing left to do (no
        /// such folder, or one that still holds files), false when an empty folder could not be
        /// deleted.
        /// </summary>
        public static bool DeleteEmptyDirectory(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath))
            {
                return true;
            }

            try
            {
                if (Directory.Exists(directoryPath) && Directory.GetFileSystemEntries(directoryPath).Length == 0)
                {
                    Directory.Delete(directoryPath);
                }

                return true;
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException || e is NotSupportedException)
            {
                Trace.WriteLine("Could not delete folder " + directoryPath + ": " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// True for a placement that mirrors (a left-handed frame), which translators cannot take as
        /// a component transform; no placement is not one.
        /// </summary>
        public static bool IsLeftHandTransform(Geometry.Matrix transform)
        {
            return transform != null && transform.IsMirror;
        }

        /// <summary>
        /// Tags the body, its faces and its edges with their object ids as PName attributes (see
        /// AttributeHelper), for the translator of the file type; every type takes the same tags.
        /// </summary>
        public static void AttachObjectIdsAsPNameAttributes(INominalBody nomBody, string index, FileTypes fileType)
        {
            AttributeHelper.AttachObjectIdsAsPNameAttributes(nomBody, index);
        }

        /// <summary>
        /// Export with no groups, no temporary folder of the caller's and no version information
        /// (see the full form).
        /// </summary>
        public static bool Export(Translator translator, string fileName, TranUtil.SuffixAndType entry, List<TranUtil.DataArray> data, IModel model,
            string modelerVersion, string exportUnits, bool convertComponentsToLayers, bool exportHiddenParts)
        {
            return Export(translator, fileName, entry, data, model, modelerVersion, exportUnits, convertComponentsToLayers, exportHiddenParts,
                null, false, null, null);
        }

        /// <summary>
        /// Writes the elements of data to fileName. A file of the running kernel's own kind is
        /// saved by the modeler itself (at the export version of the settings). Otherwise each
        /// element's bodies go to a body file of the modeler's format in the temporary folder
        /// (tempFileDir, else the translator's), an assembly (more than one element, or groups) is
        /// passed as the assembly file that lists them, and the entry's translator writes the file
        /// in the format, version (modelerVersion) and units (exportUnits) asked for. Elements that
        /// are hidden are left out unless exportHiddenParts. The temporary files are deleted
        /// afterwards. False when there is nothing to write, a body file cannot be written or the
        /// translator fails.
        /// </summary>
        public static bool Export(Translator translator, string fileName, TranUtil.SuffixAndType entry, List<TranUtil.DataArray> data, IModel model,
            string modelerVersion, string exportUnits, bool convertComponentsToLayers, bool exportHiddenParts,
            IList<TranUtil.Group> groups, bool lhtItemInGroup, string tempFileDir, string versionInfo)
        {
            bool parasolid = model.Type == ModelerImplementation.Parasolid;
            if (entry.ExeType == ExeType.Parasolid && parasolid)
            {
                List<ISolidBody> bodies = data.Where(element => element.PartGeometryContainer != null && (element.Visibility || exportHiddenParts))
                    .SelectMany(element => element.PartGeometryContainer.Bodies).ToList();
                if (bodies.Count == 0)
                {
                    return false;
                }

                var options = new ModelerFileSaveOptions(entry.Binary, (int)UserSettings.Default.FileSettings.Parasolid.ExportVersion, 0, 0);
                return model.SaveBody(fileName, bodies, options);
            }

            string folder = string.IsNullOrEmpty(tempFileDir) ? translator.TempFilesFolder : tempFileDir;
            string bodyExtension = parasolid ? ".x_b" : ".sab";
            string baseName = Path.GetFileNameWithoutExtension(fileName);
            string inputFile = null;
            string xmlFile = null;
            TranslatorExitCode exitCode = TranslatorExitCode.Failed;
            try
            {
                for (int i = 0; i < data.Count; i++)
                {
                    GeometryContainer container = data[i].PartGeometryContainer;
                    if (container == null || container.Bodies.Count == 0 || !(data[i].Visibility || exportHiddenParts))
                    {
                        continue;
                    }

                    string bodyFile = Path.Combine(folder, baseName + "_" + i.ToString(CultureInfo.InvariantCulture) + bodyExtension);
                    if (!model.SaveEntities(bodyFile, container, new ModelerFileSaveOptions(true), false, false))
                    {
                        return false;
                    }

                    data[i].BodyFile = bodyFile;
                    data[i].TranslatedFile = bodyFile;
                    inputFile = bodyFile;
                }

                if (inputFile == null)
                {
                    return false;
                }

                if (data.Count > 1 || (groups != null && groups.Count > 0))
                {
                    xmlFile = Path.Combine(folder, baseName + ".xml");
                    var properties = new Dictionary<string, string>();
                    properties["ConvertComponentsToLayers"] = convertComponentsToLayers.ToString(CultureInfo.InvariantCulture);
                    properties["LhtItemInGroup"] = lhtItemInGroup.ToString(CultureInfo.InvariantCulture);
                    if (!string.IsNullOrEmpty(versionInfo))
                    {
                        properties["VersionInfo"] = versionInfo;
                    }

                    if (!new TranUtil.TranslatorXml().Write(entry, xmlFile, data, baseName, true, 1.0, groups, true, true, properties))
                    {
                        return false;
                    }

                    inputFile = xmlFile;
                }

                var transArgs = new TranslatorArguments(TranUtil.TranslationType.EXPORT, translator)
                {
                    InputFile = inputFile,
                    InputFormat = model.Type.ToString(),
                    OutputFile = fileName,
                    OutputFormat = entry.Type.ToString(),
                    OutputFileVersion = modelerVersion,
                    DestinationUnits = exportUnits,
                    OblaLioVersionInfo = versionInfo
                };
                exitCode = translator.Run(transArgs);
            }
            finally
            {
                translator.DeleteTempFiles(xmlFile, entry, data, fileName, null);
            }

            return exitCode == TranslatorExitCode.Success && File.Exists(fileName);
        }
    }
}
