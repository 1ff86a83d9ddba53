using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Shows the program's open and save dialogs. The folder a dialog starts in is the one last
    /// browsed to (FileOpenDialogInitialDirectory or FileSaveDialogInitialDirectory); a setup
    /// action that sets its own folder wins, and the folder the user ends in is stored back.
    /// </summary>
    internal static partial class FileHelper
    {
        /// <summary>
        /// The Melmedex install root (the release's AWP_ROOT), null where Melmedex is not installed.
        /// </summary>
        public static string MelmedexInstallDir
        {
            get { return BuildVersion.Instance.AWPRoot; }
        }

        /// <summary>
        /// The folder of Melmedex's geometry interface (aisol) under the install root, null where
        /// Melmedex is not installed.
        /// </summary>
        public static string MelmedexAisolFolder
        {
            get
            {
                string root = MelmedexInstallDir;
                return string.IsNullOrEmpty(root) ? null : Path.Combine(root, "aisol");
            }
        }

        /// <summary>
        /// Which file types an open dialog lists.
        /// </summary>
        public enum FileOpenType
        {
            Normal,
            Image,
            Video,
            RsIDF
        }

        /// <summary>
        /// Which file type a save dialog writes: the program's documents, or one export type.
        /// </summary>
        public enum FileSaveType
        {
            Normal,
            Image,
            RsStl,
            RsDxf,
            RsIGES,
            RsStep,
            RsPDFFacets
        }

        /// <summary>
        /// What a save-as dialog needs to know of the document being saved.
        /// </summary>
        public class SaveAsInfo
        {
            public SaveAsInfo(IDesignContext designContext, IEvalContext evalContext)
            {
                DesignContext = designContext;
                EvalContext = evalContext;
            }

            public IDesignContext DesignContext { get; private set; }

            public IEvalContext EvalContext { get; private set; }

            /// <summary>
            /// Set when the document is saved as an archive of itself and its references.
            /// </summary>
            public bool IsArchiving { get; set; }
        }

        /// <summary>
        /// The save-as information of the active design and the window's document; either may be
        /// null.
        /// </summary>
        public static SaveAsInfo CreateSaveAsInfo(IDesignContext designContext, IEvalContext evalContext)
        {
            return new SaveAsInfo(designContext, evalContext);
        }

        /// <summary>
        /// The name half of a filter entry: "STEP (*.stp)|*.stp" gives "STEP (*.stp)"; a string
        /// without a '|' is returned whole.
        /// </summary>
        public static string GetFilterName(string filter)
        {
            if (filter == null)
                return null;
            int separator = filter.IndexOf('|');
            return separator < 0 ? filter : filter.Substring(0, separator);
        }

        /// <summary>
        /// The filter entry of an add-in's save handler: its filter name over its one extension.
        /// </summary>
        public static string GetCustomFilter(ICustomFileSaveHandler handler)
        {
            return FileFilters.MakeFilterString(handler.FilterName, handler.FileExtension);
        }

        /// <summary>
        /// Raised when a file is to be written in a type the program does not know.
        /// </summary>
        public static void UnexpectedFileTypeError(string path)
        {
            throw new ArgumentException(string.Format("{0}: {1}", Properties.Resources.UnknownFileType, path), "path");
        }

        /// <summary>
        /// Lower case with a leading dot: "TXT" and ".Txt" both give ".txt".
        /// </summary>
        public static string GetDotExtension(string ext)
        {
            string lc = ext.ToLower(CultureInfo.InvariantCulture);
            return lc.StartsWith(".") ? lc : "." + lc;
        }

        /// <summary>
        /// The extension of a file name, lower case with its dot ("Part.SCDOC" gives ".scdoc"); a
        /// name without one gives an empty string.
        /// </summary>
        public static string GetExtension(string fileName)
        {
            string ext = Path.GetExtension(fileName);
            return string.IsNullOrEmpty(ext) ? string.Empty : GetDotExtension(ext);
        }

        /// <summary>
        /// The filter entries an open dialog of this type lists, "Name (patterns)|patterns"
        /// pairs joined by '|'.
        /// </summary>
        static string GetOpenFilter(FileOpenType fileOpenType)
        {
            switch (fileOpenType)
            {
                case FileOpenType.Image:
                    return FileFilters.Images + "|" + FileFilters.AllFiles;
                case FileOpenType.Video:
                    return FileFilters.Videos + "|" + FileFilters.AllFiles;
                case FileOpenType.RsIDF:
                    return FileFilters.IDFFiles;
                default:
                    return FileFilters.AllSupportedFiles + "|" + FileFilters.AllFiles;
            }
        }

        /// <summary>
        /// The filter a save dialog of this type offers; Normal is the program's own document.
        /// </summary>
        static string GetSaveFilter(FileSaveType fileSaveType)
        {
            switch (fileSaveType)
            {
                case FileSaveType.Image:
                    return FileFilters.Images;
                case FileSaveType.RsStl:
                    return FileFilters.Stl;
                case FileSaveType.RsDxf:
                    return FileFilters.Dxf;
                case FileSaveType.RsIGES:
                    return FileFilters.Iges;
                case FileSaveType.RsStep:
                    return FileFilters.Step;
                case FileSaveType.RsPDFFacets:
                    return FileFilters.Pdf3DFacets;
                default:
                    return FileFilters.MakeFilterString(Properties.Resources.DocumentFileFilterName, FileExtensions.OblaLio);
            }
        }

        /// <summary>
        /// Shows an open dialog that the setup action fills in (title, filter, folder). Returns the
        /// chosen file, or null when the user cancels.
        /// </summary>
        public static string GetOpenFileNameFromUser(Action<OpenFileDialogEx> setup)
        {
            string[] fileNames = InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog =>
                {
                    dialog.Multiselect = false;
                    if (setup != null)
                        setup(dialog);
                },
                null, true, out string _, out IDictionary<string, string> _, FileOpenType.Normal, false);
            return fileNames.Length == 0 ? null : fileNames[0];
        }

        /// <summary>
        /// Builds an open dialog of type T over the file types of fileOpenType, lets setup and then
        /// prefill change it, and, when showDialog is set, shows it. filter gives the dialog's
        /// filter string as it stood, options the configuration chosen for each file. Returns the
        /// chosen files, none when the dialog is cancelled or not shown.
        /// </summary>
        public static string[] InvokeOpenFileDialog<T>(Action<T> setup, Action<T> prefill, bool showDialog,
            out string filter, out IDictionary<string, string> options, FileOpenType fileOpenType, bool pickFolders)
            where T : OpenFileDialogEx, new()
        {
            using (T dialog = new T())
            {
                dialog.Filter = GetOpenFilter(fileOpenType);
                dialog.PickFolders = pickFolders;
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileOpenDialogInitialDirectory);
                if (setup != null)
                    setup(dialog);
                if (prefill != null)
                    prefill(dialog);

                filter = dialog.Filter;
                options = new Dictionary<string, string>();
                if (!showDialog || dialog.ShowDialog() != DialogResult.OK)
                    return new string[0];

                string dir;
                if (FileDialogHelper.TryGetDirectory(dialog, out dir))
                    UserSettings.Default.FileOpenDialogInitialDirectory = dir;
                if (dialog.FileNameToConfig != null)
                    options = dialog.FileNameToConfig;
                return dialog.FileNames;
            }
        }

        /// <summary>
        /// Shows a save dialog of type T, starting at fileName, over the file type of fileSaveType;
        /// setup may change it. When showDialog is not set, only filter is filled in. Returns the
        /// chosen path, or null when the dialog is cancelled or not shown.
        /// </summary>
        public static string InvokeSaveFileDialog<T>(string fileName, Action<T> setup, bool showDialog,
            out string filter, FileSaveType fileSaveType)
            where T : SaveFileDialogEx, new()
        {
            using (T dialog = new T())
            {
                dialog.Filter = GetSaveFilter(fileSaveType);
                dialog.FileName = fileName;
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileSaveDialogInitialDirectory);
                if (setup != null)
                    setup(dialog);

                filter = dialog.Filter;
                if (!showDialog || dialog.ShowDialog() != DialogResult.OK)
                    return null;

                string dir;
                if (FileDialogHelper.TryGetDirectory(dialog, out dir))
                    UserSettings.Default.FileSaveDialogInitialDirectory = dir;
                return dialog.FileName;
            }
        }

        /// <summary>
        /// Shows the program's save dialog (with its panels) that setup fills in; returns the chosen
        /// path, or null when the user cancels.
        /// </summary>
        public static string GetSaveFileNameFromUserEx(string fileName, Action<SaveFileDialogEx> setup)
        {
            return InvokeSaveFileDialog(fileName, setup, true, out string _, FileSaveType.Normal);
        }

        /// <summary>
        /// Shows a plain save dialog that setup fills in; returns the chosen path, or null when the
        /// user cancels.
        /// </summary>
        public static string GetSaveFileNameFromUser(string fileName, Action<SaveFileDialog> setup)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = GetSaveFilter(FileSaveType.Normal);
                dialog.FileName = fileName;
                FileDialogHelper.SetInitialDirectory(dialog, UserSettings.Default.FileSaveDialogInitialDirectory);
                if (setup != null)
                    setup(dialog);

                if (dialog.ShowDialog() != DialogResult.OK)
                    return null;

                string dir;
                if (FileDialogHelper.TryGetDirectory(dialog, out dir))
                    UserSettings.Default.FileSaveDialogInitialDirectory = dir;
                return dialog.FileName;
            }
        }

        /// <summary>
        /// Asks for the path to save a document under, starting at fileName, as one of the
        /// program's own documents. False when the user cancels.
        /// </summary>
        public static bool TryGetSaveFileNameFromUser(string fileName, out string path)
        {
            path = InvokeSaveFileDialog<SaveFileDialogEx>(fileName, null, true, out string _, FileSaveType.Normal);
            return !string.IsNullOrEmpty(path);
        }

        /// <summary>
        /// Shows the save-as dialog for the document of saveAsInfo, starting at fileName, in the file
        /// type of fileSaveType (the program's document with the add-ins' types for Normal). When
        /// inFileNameFolder is set, fileName holds the document's folder and the dialog starts there
        /// rather than in the folder last browsed to. Returns the chosen path, or null when the user
        /// cancels.
        /// </summary>
        public static string ShowSaveAsDialog(IInteractionWindow window, string fileName, SaveAsInfo saveAsInfo, bool inFileNameFolder, FileSaveType fileSaveType = FileSaveType.Normal)
        {
            string folder = null;
            string name = fileName;
            if (inFileNameFolder && !string.IsNullOrEmpty(fileName))
            {
                folder = Path.GetDirectoryName(fileName);
                name = Path.GetFileName(fileName);
            }

            return InvokeSaveFileDialog<SaveFileDialogEx>(name,
                dialog =>
                {
                    if (fileSaveType == FileSaveType.Normal)
                        CustomizeSaveAsDialog(window, dialog, saveAsInfo, null);
                    if (!string.IsNullOrEmpty(folder))
                        FileDialogHelper.SetInitialDirectory(dialog, folder);
                },
                true, out string _, fileSaveType);
        }

        /// <summary>
        /// Shows the open dialog of the insert commands over the file types of fileOpenType, several
        /// files at a time. Returns the chosen files, none when the user cancels.
        /// </summary>
        public static string[] ShowInsertFileDialog(FileOpenType fileOpenType)
        {
            return InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog => SetupDefaultOpenFileDialog(dialog, true, false, null, fileOpenType),
                null, true, out string _, out IDictionary<string, string> _, fileOpenType, false);
        }

        /// <summary>
        /// Shows the open dialog of the insert-drawing command over the files the program opens;
        /// setup may change it. Returns the chosen files, none when the user cancels.
        /// </summary>
        public static string[] ShowInsertDrawingFromFileDialog(Action<OpenFileDialogEx> setup)
        {
            return InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog => SetupDefaultOpenFileDialog(dialog, false, false, null, FileOpenType.Normal),
                setup, true, out string _, out IDictionary<string, string> _, FileOpenType.Normal, false);
        }

        /// <summary>
        /// True when the source file of an imported document is there and of a type the program
        /// reads, so that the document can be completed by importing it again.
        /// </summary>
        public static bool IsImportDataCompletable(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return false;
            TranUtil.SuffixAndType entry;
            return TranUtil.SuffixAndType.FindType(path, TranUtil.TranslationType.Import, out entry) != FileTypes.None;
        }
    }
}
