/*
 * Handles the save-as, archive, version-save, web-sharing and selection-expanding commands of the
 * core command container. Commands are served by _Execute methods that do the work and _Update
 * methods that set Enabled (and sometimes Visible, Text or Hint) on the UICommand passed as
 * sender. The save handlers follow a similar path: find the window through GetWindowToSave, read
 * the document from its EvalContext, work out a target path, fill SaveDesignOptions and hand them
 * to MainForm.ExecuteSave. The select handlers read the active root context's selection, collect
 * related evaluations into a Set and replace the selection only when that set is not empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Connect;
using OblaLio.Controls;
using OblaLio.Drawing;
using OblaLio.DocumentArchive;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using ElroNia;

namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// Closes the application menu popup when a main form exists, then hands over to OnSaveAs,
        /// which picks the file type from the sender's CommandName.
        /// </summary>
        void saveAsDxfCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (MainForm.Instance != null)
                MainForm.Instance.AppMenuButtonItem.ClosePopup();
            OnSaveAs(sender, e);
        }

        /// <summary>
        /// Enabled only while ApplicationHelper reports Outlook as installed; the Execute handler
        /// checks the same condition again before doing anything.
        /// </summary>
        void sendInOutlookCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ApplicationHelper.IsOutlookInstalled();
        }

        /// <summary>
        /// Opens a new Outlook email for the active document, passing its saved path and a subject
        /// formatted from its file name. It stops with a message when saving is not licensed or the
        /// document has no path yet, and silently when Outlook is missing, no window can be saved
        /// or the window has no eval context.
        /// </summary>
        void sendInOutlookCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (MainForm.NotLicensedForSaving())
            {
                MessageBox.Show(Properties.Resources.NotLicensedForSave);
                return;
            }

            if (!ApplicationHelper.IsOutlookInstalled())
                return;

            IInteractionWindow window = GetWindowToSave();
            if (window == null)
                return;

            IEvalContext eval = window.EvalContext;
            IDesignContext context = GetActiveContext<IDesignContext>();
            if (eval != null)
            {
                IDocument document = eval.Document;
                string fileName = DocManager.Instance.GetDocumentPath(document);
                // A document that has never been saved has no path to send, so the user is asked
                // to save first; the message text is the one used for archiving.
                if (string.IsNullOrEmpty(fileName))
                {
                    UIMessageBox.Show(Properties.Resources.SaveBeforeArchiving);
                    return;
                }
                // Only the bare file name goes into the subject format, e.g. a document at
                // C:\Work\Pump.x fills the placeholder with "Pump.x".
                MainFormHelper.CreateNewOutlookEmailMessage(ApplicationHelper.OutlookAssembly, string.Format(Properties.Resources.SendOutlookSubject, Path.GetFileName(fileName)), "", fileName, "");
            }
        }

        /// <summary>
        /// Builds web-viewer graphics for the active design window's view, uploads them under the
        /// licence's customer group and, if the upload succeeds, opens the returned file link in
        /// the browser. Nothing happens when the active window is not a DesignWindow.
        /// </summary>
        void shareWebViewerLinkCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (InteractionWindow.ActiveWindow is DesignWindow window)
            {
                // The wait cursor stays on through building the graphics, the optional file copy,
                // the upload and the browser start, and is reset when the using block ends.
                using (new SetWaitCursor(true))
                {
                    RenderListBuildData data = new RenderListBuildData(window.ActiveView, window.RootPart, EmptyArray<IComponent>.Default,
                            Matrix.Identity, window);
                    // The render list of the active view is turned into one byte array of the
                    // WebViewerLinkV2 type; these same bytes are both written to disk below and
                    // uploaded.
                    byte[] graphics = window.ActiveView.GetRenderList(data).GetWebLinkGraphics(window.ActiveView, GetGraphicsType.WebViewerLinkV2);

                    // With the SaveScgx incubator option on, a copy of the graphics is written as
                    // the part name with the scgx extension, into c:/tmp/ when that folder exists
                    // and into the user's temp folder otherwise; File.WriteAllBytes overwrites any
                    // file already there.
                    if (IncubatorOptions.SaveScgx)
                    {
                        string path = @"c:/tmp/";
                        if (!Directory.Exists(path))
                            path = Path.GetTempPath();

                        // The part name is preferred; when the root part has none, its caption
                        // name is used.
                        if (!Part.TryGetPartName(window.RootPart, out string partName, out string _))
                            partName = CaptionHelper.GetName(window.RootPart, true);
                        path = Path.Combine(path, partName);
                        // ChangeExtension replaces any extension the name already carries, so a
                        // part named "Hub.v2" is written as "Hub.scgx".
                        path = Path.ChangeExtension(path, "scgx");
                        File.WriteAllBytes(path, graphics);
                    }

                    bool uploaded = false;
                    WebViewerLink link = new WebViewerLink();
                    var customerGroup = LicenceID;
                    // Upload reads from a memory stream over the same bytes, and the stream is
                    // disposed before the result is checked.
                    using (var stream = new MemoryStream(graphics))
                    {
                        uploaded = link.Upload(CaptionHelper.GetName(window.RootPart, true), stream, customerGroup);
                    }

                    // Only a successful upload goes on; the browser executable is started with the
                    // link's FileLink as its argument, and a missing browser path ends the command
                    // without action.
                    if (uploaded)
                    {
                        string browserPath = MainFormHelper.GetBrowserPath();
                        if (!string.IsNullOrEmpty(browserPath))
                            Process.Start(new ProcessStartInfo(browserPath, link.FileLink));
                    }
                }
            }
        }

        void shareWebViewerLinkCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            // Shown and enabled together: cloud licences only, and OEM versions only when they are
            // Melmedex.
            command.Enabled = command.Visible = (!License.Instance.IsOEMVersion || License.Instance.IsMelmedex) && License.Instance.Cloud;
        }

        /// <summary>
        /// Asks WebViewerLink for the manager page link of this licence's customer group and opens
        /// it through MainFormHelper.StartBrowser.
        /// </summary>
        void shareManageWebViewerFilesCommand_Execute(object sender, UICommandEventArgs e)
        {
            var link = new WebViewerLink();
            var customerGroup = LicenceID;
            string addressForInlineBrowser = link.GetManagerLink(customerGroup);

            MainFormHelper.StartBrowser(addressForInlineBrowser);
        }

        /// <summary>
        /// Saves the active document into a new folder named after the path chosen in the dialog
        /// and, when the ZipArchive user setting is on, moves the native files of that folder into
        /// a zip beside the folder and then deletes the folder. Saving must be licensed and the
        /// document must already have a path.
        /// </summary>
        void archiveCommand_Execute(object sender, UICommandEventArgs e)
        {
            if (MainForm.NotLicensedForSaving())
            {
                UIMessageBox.Show(Properties.Resources.NotLicensedForSave);
                return;
            }

            IInteractionWindow window = GetWindowToSave();
            if (window == null)
                return;

            IEvalContext eval = window.EvalContext;
            FileHelper.SaveAsInfo info = FileHelper.CreateSaveAsInfo(GetActiveContext<IDesignContext>(), eval);
            info.IsArchiving = true;

            if (eval != null)
            {
                IDocument document = eval.Document;
                string fileName = DocManager.Instance.GetDocumentPath(document);
                // An archive is made from an existing file, so a document that has never been
                // saved is refused.
                if (string.IsNullOrEmpty(fileName))
                {
                    MessageBox.Show(Properties.Resources.SaveBeforeArchiving);
                    return;
                }

                string path = string.Empty;
                // The dialog proposes the document's name plus "_archive", e.g. "Pump.x" proposes
                // "Pump_archive"; an empty result ends the command.
                path = FileHelper.ShowSaveAsDialog(window, Path.GetFileNameWithoutExtension(fileName) + "_archive", info, false);
                if (string.IsNullOrEmpty(path))
                    return;

                // The archive folder is the chosen path without its extension, e.g. choosing
                // D:\Out\Pump_archive with any extension gives the folder D:\Out\Pump_archive.
                string archiveDir = Path.Combine(Path.GetDirectoryName(path), Path.GetFileNameWithoutExtension(path));

                try
                {
                    if (!Directory.Exists(archiveDir))
                        Directory.CreateDirectory(archiveDir);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("Error creating archive directory: " + ex.Message);
                    // If the folder cannot be created, the archive is not saved and the user is told why.
                    MessageBox.Show(ex.Message);
                    return;
                }

                // Inside the folder the document keeps its own file name, passed through
                // MakeNativeFilePath, so C:\Work\Pump.x is saved as a native file named after Pump
                // in D:\Out\Pump_archive.
                string filePath = Path.Combine(archiveDir, FileName.MakeNativeFilePath(Path.GetFileName(fileName)));

                // The third argument is true only on this archive path and false in the save-as
                // and version paths; Archiving and ArchivePath are set on the options afterwards
                // so ExecuteSave receives them.
                SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(document, filePath, true);
                options.Archiving = true;
                options.ArchivePath = archiveDir;
                MainForm.ExecuteSave(window, options);

                // Zipping runs after ExecuteSave returns. Only files with the native extension are
                // moved, each added and then deleted; the zip is built inside the folder and
                // copied to the folder's parent under the same name, e.g.
                // D:\Out\Pump_archive\Pump_archive.zip becomes D:\Out\Pump_archive.zip, replacing
                // any file already there.
                if (UserSettings.Default.ZipArchive)
                {
                    try
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(archiveDir);
                        FileInfo[] files = dirInfo.GetFiles("*" + FileName.OblaLioFileExtension);

                        string zipFilePath = Path.Combine(archiveDir, Path.GetFileNameWithoutExtension(archiveDir) + ".zip");

                        foreach (FileInfo file in files)
                        {
                            AddFileToZip(zipFilePath, file.FullName);
                            File.Delete(file.FullName);
                        }

                        string zippedArchiveDir = Path.Combine(Path.GetDirectoryName(archiveDir), Path.GetFileName(zipFilePath));

                        File.Copy(zipFilePath, zippedArchiveDir, true);
                        File.Delete(zipFilePath);
                        // Directory.Delete is not recursive, so it throws when files other than
                        // the moved native ones are still in the folder; the catch below then
                        // leaves the folder in place.
                        Directory.Delete(archiveDir);
                    }
                    catch (Exception ex)
                    {
                        // Any failure while zipping is only traced; the user sees no message and
                        // the saved folder stays as far as it was processed.
                        Trace.WriteLine("Error zipping: " + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Shared handler for the save-as commands: it proposes a file name, shows the save dialog
        /// with the file type chosen from the sender's CommandName, saves through ExecuteSave with
        /// SavingAs set and refreshes the UI. It returns without action in Disco mode, when saving
        /// is not licensed, or when there is no window, no eval context or no chosen path.
        /// </summary>
        internal void OnSaveAs(object sender, UICommandEventArgs e)
        {
            if (ApplicationHelper.Instance.IsDisco)
                return;

            if (MainForm.NotLicensedForSaving())
            {
                MessageBox.Show(Properties.Resources.NotLicensedForSave);
                return;
            }

            IInteractionWindow window = GetWindowToSave();
            if (window == null)
                return;

            IEvalContext eval = window.EvalContext;
            IDesignContext context = GetActiveContext<IDesignContext>();
            bool separatePart = false;

            IPart part;
            // IsExternalizable also hands back a part through its out argument; separatePart
            // records only whether it answered yes.
            if (SaveDesignCommand.IsExternalizable(window, false, out part))
                separatePart = true;

            FileHelper.SaveAsInfo info = FileHelper.CreateSaveAsInfo(context, eval);

            if (eval == null)
                return;

            IDocument document = eval.Document;
            // A first save proposes a name from a part (the externalizable one, else the active
            // design context's root part) or, with neither, the document name. Later saves propose
            // the current path without extension, or an empty name when saving a separate part.
            bool isFirstSave = !DocManager.Instance.HasDocumentBeenSaved(document);
            string fileName;
            if (isFirstSave)
            {
                if (part == null && context != null && context.RootPart != null)
                    part = (IPart)context.RootPart;
                fileName = part != null ? Part.GetPartName(part, true) : DocManager.Instance.GetDocumentName(document);
            }
            else
            {
                string documentDir = Path.GetDirectoryName(DocManager.Instance.GetDocumentPath(document));
                // E.g. a document at C:\Work\Pump.x proposes C:\Work\Pump.
                fileName = separatePart ? string.Empty : Path.Combine(documentDir, Path.GetFileNameWithoutExtension(DocManager.Instance.GetDocumentPath(document)));
            }

            string path = string.Empty;
            // Any command name not listed below falls through to the Normal file type; the fourth
            // argument is true whenever the document has been saved before.
            if (((UICommand)sender).CommandName == "SaveAsThreeDPdf") //3D PDF
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.RsPDFFacets);
            else if (((UICommand)sender).CommandName == "SaveAsStl") //STL Files
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.RsStl);
            else if (((UICommand)sender).CommandName == "SaveAsDxf") //Line Data Files
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.RsDxf);
            else if (((UICommand)sender).CommandName == "SrShareSaveImage") // Image Files
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.Image);
            else if (((UICommand)sender).CommandName == "SaveAsIGES") // IGES Files
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.RsIGES);
            else if (((UICommand)sender).CommandName == "SaveAsStep") // STEP Files
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.RsStep);
            else
                path = FileHelper.ShowSaveAsDialog(window, fileName, info, !isFirstSave, FileHelper.FileSaveType.Normal);

            if (string.IsNullOrEmpty(path))
                return;

            // SaveAsCopy is forced on while embedded and otherwise follows the DocumentSaveAsCopy
            // file setting; related documents come from the paths DocumentExportControl holds.
            SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(document, path, false);
            options.SeparatePart = separatePart;
            options.SaveAsCopy = ApplicationHelper.Instance.IsEmbedded || UserSettings.Default.FileSettings.DocumentSaveAsCopy;
            options.SetRelatedDocuments(DocumentExportControl.DocumentFilePaths);
            options.SavingAs = true;

            // While embedded, model-manager saving is turned off just for this save. The flag is
            // reset even if ExecuteSave throws.
            if (ApplicationHelper.Instance.IsEmbedded)
            {
                MelmedexModelingModule.DisableModelManagerSave = (Flag)true;
                try
                {
                    MainForm.ExecuteSave(window, options);
                }
                finally
                {
                    MelmedexModelingModule.DisableModelManagerSave = (Flag)false;
                }
            }
            else
            {
                MainForm.ExecuteSave(window, options);
            }

            UpdateUIAfterSave(window);
        }

        /// <summary>
        /// Refreshes the docking tab image of the saved window when it has a dock container item,
        /// and updates the structure tree when that dock item exists.
        /// </summary>
        private void UpdateUIAfterSave(IInteractionWindow window)
        {
            IDockingManager dm = MainForm.MainFormManager.DockingManager;

            DevComponents.DotNetBar.DockContainerItem item = dm.GetDockContainerItem(window);
            if (item != null)
                item.Image = dm.GetWindowImage(window);

            MainForm.StructureDockItem?.UpdateTree();
        }

        /// <summary>
        /// Enabled only when there is a window to save, and then disabled while the active
        /// scripting environment tracks features and its FeatureTrackManager is sketching; a
        /// missing manager counts as not sketching.
        /// </summary>
        public void UpdateSaveAs(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Enabled = GetWindowToSave() != null;
            if (command.Enabled)
            {
                if (Session.Current.ScriptingContext.HasEnvironment &&
                  Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment)
                {
                    IFeatureTrackEnvironment env = (IFeatureTrackEnvironment)Session.Current.ScriptingContext.ActiveEnvironment;

                    command.Enabled = !(env?.FeatureTrackManager?.IsSketching ?? false);
                }
            }
        }

        /// <summary>
        /// Saves the document as a new version through ExecuteSave with SaveAsNewVersion set. In an
        /// unfold part window the user picks a file name proposed from the document and part names,
        /// and the save is marked as a separate part for the unfold case; otherwise the document's
        /// own path is used. Saving needs a native file name in the end, otherwise nothing is
        /// saved.
        /// </summary>
        void saveVersionCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionWindow window = GetWindowToSave();
            if (window == null)
                return;

            IEvalContext eval = window.EvalContext;
            if (eval == null)
                return;

            IDocument document = eval.Document;
            string fileName = string.Empty;
            bool isUnfoldPartWindow = IsActiveUnfoldPartWindow(window, eval);
            if (isUnfoldPartWindow)
            {
                IDesignContext context = GetActiveContext<IDesignContext>();
                IPart part = null;
                if (context != null)
                    part = context.RootPart;

                string documentName = DocManager.Instance.GetDocumentName(document);
                string partName = part != null ? Part.GetPartName(part, true) : string.Empty;
                // E.g. document "Housing" and part "Flange" give "Housing_Flange"; without a root
                // part the proposal is "Housing_".
                partName = string.Format("{0}_{1}", documentName, partName);
                if (!FileHelper.TryGetSaveFileNameFromUser(FileName.MakeNativeFilePath(partName), out fileName))
                    return;
            }
            else
                fileName = DocManager.Instance.GetDocumentPath(document);
            // This also checks a name just chosen for an unfold part; a non-native name opens the
            // dialog again, proposing its native form.
            if (!FileName.IsNativeFile(fileName))
            {
                if (!FileHelper.TryGetSaveFileNameFromUser(FileName.MakeNativeFilePath(fileName), out fileName))
                    return;
            }
            // A user who still picks a non-native name in the dialog gets no save.
            if (!FileName.IsNativeFile(fileName))
                return;

            SaveDesignOptions options = SaveDesignOptions.CreateSaveOptions(document, fileName, false);
            options.SaveAsNewVersion = true;
            if (isUnfoldPartWindow)
            {
                options.SeparatePart = true;
                options.SaveAsNewVersionForUnfoldPart = true;
            }
            MainForm.ExecuteSave(window, options);
            MainForm.StructureDockItem?.UpdateTree();
        }

        /// <summary>
        /// Unfold part windows are always enabled since the Execute handler asks them for a new
        /// file name; other windows need a document already saved as a native file.
        /// </summary>
        void saveVersionCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            IInteractionWindow window = GetWindowToSave();
            if (window == null)
            {
                command.Enabled = false;
                return;
            }

            IEvalContext eval = window.EvalContext;
            if (eval == null)
            {
                command.Enabled = false;
                return;
            }
            if (IsActiveUnfoldPartWindow(window, eval))
            {
                command.Enabled = true;
                return;
            }
            IDocument document = eval.Document;
            command.Enabled = DocManager.Instance.HasNativeDocumentBeenSaved(document);
        }

        /// <summary>
        /// Opens the file options page of the application options, passing the filter last used in
        /// a file dialog.
        /// </summary>
        void showFileOptionsCommand_Execute(object sender, UICommandEventArgs e)
        {
            ApplicationOptionsForm.DisplayFileOptions(ApplicationHelper.Instance.TopWindow, BaseFileDialogEx.LastFilter);
        }

        /// <summary>
        /// Adds one file at the root of the zip, with an empty directory path in the archive: a new
        /// zip is created when the file does not exist, otherwise the existing zip is read,
        /// extended and saved in place. It is called once per file, so the zip is rewritten on each
        /// call.
        /// </summary>
        static void AddFileToZip(string zipFilename, string fileToAdd)
        {
            if (!File.Exists(zipFilename))
            {
                using (var zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddFile(fileToAdd, string.Empty);
                    zip.Save(zipFilename);
                }
            }
            else
            {
                using (var zip = Ionic.Zip.ZipFile.Read(zipFilename))
                {
                    zip.AddFile(fileToAdd, string.Empty);
                    zip.Save();
                }
            }
        }

        /// <summary>
        /// Enabled when any selected evaluation resolves to a drawing view through
        /// DrawingViewHelper.TryGetView; the loop stops at the first match. Text and Hint are
        /// written only when they differ from NewNamedViewName.
        /// </summary>
        void selectViewCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                foreach (IEvaluation evaluation in context.Selection)
                {
                    IDrawingView? view = DrawingViewHelper.TryGetView(evaluation);
                    if (view != null)
                    {
                        enabled = true;
                        break;
                    }
                }
            }

            if (command.Text != Properties.Resources.NewNamedViewName)
                command.Text = Properties.Resources.NewNamedViewName;
            if (command.Hint != Properties.Resources.NewNamedViewName)
                command.Hint = Properties.Resources.NewNamedViewName;

            command.Enabled = enabled;
        }

        /// <summary>
        /// Builds a selection of drawing views from two sources: selected views that are not
        /// aligned section sub-views, and, for each selected item that TryGetView resolves to a
        /// view, that view's aligned principal view or the view itself.
        /// </summary>
        void selectViewCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<IEvaluation> evaluations = new Set<IEvaluation>();

                var items = context.FilterSelection<IDrawingView>();
                foreach (IDrawingView item in items)
                {
                    if (!item.IsAlignedSectionSubView)
                        evaluations.Add(item);
                }

                foreach (IEvaluation evaluation in context.Selection)
                {
                    IDrawingView? view = DrawingViewHelper.TryGetView(evaluation);
                    if (view != null)
                        evaluations.Add(view.AlignedPrincipalViewOrSelf);
                }

                if (evaluations.Count > 0)
                    context.Selection = evaluations;
            }
        }

        /// <summary>
        /// Selects the part components already in the selection together with those
        /// GetUpselectedComponents finds for the context; the Update handler enables the command
        /// only when the latter finds any.
        /// </summary>
        void selectComponentCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<IEvaluation> evaluations = new Set<IEvaluation>();

                var items = context.FilterSelection<IPartComponent>();
                foreach (IPartComponent item in items)
                    evaluations.Add(item);

                evaluations.AddRange(GetUpselectedComponents(context));

                if (evaluations.Count > 0)
                    context.Selection = evaluations;
            }
        }

        void selectComponentCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;

            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                if (GetUpselectedComponents(context).Any())
                    enabled = true;
            }

            command.Enabled = enabled;
        }

        /// <summary>
        /// Selects the source bodies of the selected midsurface bodies, or of items whose parent is
        /// one, replacing the selection or, with Ctrl held, adding to it. Each body found is
        /// matched against all bodies of the active window's root part, so every occurrence of it
        /// is selected.
        /// </summary>
        void selectMidsurfaceSourceCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<IEvaluation> evaluations = new Set<IEvaluation>();

                // With Ctrl held the current selection is kept and extended, in this and the two
                // block volume handlers.
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    evaluations.AddRange(context.Selection);

                Set<IEvaluation> sources = new Set<IEvaluation>();
                foreach (IEvaluation itemSelected in context.Selection)
                {
                    INominalMidsurfaceBody midsurSelected = itemSelected as INominalMidsurfaceBody;
                    if (midsurSelected == null)
                        midsurSelected = itemSelected.Parent as INominalMidsurfaceBody;
                    if (midsurSelected != null)
                    {
                        Pair<INominalFace, ObjectId> source, side;
                        foreach (INominalFace itemFace in midsurSelected.Faces)
                        {
                            // The first face with recorded source faces decides the source body,
                            // taken as that source face's parent; the remaining faces are not
                            // checked.
                            if (midsurSelected.TryGetSourceFaces(itemFace, out source, out side))
                            {
                                sources.Add(source.First.Parent);
                                break;
                            }
                        }
                    }
                }
                if (sources.Count > 0)
                {
                    IPart rootPart = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().RootPart;
                    foreach (INominalBody body in sources)
                    {
                        foreach (INominalBody instance in rootPart.WalkAllBodies)
                        {
                            // Matches the body itself and every instance whose master it is.
                            if (instance == body || Occurrence.GetMaster(instance) == body)
                                evaluations.Add(instance);
                        }
                    }
                }

                if (evaluations.Count > 0)
                    context.Selection = evaluations;
            }
        }

        /// <summary>
        /// Enabled whenever there is an active root context, whatever is selected; the two block
        /// volume Update handlers below use the same rule.
        /// </summary>
        void selectMidsurfaceSourceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            if (ActiveRootContext != null)
                enabled = true;

            command.Enabled = enabled;
        }

        /// <summary>
        /// Selected block faces and edges add the block volumes they touch, mapped to occurrences
        /// matching the selected item. Exactly two selected block vertices also add the volumes
        /// between them, mapped through the first vertex; one or three vertices add nothing on that
        /// path.
        /// </summary>
        void selectBlockVolumeCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<IEvaluation> evaluations = new Set<IEvaluation>();

                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    evaluations.AddRange(context.Selection);

                foreach (IEvaluation itemSelected in context.Selection)
                {
                    IBlockFace face;
                    IBlockEdge edge;
                    if ((face = itemSelected as IBlockFace) != null)
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences((IEvaluation)face, face.BlockVolumes));
                    else if ((edge = itemSelected as IBlockEdge) != null)
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences((IEvaluation)edge, edge.BlockVolumes));
                }

                List<IBlockVertex> vertices = context.Selection.OfType<IBlockVertex>().ToList();
                if (vertices.Count() == 2)
                {
                    ICollection<IEvaluation> between = BlockingHelper.GetBlockVolumesBetweenTwoVertices(vertices);
                    evaluations.AddRange(Occurrence.GetEquivalentOccurrences((IEvaluation)vertices.First(), between));
                    if (evaluations.Count == 0)
                        return;
                }

                if (evaluations.Count > 0)
                    context.Selection = evaluations;
            }
        }

        void selectBlockVolumeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            if (ActiveRootContext != null)
                enabled = true;

            command.Enabled = enabled;
        }

        /// <summary>
        /// Selects all block volumes of the block material behind each selected item: for a face,
        /// the material of its parent body's master; for a body, of its master; for a block face or
        /// edge, of its first adjacent volume; for a block volume, of its own material; for a
        /// material, its own volumes. Volumes are mapped to occurrences matching the selected item,
        /// and items of other types add nothing.
        /// </summary>
        void selectBodyBlockVolumeCommand_Execute(object sender, UICommandEventArgs e)
        {
            IInteractionContext context = ActiveRootContext;
            if (context != null)
            {
                Set<IEvaluation> evaluations = new Set<IEvaluation>();

                if (ModifierKeyHelper.IsPressed(Keys.Control))
                    evaluations.AddRange(context.Selection);

                foreach (IEvaluation itemSelected in context.Selection)
                {
                    INominalFace face;
                    INominalBody body;
                    IBlockFace blockFace;
                    IBlockEdge blockEdge;
                    IBlockVolume blockVolume;
                    IBlockMaterial blockMaterial;
                    if ((face = itemSelected as INominalFace) != null)
                    {
                        body = Occurrence.GetMaster(face.Parent);
                        IBlocking blocking = Blocking.GetBlocking(body);
                        if (blocking != null)
                        {
                            IBlockMaterial material = blocking.GetBlockMaterial(body);
                            if (material != null)
                            {
                                ICollection<IBlockVolume> volumes = material.BlockVolumes;
                                evaluations.AddRange(Occurrence.GetEquivalentOccurrences(face, volumes));
                            }
                        }
                    }
                    else if ((body = itemSelected as INominalBody) != null)
                    {
                        // Blocking is looked up on the body as selected, while the material is
                        // looked up on its master; without blocking or material the body adds
                        // nothing.
                        IBlocking blocking = Blocking.GetBlocking(body);
                        if (blocking != null)
                        {
                            IBlockMaterial material = blocking.GetBlockMaterial(Occurrence.GetMaster(body));
                            if (material != null)
                            {
                                ICollection<IBlockVolume> volumes = material.BlockVolumes;
                                evaluations.AddRange(Occurrence.GetEquivalentOccurrences(body, volumes));
                            }
                        }
                    }
                    else if ((blockFace = itemSelected as IBlockFace) != null)
                    {
                        // The material is taken from one adjacent volume, the first member of the
                        // face's volume set, and all of that material's volumes are added.
                        ICollection<IBlockVolume> volumes = blockFace.BlockVolumes.GetFirstMember().BlockMaterial.BlockVolumes;
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences(blockFace, volumes));
                    }
                    else if ((blockEdge = itemSelected as IBlockEdge) != null)
                    {
                        ICollection<IBlockVolume> volumes = blockEdge.BlockVolumes.GetFirstMember().BlockMaterial.BlockVolumes;
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences(blockEdge, volumes));
                    }
                    else if ((blockVolume = itemSelected as IBlockVolume) != null)
                    {
                        ICollection<IBlockVolume> volumes = blockVolume.BlockMaterial.BlockVolumes;
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences(blockVolume, volumes));
                    }
                    else if ((blockMaterial = itemSelected as IBlockMaterial) != null)
                    {
                        ICollection<IBlockVolume> volumes = blockMaterial.BlockVolumes;
                        evaluations.AddRange(Occurrence.GetEquivalentOccurrences(blockMaterial, volumes));
                    }
                }

                if (evaluations.Count > 0)
                    context.Selection = evaluations;
            }
        }

        void selectBodyBlockVolumeCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            bool enabled = false;
            if (ActiveRootContext != null)
                enabled = true;

            command.Enabled = enabled;
        }
    }
}
