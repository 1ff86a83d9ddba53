using System;
using System.Collections.Generic;
using OblaLio.TranslatorUtilities;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// The open dialog's part for the add-ins' open handlers (<see cref="ICustomFileOpenHandler"/>): their file
    /// types in the dialog, and which chosen files they open.
    /// </summary>
    internal static partial class FileHelper
    {
        /// <summary>
        /// The filter entry of an add-in's open handler: its filter name over its extensions.
        /// </summary>
        public static string GetCustomFilter(ICustomFileOpenHandler handler)
        {
            return FileFilters.MakeFilterString(handler.FilterName, new List<string>(handler.FileExtensions).ToArray());
        }

        /// <summary>
        /// Splits files into those an add-in's open handler opens, by extension (a handler marked as
        /// the default for an extension wins over the others), and the rest, which the program opens
        /// itself.
        /// </summary>
        public static IDictionary<string, ICustomFileOpenHandler> GetCustomHandlers(IEnumerable<string> fileNames, out ICollection<string> regularFiles)
        {
            var customFiles = new Dictionary<string, ICustomFileOpenHandler>();
            regularFiles = new List<string>();
            foreach (string fileName in fileNames)
            {
                string extension = GetExtension(fileName);
                ICustomFileOpenHandler found = null;
                if (extension.Length > 0)
                {
                    foreach (ICustomFileOpenHandler handler in ApplicationManager.Application.CustomFileOpenHandlers)
                    {
                        bool opens = false;
                        foreach (string handlerExtension in handler.FileExtensions)
                            opens |= GetDotExtension(handlerExtension) == extension;
                        if (opens && (found == null || (handler.IsDefault && !found.IsDefault)))
                            found = handler;
                    }
                }
                if (found != null)
                    customFiles[fileName] = found;
                else
                    regularFiles.Add(fileName);
            }
            return customFiles;
        }

        /// <summary>
        /// Shows the open dialog over the program's file types and those the add-ins open. Returns the
        /// chosen files, none when the dialog is cancelled; customFileOpenHandlers gives the handler of
        /// each chosen file an add-in opens, options the configuration chosen for each file.
        /// </summary>
        public static string[] ShowOpenFileDialog(out IDictionary<string, ICustomFileOpenHandler> customFileOpenHandlers, out IDictionary<string, string> options)
        {
            string[] fileNames = InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog =>
                {
                    dialog.Multiselect = true;
                    foreach (ICustomFileOpenHandler handler in ApplicationManager.Application.CustomFileOpenHandlers)
                        dialog.Filter += "|" + GetCustomFilter(handler);
                },
                null, true, out string _, out options, FileOpenType.Normal, false);
            customFileOpenHandlers = GetCustomHandlers(fileNames, out ICollection<string> _);
            return fileNames;
        }

        /// <summary>
        /// Shows an open dialog over the file types of fileOpenType, one or several files, files or
        /// folders, with the title when one is given and, when withCustomHandlers is set, the types
        /// the add-ins open; setup and then prefill may change it. options gives the configuration
        /// chosen for each file. Returns the chosen files, none when the dialog is cancelled.
        /// </summary>
        public static string[] ShowOpenFileDialog(Action<OpenFileDialogEx> setup, Action<OpenFileDialogEx> prefill, bool multiselect, bool pickFolders, string title,
            out IDictionary<string, string> options, FileOpenType fileOpenType, bool withCustomHandlers)
        {
            return InvokeOpenFileDialog<OpenFileDialogEx>(
                dialog =>
                {
                    dialog.Multiselect = multiselect;
                    if (title != null)
                        dialog.Title = title;
                    if (withCustomHandlers)
                    {
                        foreach (ICustomFileOpenHandler handler in ApplicationManager.Application.CustomFileOpenHandlers)
                            dialog.Filter += "|" + GetCustomFilter(handler);
                    }
                    if (setup != null)
                        setup(dialog);
                },
                prefill, true, out string _, out options, fileOpenType, pickFolders);
        }

        /// <summary>
        /// Fills in an open dialog as the program's open dialog stands: the file types of
        /// fileOpenType (for Normal, with those the add-ins open), one or several files, files or
        /// folders, and the title when one is given.
        /// </summary>
        public static void SetupDefaultOpenFileDialog(OpenFileDialogEx dialog, bool multiselect, bool pickFolders, string title, FileOpenType fileOpenType)
        {
            dialog.Multiselect = multiselect;
            dialog.PickFolders = pickFolders;
            if (title != null)
                dialog.Title = title;
            dialog.Filter = GetOpenFilter(fileOpenType);
            if (fileOpenType == FileOpenType.Normal)
            {
                foreach (ICustomFileOpenHandler handler in ApplicationManager.Application.CustomFileOpenHandlers)
                    dialog.Filter += "|" + GetCustomFilter(handler);
            }
        }

        /// <summary>
        /// Fills in a save dialog as the program's save-as dialog stands for the document of
        /// saveAsInfo: the program's own document type, then the types the add-ins save, and the
        /// title when one is given. An archive is saved as the program's document only.
        /// </summary>
        public static void CustomizeSaveAsDialog(IInteractionWindow window, SaveFileDialogEx dialog, SaveAsInfo saveAsInfo, string title)
        {
            dialog.Filter = GetSaveFilter(FileSaveType.Normal);
            if (saveAsInfo == null || !saveAsInfo.IsArchiving)
            {
                foreach (ICustomFileSaveHandler handler in ApplicationManager.Application.CustomFileSaveHandlers)
                    dialog.Filter += "|" + GetCustomFilter(handler);
            }
            if (title != null)
                dialog.Title = title;
        }
    }
}
