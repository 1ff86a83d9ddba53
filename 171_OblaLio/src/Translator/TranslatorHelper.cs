using System;
using System.Diagnostics;
using System.IO;
using OblaLio.TranslatorUtilities;
using TranUtil = OblaLio.TranslatorUtilities.TranUtil;

namespace OblaLio.Translator
{
    /// <summary>
    /// The translators' shared file helpers: removing the temporary files and folders a
    /// translation leaves.
    /// </summary>
    public static class TranslatorHelper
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
    }
}
