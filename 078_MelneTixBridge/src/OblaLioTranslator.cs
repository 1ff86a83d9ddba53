/*
 * Moves geometry between OblaLio and files, running every document change inside
 * WriteBlock.ExecuteTask. An import opens a file as a new document and then deletes that file. An
 * export checks the active document for content and writes its main part to a temp path or to a
 * path picked in a save dialog. The save dialog's filters come from FileFilters, and the filter
 * the user picks is mapped back to an ExportFormat. The chosen folder and type are kept in user
 * settings. SetIncubatorOption switches the normal-alignment option on only for the span of an
 * export.
 */
using OblaLio.Api.V21;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Task = OblaLio.Api.V21.Task;

using containerWindow = OblaLio.Api.V21.Window;
using System.Windows.Forms;

namespace MelneTixBridge
{
    public static class OblaLioTranslator
    {
        /// <summary>
        /// Returns true whenever no exception escapes. An empty name or a missing file makes the
        /// task return early without opening anything, and the result is still true.
        /// </summary>
        public static bool ImportToOblaLio(string saveFileName)
        {
            try
            {
                WriteBlock.ExecuteTask("Load File", new Task(()
                    =>
                {
                    if (string.IsNullOrEmpty(saveFileName) || !File.Exists(saveFileName))
                        return;

                    var importOption = OblaLio.Api.V21.Application.UserOptions.Import;
                    // The open uses the user's import options with only this flag overridden.
                    importOption.UseMatchingDocuments = false;
                    Document.Open(saveFileName, importOption);
                }));
                // The file is deleted after the task, whether or not the open ran, so the caller's
                // file is consumed.
                if (File.Exists(saveFileName))
                    File.Delete(saveFileName);
                saveFileName = null;

            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Replaces an earlier import of the same original. Windows whose document carries an
        /// OriginalFileName property equal to originalFileName are closed, the file is opened, and
        /// the new document is tagged with that property. For example, importing a.stp twice closes
        /// the first a.stp window before opening the second.
        /// </summary>
        public static bool ImportToOblaLio(string saveFileName, string originalFileName)
        {
            try
            {
                WriteBlock.ExecuteTask("Load File", new Task(()
                    =>
                {
                    if (string.IsNullOrEmpty(saveFileName) || !File.Exists(saveFileName))
                        return;

                    var importOption = OblaLio.Api.V21.Application.UserOptions.Import;
                    importOption.UseMatchingDocuments = false;

                    // The loop walks a copy of the window list, so closing windows inside it does
                    // not disturb the enumeration.
                    foreach (var window in containerWindow.AllWindows.ToArray())
                    {
                        // Deleted windows are skipped before their Document is read.
                        if (window.IsDeleted) 
                            continue;

                        foreach (var property in window.Document.CustomProperties.Values)
                        {
                            if (property.Name == Properties.Resources.OriginalFileName && (property.Value as string) == originalFileName)
                            {
                                containerWindow.ActiveWindow = window;
                                window.Close();
                            }
                        }
                    }
                    ICollection<containerWindow> newWindows;
                    try
                    {
                        // Open failures are rethrown with the temp file name followed by the inner
                        // message.
                        newWindows = Document.Open(saveFileName, importOption);
                    }
                    catch(Exception ex)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FailedToImportFileToOblaLio, saveFileName) + ". " + ex.Message);
                    }
                    
                    // Only the document of the first returned window is tagged. First throws if
                    // Open returned no windows.
                    CustomProperty.Create(newWindows.First().Document, Properties.Resources.OriginalFileName, originalFileName);
                }));
                if (File.Exists(saveFileName))
                    File.Delete(saveFileName);
                saveFileName = null;

            }
            catch (Exception)
            {
                throw;
            }
            return true;
        }

        /// <summary>
        /// Needs an active window, a document with a main part, and at least one body or curve
        /// somewhere in its component tree. Otherwise it throws. The file goes to the temp folder
        /// as the document name plus the format's extension. For example, a document saved as
        /// Bracket.abc and exported as STEP becomes &lt;temp&gt;\Bracket.stp.
        /// </summary>
        public static bool ExportFromOblaLio(ExportFormat exportFormat, bool alignNormals, out string saveFileName)
        {
            var activeWindow = containerWindow.ActiveWindow;
            if (activeWindow == null)
            {
                throw new ApplicationException(Properties.Resources.OblaLioDocNotLoaded);
            }

            var activeDocument = activeWindow.Document;
            if (activeDocument == null || activeDocument.MainPart == null)
            {
                throw new ApplicationException(Properties.Resources.OblaLioDocNotLoaded);
            }

            var activePart = activeDocument.MainPart;
            if (!HasBodies(activePart, true))
            {
                throw new ApplicationException(Properties.Resources.CanNotExportEmptyDocument);
            }
            // An unsaved document has no path, so the main part's name is used instead.
            var docName = !string.IsNullOrEmpty(activeDocument.Path) ? Path.GetFileName(activeDocument.Path) : activePart.Name;

            string extension;
            PartExportFormat partExportFormat = GetPartExportFormat(exportFormat, out extension);
            // The document's own extension is stripped so that only the format's extension
            // remains.
            string filename = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(docName)) + extension;

            // A null name makes SetIncubatorOption do nothing when alignNormals is false.
            // Otherwise the option is on for the export and is set off when the using block ends.
            using (new SetIncubatorOption((alignNormals ? "AlignFaceAndSurfaceNormalsDuringExport" : null)))
            {
                WriteBlock.ExecuteTask(Properties.Resources.ExportActiveDocument, new Task(()
                    =>
                {
                    ExportOptions options = null;

                    try
                    {
                        activePart.Export(partExportFormat, filename, true, options);
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException(string.Format(Properties.Resources.FailedToExportOblaLioDoc, filename) + ". " + ex.Message);
                    }
                }));
            }
            // Success is judged by the file existing after the task, not by the task itself.
            if (!File.Exists(filename))
            {
                throw new ApplicationException(string.Format(Properties.Resources.FailedToExportOblaLioDoc, filename));
            }
            saveFileName = filename;
            return true;
        }

        /// <summary>
        /// Pairs each exportable format with its API format and file extension. IGES and None reach
        /// the default branch and throw, so neither can be exported.
        /// </summary>
        private static PartExportFormat GetPartExportFormat(ExportFormat exportFormat, out string extension)
        {
            switch (exportFormat)
            {
                case ExportFormat.AcisText:
                    extension = ".sat";
                    return PartExportFormat.AcisText;
                case ExportFormat.AcisBinary:
                    extension = ".sab";
                    return PartExportFormat.AcisBinary;
                case ExportFormat.ParasolidBinary:
                    extension = ".x_b";
                    return PartExportFormat.ParasolidBinary;
                case ExportFormat.ParasolidText:
                    extension = ".x_t";
                    return PartExportFormat.ParasolidText;
                case ExportFormat.Rhino:
                    extension = ".3dm";
                    return PartExportFormat.Rhino;
                case ExportFormat.STEP:
                    extension = ".stp";
                    return PartExportFormat.STEP;
                default:
                    throw new ApplicationException(string.Format(Properties.Resources.UnexpectedPartExportFormat, exportFormat));
            }
        }



        /// <summary>
        /// True as soon as the part has any body or curve. With deep set, the search recurses
        /// depth-first into each component's Content and stops at the first hit. A null part counts
        /// as empty.
        /// </summary>
        private static bool HasBodies(IPart part, bool deep)
        {
            if (part == null)
                return false;
            if (part.Bodies.Count > 0 || part.Curves.Count > 0)
                return true;

            if (deep)
            {
                foreach (IComponent occurrence in part.Components)
                {
                    if (HasBodies(occurrence.Content, deep))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Parses the stored save type case-insensitively; its default is "ParasolidText".
        /// </summary>
        private static bool TryGetSaveAsFromOblaLioFormat(out ExportFormat format)
        {
            return Enum.TryParse(Properties.Settings.Default.FileSaveType, true, out format);
        }


        /// <summary>
        /// Gives the folder of the first selected file. It returns false with an empty dir when no
        /// file was chosen or FileInfo rejects the path.
        /// </summary>
        private static bool TryGetDirectory(FileDialog dialog, out string dir)
        {
            dir = string.Empty;
            if (dialog.FileNames.Length == 0)
                return false;

            try
            {
                FileInfo fileInfo = new FileInfo(dialog.FileNames[0]);
                dir = fileInfo.DirectoryName;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Sets the specified filter as the default, if it is available
        private static void SetCurrentFilter(FileDialog dialog, string filter)
        {
            if (dialog == null)
                return;

            if (string.IsNullOrEmpty(filter))
                return;

            // For example, "STEP (*.stp)|*.stp|ACIS (*.sat)|*.sat" parses to ["STEP (*.stp)",
            // "ACIS (*.sat)"], so matching "ACIS (*.sat)" finds index 1 and sets FilterIndex to 2.
            int index = Array.FindIndex(ParseFilter(dialog.Filter), item => item == filter);
            if (index >= 0)
                dialog.FilterIndex = index + 1; // +1 because the filter index is one-based
        }

        // Gets the full filter currently being used by the dialog 
        private static string GetCurrentFilter(FileDialog dialog)
        {
            // Return an empty string if the filter is not set or the index is not in range of the 
            // type of filter the dialog is using.
            if (dialog.FilterIndex < 1)
                return string.Empty;

            // The result is the display-name half of the chosen pair, which is the key that
            // TryGetFileTypeForFilter looks up.
            return ParseFilter(dialog.Filter)[dialog.FilterIndex - 1]; // The filter index is 1-based
        }

        // Parses the provided filter into an array of its individual terms
        private static string[] ParseFilter(string filter)
        {
            string[] parts = filter.Split(new char[] { '|' });
            if (parts.Length == 0)
                return new string[0];

            // For a well-formed filter of n name/pattern pairs there are 2n parts, which gives n
            // terms. Stepping i by 2 keeps the even-indexed parts, the display names.
            string[] terms = new string[parts.Length / 2];
            int j = 0;
            for (int i = 0; i < parts.Length; i += 2, j++)
                terms[j] = parts[i]; // The term is the first part of the filter pair

            return terms;
        }

        /// <summary>
        /// Opens a File->Save As dialog loaded with the filters defined in FileFilters and exports the active document
        /// from OblaLio using the options in this assembly
        /// </summary>
        /// <returns>true for success, false for failure.</returns>
        public static bool SaveAsFromOblaLio(bool alignNormals, out string saveFileName)
        {
            // Set first so that a dialog closed without OK returns true with a null name.
            saveFileName = null;

            containerWindow activeWindow = containerWindow.ActiveWindow;
            if (activeWindow == null)
                throw new ApplicationException(Properties.Resources.OblaLioDocNotLoaded);

            Document activeDocument = activeWindow.Document;
            if (activeDocument == null || activeDocument.MainPart == null)
                throw new ApplicationException(Properties.Resources.OblaLioDocNotLoaded);

            var activePart = activeDocument.MainPart;
            if (!HasBodies(activePart, true))
                throw new ApplicationException(Properties.Resources.CanNotExportEmptyDocument);

            var docName = !string.IsNullOrEmpty(activeDocument.Path) ? Path.GetFileName(activeDocument.Path) : activePart.Name;

            var saveDialog = new SaveFileDialog();
            try
            {
            #region savelocation

            // The stored folder is used as the starting folder only if it still exists.
            string saveLocation = Properties.Settings.Default.FileSaveLocation;
            if (!string.IsNullOrEmpty(saveLocation))
            {
                DirectoryInfo saveDir = new DirectoryInfo(saveLocation);
                if (saveDir.Exists)
                    saveDialog.InitialDirectory = saveLocation;
            }

            // The dialog offers STEP, ACIS text and Parasolid text, in that order. AcisBinary has
            // a filter in FileFilters but is not offered.
            saveDialog.Filter = string.Format(
            "{0}|{1}|{2}",
            FileFilters.Step,
            FileFilters.AcisText,
            FileFilters.ParasolidText);


            ExportFormat currentType;
            // Preselects the filter for the last saved type. If that type has no filter in this
            // dialog, SetCurrentFilter finds no match and the default choice stays.
            if (TryGetSaveAsFromOblaLioFormat(out currentType))
            {
                foreach (string filter in FileFilters.GetFileFiltersForType(currentType))
                {
                    string[] terms = filter.Split(new char[] { '|' });

                    // This call changes which file type is displayed in the save file dialog
                    SetCurrentFilter(saveDialog, terms[0]);
                    // Only the first filter for the type is used.
                    break;
                }
            }

            #endregion
            // Prompt for filename
            saveDialog.FileName = docName;

            var dialogResult = saveDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                #region Save location
                string dir;
                // The folder goes into settings now but is written to disk only by the Save call
                // after a successful export.
                if (TryGetDirectory(saveDialog, out dir))
                {
                    Properties.Settings.Default.FileSaveLocation = dir;
                }
                #endregion

                string filename = saveDialog.FileName;

                ExportFormat type;
                // Figure out what type we're saveing to from the filter from the dialog.
                if (!FileFilters.TryGetFileTypeForFilter(GetCurrentFilter(saveDialog), out type))
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FailedToExportOblaLioDoc, filename));
                }

                // Save the file type
                Properties.Settings.Default.FileSaveType = Enum.GetName(typeof(ExportFormat), type);

                string extension;
                // The path typed in the dialog is used as given; only the format comes from this
                // mapping.
                PartExportFormat partExportFormat = GetPartExportFormat(type, out extension);

                using (new SetIncubatorOption((alignNormals ? "AlignFaceAndSurfaceNormalsDuringExport" : null)))
                {
                    WriteBlock.ExecuteTask(Properties.Resources.ExportActiveDocument, new Task(()
                        =>
                    {
                        ExportOptions options = null;

                        try
                        {
                            activePart.Export(partExportFormat, filename, true, options);
                        }
                        catch (Exception ex)
                        {
                            throw new ApplicationException(string.Format(Properties.Resources.FailedToExportOblaLioDoc, filename) + ". " + ex.Message);
                        }
                    }));
                }
                // The file on disk decides success, as in ExportFromOblaLio.
                if (!File.Exists(filename))
                {
                    throw new ApplicationException(string.Format(Properties.Resources.FailedToExportOblaLioDoc, filename));
                }

                // Save the file path
                Properties.Settings.Default.Save();
                saveFileName = filename;
            }
            }
            finally
            {
                // The dialog is disposed on every path, including when the export throws.
                saveDialog.Dispose();
            }

            return true;
        }

        // Helper class to define a user settings option while the object is active.
        public class SetIncubatorOption : IDisposable
        {
            /// <summary>
            /// Stays null when the constructor gets null, which makes Dispose do nothing.
            /// </summary>
            readonly string optionName;

            public SetIncubatorOption(string optionName)
            {
                if (optionName != null)
                {
                    this.optionName = optionName;
                    OblaLio.Api.V21.Unsupported.IncubatorOptions.SetOption(optionName, true);
                }
            }


            public void Dispose()
            {
                if (optionName != null)
                {
                    // Sets the option to false, not to whatever value it had before the
                    // constructor ran.
                    OblaLio.Api.V21.Unsupported.IncubatorOptions.SetOption(optionName, false);
                }
            }
        }
        /// <summary>
        /// Helper classes to provide filter strings for SaveFileDialog and to convert those strings back to a FileType so OblaLio can export properly
        /// </summary>
        public static class FileFilters
        {
            const string optionSeparator = "|";
            const string patternSeparator = ";";
            const string extensionSeparator = ".";

            /// <summary>
            /// Static field initializers run in textual order before the static constructor body,
            /// so these strings exist when the constructor calls GetFileFiltersForType.
            /// </summary>
            public static string Step = MakeFilterString(Properties.Resources.STEPFilter, FileExtensions.Step);
            public static string AcisBinary = MakeFilterString(Properties.Resources.ACISBinaryFilter, FileExtensions.AcisBinary);
            public static string AcisText = MakeFilterString(Properties.Resources.AcisTextFilter, FileExtensions.AcisText);
            public static string ParasolidText = MakeFilterString(Properties.Resources.ParasolidTextFilter, FileExtensions.ParasolidText);
            /// <summary>
            /// Maps the display-name half of each filter to its format.
            /// </summary>
            private static readonly Dictionary<string, ExportFormat> filterToFileType;

            static FileFilters()
            {
                // Build a dictionary of all filter pairs found in this class
                filterToFileType = new Dictionary<string, ExportFormat>();
                foreach (ExportFormat type in Enum.GetValues(typeof(ExportFormat)))
                {
                    // None, Rhino and ParasolidBinary are skipped. IGES passes this test but
                    // yields no filters.
                    if (type != ExportFormat.None && type != ExportFormat.Rhino && type != ExportFormat.ParasolidBinary)
                    {
                        foreach (string filter in GetFileFiltersForType(type))
                        {
                            string[] filterTerms = filter.Split(new char[] { '|' });
                            // The indexer is used, so a duplicate display name overwrites the
                            // earlier entry instead of throwing.
                            filterToFileType[filterTerms[0]] = type;
                        }
                    }
                }
            }

            /// <summary>
            /// Returns at most one filter. The list is empty for Rhino, ParasolidBinary, IGES and
            /// None.
            /// </summary>
            public static ICollection<string> GetFileFiltersForType(ExportFormat fileType)
            {
                var filters = new List<string>();
                switch (fileType)
                {
                    case ExportFormat.AcisText:
                        filters.Add(AcisText);
                        break;
                    case ExportFormat.AcisBinary:
                        filters.Add(AcisBinary);
                        break;
                    case ExportFormat.ParasolidText:
                        filters.Add(ParasolidText);
                        break;
                    case ExportFormat.STEP:
                        filters.Add(Step);
                        break;
                    default:
                        break;
                }
                return filters;
            }

            /// <summary>
            /// For example, ("STEP", ".stp") gives "STEP (*.stp)|*.stp", and ("X", "a", ".b") gives
            /// "X (*.a;*.b)|*.a;*.b". An extension without a leading dot gets one, and patterns are
            /// joined by ";".
            /// </summary>
            public static string MakeFilterString(string name, params string[] extensions)
            {
                string patterns = string.Empty;
                foreach (var extension in extensions)
                {
                    if (!string.IsNullOrEmpty(patterns))
                    {
                        patterns += patternSeparator;
                    }

                    string pattern = "*";
                    if (!extension.StartsWith(extensionSeparator))
                    {
                        pattern += extensionSeparator;
                    }
                    pattern += extension;
                    patterns += pattern;
                }
                return string.Format("{0} ({1})|{1}", name, patterns);
            }

            /// <summary>
            /// Returns the export format for a specified filter
            /// </summary>
            /// <param name="filter">Filter to check against dictionary</param>
            /// <param name="type">ExportFormat for a given filter</param>
            /// <returns>true if succeeded, false if a type couldn't be found for that filter.</returns>
            public static bool TryGetFileTypeForFilter(string filter, out ExportFormat type)
            {
                // Empty input, such as GetCurrentFilter's result for an unset index, gives None
                // and false.
                if (string.IsNullOrEmpty(filter))
                {
                    type = ExportFormat.None;
                    return false;
                }

                return filterToFileType.TryGetValue(filter, out type);
            }
        }

        /// <summary>
        /// These match the extensions that GetPartExportFormat pairs with each format.
        /// </summary>
        public static class FileExtensions
        {
            public const string Step = ".stp";
            public const string AcisText = ".sat";
            public const string AcisBinary = ".sab";
            public const string ParasolidText = ".x_t";
            public const string ParasolidBinary = ".x_b";
            public const string Rhino = ".3dm";
        }
    }
}
