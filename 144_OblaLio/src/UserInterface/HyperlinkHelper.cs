using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    public static class HyperlinkHelper
    {
        private const string HttpProtocol = "http://";

        public static bool Open(string hyperlink)
        {
            // The method returns false only when an exception is caught. Any failure from parsing,
            // lookup, opening or Process.Start is shown in a message box and also reported to the
            // status queue.
            bool handled = true;
            try
            {
                // The Uri constructor throws for a relative string such as "docs\a.txt", so such
                // links end up in the catch block.
                var uri = new Uri(Environment.ExpandEnvironmentVariables(hyperlink));
                var path = uri.LocalPath;
                if (uri.IsFile)
                {
                    // The document-relative search runs only for absolute file URIs with an empty
                    // host, which excludes UNC paths such as \\server\share.
                    if (!File.Exists(path) &&
                        uri.IsAbsoluteUri &&
                        string.IsNullOrEmpty(uri.Host) &&
                        TryFindFileUsingDocumentPath(path, out string foundFullName))
                    {
                        path = foundFullName;
                    }

                    // The method returns straight after queuing OpenDocumentCommand, so
                    // Process.Start is never reached for these files.
                    if (FileName.IsOblaLioFile(path, false))
                    {
                        var customFiles = FileHelper.GetCustomHandlers(new[] { path }, out ICollection<string> fileNames);
                        var persistence = ImportFilePersistenceData.CreatePersistenceData(fileNames.FirstOrDefault());
                        var cmd = new OpenDocumentCommand(fileNames, persistence);
                        cmd.SetCustomFiles(customFiles);

                        Session.Current.ExecuteCommand(cmd);
                        return handled;
                    }
                }
                else
                {
                    // Non-file links such as http addresses are started by their escaped absolute
                    // form.
                    path = uri.AbsoluteUri;
                }

                Process.Start(path);
            }
            catch (Exception ex)
            {
                handled = false;
                UIMessageBox.Show(ex.Message, MessageBoxIcon.Error);
                Session.Current.StatusQueue.ReportStatus(ex.Message, StatusMessageType.Information);
            }
            return handled;
        }

        /// <summary>
        /// Returns false when there is no evaluation context or the active document has no path. It
        /// also returns false when the rebuilt path does not exist, and foundFileName is then left
        /// as an empty string.
        /// </summary>
        public static bool TryFindFileUsingDocumentPath(string fileName, out string foundFileName)
        {
            foundFileName = string.Empty;

            var evalContext = InteractionWindow.ActiveWindow.EvalContext;
            if (evalContext != null)
            {
                var document = evalContext.Document;
                var currentDocumentPath = DocManager.Instance.GetDocumentPath(document);
                if (!string.IsNullOrEmpty(currentDocumentPath))
                {
                    var fileNameDir = Path.GetDirectoryName(fileName);
                    var fileNameDrive = Path.GetPathRoot(fileNameDir);
                    var fileNameParts = fileNameDir.Split(Path.DirectorySeparatorChar);
                    // Split turns "C:\x" into "C:" and "x", so the first part is replaced by the
                    // full root "C:\". This lets Path.Combine build a rooted path.
                    if (!string.IsNullOrEmpty(fileNameDrive))
                        fileNameParts[0] = fileNameDrive;

                    int fnIdx = fileNameParts.Length - 1;

                    var currentDocumentDir = Path.GetDirectoryName(currentDocumentPath);
                    var currentDocumentPathDrive = Path.GetPathRoot(currentDocumentDir);
                    var docPathParts = currentDocumentDir.Split(Path.DirectorySeparatorChar);
                    if (!string.IsNullOrEmpty(currentDocumentPathDrive))
                        docPathParts[0] = currentDocumentPathDrive;

                    int dfIdx = docPathParts.Length - 1;
                    var newPath = string.Empty;
                    // Directory parts are compared from the end, ignoring case, and each matching
                    // trailing part is kept. For example, with link dir C:\old\proj and document
                    // dir D:\work\proj, "proj" matches, "old" does not, and the result becomes
                    // D:\work\proj.
                    while (fnIdx > -1)
                    {
                        if (dfIdx > -1)
                        {
                            var fnPart = fileNameParts[fnIdx--];
                            var docPart = docPathParts[dfIdx--];
                            if (fnPart.Equals(docPart, StringComparison.InvariantCultureIgnoreCase))
                                newPath = Path.Combine(fnPart, newPath);
                            else
                            {
                                // The mismatching document part was already consumed, so the index
                                // is stepped back to let the next loop prepend it.
                                dfIdx++;
                                break;
                            }
                        }
                        else break;
                    }
                    // The unmatched leading document parts are prepended, which anchors the path
                    // in the document's tree. If nothing matched, the result is simply the
                    // document's folder.
                    while (dfIdx > -1)
                        newPath = Path.Combine(docPathParts[dfIdx--], newPath);

                    var fullFileName = Path.Combine(newPath, Path.GetFileName(fileName));
                    if (File.Exists(fullFileName))
                    {
                        foundFileName = fullFileName;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Try to open the current hyperlink when pushing ctrl + left mouse button down
        /// </summary>
        public static bool TryOpenHyperlink(IInteractionWindow window)
        {
            // A non-empty selection or a released Ctrl key returns false, leaving the click to
            // other handling.
            var rootCtx = window.RootContext;
            if (rootCtx.Selection.Count != 0 ||
                !ModifierKeyHelper.IsPressed(Keys.Control))
            {
                return false;
            }

            var note = rootCtx.Preselection as INote;
            if (note != null)
            {
                var link = note.NoteText.Properties.Hyperlink;
                if (string.IsNullOrWhiteSpace(link))
                {
                    return false;
                }
                // True is returned whenever a link was found, even if Open itself failed.
                Open(link);
                return true;
            }

            var table = rootCtx.Preselection as ITable;
            if (table != null && table.TryGetTableCellUnderCursor(window, out TableCell cell))
            {
                var link = cell.Text.Properties.Hyperlink;
                if (string.IsNullOrWhiteSpace(link))
                {
                    return false;
                }

                // SetSelectionCommand validation is suspended through SetFlag while the selection
                // is cleared and the link is opened.
                using (new SetFlag(SetSelectionCommand.SuspendValidation, true, true))
                {
                    // Clear the selection to avoid dragging the selected touched body
                    rootCtx.ClearSelection();
                    Open(link);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Opens the link embedded in the text style of the first selected note.
        /// </summary>
        public static void OpenHyperlink(IInteractionWindow window)
        {
            // Nothing happens when no note is selected or its hyperlink is blank.
            ModifyAnnotationCommand.Execute(window,
                delegate (ModifyAnnotationCommand cmd)
                {
                    INote note;
                    if (!AnnotationHelper.TryGetFirstSelectedAsNote(cmd.Window, out note)) return;
                    string link = note.NoteText.Properties.Hyperlink;
                    if (string.IsNullOrWhiteSpace(link))
                    {
                        return;
                    }

                    Open(link);
                }, Properties.Resources.OpenHyperlink);
        }

        /// <summary>
        /// Remove the link embedded in the text style of the first selected note.
        /// </summary>
        public static void RemoveHyperlink(IInteractionWindow window)
        {
            ModifyAnnotationCommand.Execute(window,
                delegate (ModifyAnnotationCommand cmd)
                {
                    INote note;
                    if (!AnnotationHelper.TryGetFirstSelectedAsNote(cmd.Window, out note)) return;
                    var parentTable = note.Parent as ITable;
                    if (parentTable != null)
                        (parentTable as IAnnotation).Backup();
                    else (note as IAnnotation).Backup();
                    // The hyperlink is cleared after the backup, and the styling is reset with an
                    // empty color and no underline.
                    note.NoteText.Properties.Hyperlink = string.Empty;
                    FontProperties properties = new FontProperties();
                    properties.Color = System.Drawing.Color.Empty;
                    properties.Underline = false;
                    ((IAnnotation)note).SetFontProperties(properties);
                }, Properties.Resources.RemoveHyperlink);
        }

        public static string WellFormed(string hyperlink)
        {
            string link = hyperlink;
            Uri outUri;
            if (Uri.TryCreate(Environment.ExpandEnvironmentVariables(link), UriKind.Absolute, out outUri))
            {
                return link.Trim();
            }
            else
            {
                if (!link.ToLowerInvariant().StartsWith(HttpProtocol))
                {
                    link = HttpProtocol + link;
                    if (Uri.TryCreate(Environment.ExpandEnvironmentVariables(link), UriKind.Absolute, out outUri))
                    {
                        return link.Trim();
                    }
                }
            }

            return hyperlink.Trim();
        }
    }
}
