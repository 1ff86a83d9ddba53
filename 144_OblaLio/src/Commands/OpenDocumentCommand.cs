/*
 * Opens one or more design files as a journaled command and also holds static helpers that move
 * modeler bodies between streams, temporary files and out-of-process translators. Apply works
 * through the stored file names in turn. A DWG becomes one open per layout space. A ZIP archive is
 * extracted to a temp folder and built from one design plus one mesh. Any other file goes straight
 * to MainForm.OpenDesignAndDrawingSheets, and each opened document is recorded in docsOpened under
 * its path. Template and autosave opens are renamed and detached from their files, while other
 * opens join the recent-files list. Finally then maps the collected root parts into the command
 * data map and writes a generated script into the feature-track start block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ScriptFoundation.Services;
using OblaLio.TranslatorUtilities;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using OblaLio.UserInterface;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.Translator;
using OblaLio.Tools;
using OblaLio.Validation;
using RalvoLio.ViewModels.Script;
using Ionic.Zip;
using OblaLio;
using OblaLio.ViewModels.Script;
using OblaLio.Scripting;
using OblaLio.Core.Design;
using System.Diagnostics;
using IOblaLioFeatureTrackBlockViewModel = OblaLio.ViewModels.Script.IOblaLioFeatureTrackBlockViewModel;
namespace OblaLio.Commands
{
    public sealed partial class OpenDocumentCommand : ICommand, ICommandBase, IJournalCommand, ICustomInterruptibleCommand, ISkipDCMSolveCommand, IOverrideStlLengthType, ICommandReplayable, IAutoUpdateMesh, IOpenCommand
    {
        #region Constructors

        /// <summary>
        /// Opens documents, even if they have already been loaded.
        /// </summary>
        /// <param name="fileNames">File names of designs to open; these are passed through to each translator as necessary.</param>
        public OpenDocumentCommand(ICollection<String> fileNames, ImportFilePersistenceData melmedexIdToObjectId, IDictionary<string, string> fileNameToConfig = null)
            : this(fileNames, true, false, false, melmedexIdToObjectId)
        {
            // fileNameToConfig is set only by this overload. The chained constructor leaves it
            // null, and Apply treats null as having no configuration for any file.
            this.fileNameToConfig = fileNameToConfig;
        }

        /// <summary>
        /// ToArray takes a snapshot, so later changes to the caller's collection do not reach the
        /// command. The flags are passed on unchanged to the initializer and to each open.
        /// </summary>
        public OpenDocumentCommand(ICollection<String> fileNames, bool createNewDesign, bool strictImport, bool isTemplate, ImportFilePersistenceData persistence)
        {
            this.fileNames = fileNames.ToArray();
            this.createNewDesign = createNewDesign;
            this.strictImport = strictImport;
            this.isTemplate = isTemplate;
            this.melmedexIdToObjectId = persistence;
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            // Creates the initializer and caches it. GetExecutableCommand returns null until this
            // has been called, and the same instance afterwards.
            return commandInitializer = new OpenDocumentCommandInitializer(fileNames, createNewDesign, strictImport, this.isTemplate, melmedexIdToObjectId);
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            return commandInitializer;
        }
        #endregion

        #region OpenDocumentCommand Members

        /// <summary>
        /// Handlers are keyed by file path. Apply calls each one after the regular files, and
        /// Signature falls back to these keys when no file names were given.
        /// </summary>
        public void SetCustomFiles(IDictionary<string, ICustomFileOpenHandler> customFileToHandler)
        {
            this.customFileToHandler = customFileToHandler;
        }

        #endregion

        #region ICommand Members

        public string Name
        {
            get
            {
                // Only the file part of each path is shown. For example, C:\a\b.scdoc and D:\c.stl
                // become a list of b.scdoc and c.stl, which is formatted into the resource string.
                string displayText = StringHelper.CreateList(CollectionHelper.ConvertAll(this.fileNames, Path.GetFileName));
                return String.Format(Resources.OpenDocumentCommandName2, displayText);
            }
        }

        public void Prepare()
        { }

        /// <summary>
        /// A live dictionary rebuilt by each Apply and keyed by the opened path. For a ZIP archive
        /// the key is the archive path and the value is the active window's document.
        /// </summary>
        public IDictionary<string, IDocument> DocumentsOpened
        {
            get
            {
                return this.docsOpened;
            }
        }

        /// <summary>
        /// Opens every file in order, then runs the custom handlers, then may close the starting
        /// empty window. Windows present before the open are captured first, so that last step can
        /// tell whether the starting window was the only one.
        /// </summary>
        public void Apply()
        {
            // The loop ends with an unconditional break, so its body runs once. The continue
            // statements inside it belong to the per-file loop and move on to the next file name.
            while (true)
            {
                ICollection<IInteractionWindow> existingWindows = MainForm.InteractionWindowsByTab.ToArray();
                // Cleared so that a repeated Apply reports only what that run opened.
                docsOpened.Clear();
                
                foreach (string fileName in this.fileNames)
                {
                    // Each pair is (path, node id). The node id names a DWG layout and is null
                    // when the whole file is opened.
                    LazyList<Pair<string, string>> pairs = new LazyList<Pair<string, string>>();

                    // The type is looked up from the suffix table built from the open-dialog
                    // filter, not from the file's contents.
                    TranUtil.SuffixAndType suffixAndType = TranUtil.SuffixAndType.FindEntry(fileName, UserSettings.Default.FileOpenDialogFilter);

                    if (suffixAndType.Type == FileTypes.DWG)
                    {
                        // The whole drawing is opened first. Layout spaces follow as separate
                        // opens unless Session.Current.DwgImport is DwgImplementation.Autocad. For
                        // example, a drawing with layouts L1 and L2 yields three opens: (file,
                        // null), (file, L1) and (file, L2).
                        pairs.Add(new Pair<string, string>(fileName, null));

                        if (Session.Current.DwgImport != DwgImplementation.Autocad)
                        {
                            List<string> layoutNames = new List<string>();
                            ImportDrawingCommand.GetLayoutSpacesNames(fileName, layoutNames);

                            foreach (string layoutName in layoutNames)
                            {
                                Pair<string, string> pair = new Pair<string, string>(fileName, layoutName);
                                pairs.Add(pair);
                            }
                        }
                    }
                    else if (suffixAndType.Type == FileTypes.ZIP)
                    {
                        // Archives are extracted to a fixed SCZipTemp folder under TEMP. That
                        // folder is deleted with its contents first, so files left by an earlier
                        // archive are not counted.
                        string tmpPath = Path.Combine(Environment.GetEnvironmentVariable("TEMP"), "SCZipTemp");
                        if (Directory.Exists(tmpPath))
                        {
                            Directory.Delete(tmpPath, true);
                        }

                        using (ZipFile zip = ZipFile.Read(fileName))
                        {
                            // Every entry is checked before anything is written. A single entry
                            // that resolves outside the temp folder rejects the whole archive with
                            // the unrecognized-format error.
                            foreach (ZipEntry entry in zip)
                            {
                                if (!IsEntryInsideFolder(tmpPath, entry.FileName))
                                {
                                    throw UnrecognizedFormat;
                                }
                            }
                            zip.ExtractAll(tmpPath);
                        }

                        // Only the top level of the extracted folder is searched, so files inside
                        // subfolders of the archive are not counted.
                        System.Collections.Generic.IList<string> archivesWithPmdb = Directory.GetFiles(tmpPath, "*.pmdb").ToList();
                        System.Collections.Generic.IList<string> archivesWithStl = Directory.GetFiles(tmpPath, "*.stl").ToList();
                        System.Collections.Generic.IList<string> archivesWithZip = Directory.GetFiles(tmpPath, "*.zip").ToList();
                        System.Collections.Generic.IList<string> archivesWithObj = Directory.GetFiles(tmpPath, "*.obj").ToList();
                        System.Collections.Generic.IList<string> archivesWithScdoc = Directory.GetFiles(tmpPath, "*.scdoc").ToList();
                        // .scdocx files are looked for only when no .scdoc file exists.
                        if (archivesWithScdoc.Count == 0)
                        {
                            archivesWithScdoc = Directory.GetFiles(tmpPath, "*.scdocx").ToList();
                        }
                        // The archive is accepted when it holds exactly one .pmdb or one
                        // .scdoc/.scdocx, exactly one .stl or one .obj, and no nested .zip. For
                        // example, model.scdoc plus scan.stl is accepted. Two .stl files with no
                        // .obj throw, and so does any extra .zip.
                        if ((archivesWithPmdb.Count == 1 || archivesWithScdoc.Count == 1) &&
                            (archivesWithStl.Count == 1 || archivesWithObj.Count == 1) &&
                            archivesWithZip.Count == 0)
                        {
                            bool fromScdoc = false;
                            // An .scdoc match takes precedence over a .pmdb. The design is
                            // inserted into the active window before the mesh.
                            if (archivesWithScdoc.Count > 0)
                            {
                                InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, archivesWithScdoc[0]);
                                Session.Current.ExecuteCommand(command);
                                fromScdoc = true;
                            }
                            else
                            {
                                InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, archivesWithPmdb[0]);
                                Session.Current.ExecuteCommand(command);
                            }
                            bool wasStl = true;
                            // An .obj is used instead of the .stl when both are present. The
                            // import unit setting is written before the insert: metres after an
                            // .scdoc, and the workbench PMDB unit after a .pmdb.
                            if (archivesWithObj.Count == 1)
                            {
                                if (fromScdoc)
                                {
                                    UserSettings.Default.ImportObjUnits = OblaLio.Numeric.LengthType.M;
                                }
                                else
                                {
                                    UserSettings.Default.ImportObjUnits = UserSettings.Default.FileSettings.WorkbenchSettings.PMDBLengthUnitType;
                                }
                                InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, archivesWithObj[0]);
                                Session.Current.ExecuteCommand(command);
                                wasStl = false;
                            }
                            else
                            {
                                // The STL unit written here is also what this command's LengthType
                                // property reports afterwards.
                                if (fromScdoc)
                                {
                                    UserSettings.Default.ImportStlUnits = OblaLio.Numeric.LengthType.M;
                                }
                                else
                                {
                                    UserSettings.Default.ImportStlUnits = UserSettings.Default.FileSettings.WorkbenchSettings.PMDBLengthUnitType;
                                }
                                InsertFromFileCommand command = new InsertFromFileCommand(InteractionWindow.ActiveWindow, archivesWithStl[0]);
                                Session.Current.ExecuteCommand(command);
                            }

                            IDesignContext context = MainForm.GetActiveContext<IDesignContext>();
                            // Without an active design context the archive is skipped, and nothing
                            // is recorded in docsOpened for it.
                            if (context == null) continue;

                            // Closed bodies whose master carries no lattice aspect definition are
                            // switched to wireframe display. Closed bodies that do have lattice
                            // definitions keep their fill style.
                            ICollection<INominalBody> bodies = new Set<INominalBody>(Walk.Filter(context.RootPart.WalkAllBodies, nomBody => nomBody.Form.Body.IsClosedBody));

                            foreach (INominalBody body in bodies)
                            {
                                System.Collections.Generic.IList<LatticeBodyAspectDef> definitions = Occurrence.GetMaster(body).Definition.GetChildren<LatticeBodyAspectDef>();
                                if (definitions == null || definitions.Count == 0)
                                {
                                    AppearanceHelper.SetFillStyle(body, FillStyle.Wireframe);
                                }
                            }

                            List<IEvaluation> walkables = new List<IEvaluation>(context.RootPart.WalkChildren<IMesh>());

                            // The automatic mesh repair runs only with the additive-manufacturing
                            // license and only for an STL mesh. Any exception it throws is
                            // swallowed, and the open carries on.
                            if (License.Instance.AdditiveMfg == true)
                            {
                                try
                                {
                                    if (wasStl == true)
                                    {
                                        Session.Current.ExecuteCommand(new MeshAutoFixCommand(InteractionWindow.ActiveWindow, walkables.Select(m => m.CreateSelectionPoint()).ToList()));
                                    }
                                }
                                catch (Exception)
                                {

                                }
                            }

                            // Meshes are collected again after the repair, so the suppress
                            // attribute goes onto whatever meshes the root part holds at that
                            // point.
                            List<IEvaluation> walkables2 = new List<IEvaluation>(context.RootPart.WalkChildren<IMesh>());
                            
                            SetSuppressAttributeCommand.Execute(InteractionWindow.ActiveWindow, walkables2, true);

                            // The document recorded for the archive is the one behind the active
                            // window once all inserts are done.
                            ZoomExtents.Execute(InteractionWindow.ActiveWindow);
                            IEvalContext ctx = ((IHostWindow)InteractionWindow.ActiveWindow).EvalContext;
                            docsOpened[fileName] = ctx.Document;
                            continue;
                        }
                        else
                        {
                            throw UnrecognizedFormat;
                        }

                    }
                    else
                    {
                        pairs.Add(new Pair<string, string>(fileName, null));
                    }


                    // Each pair is opened separately. A DWG with layouts therefore writes several
                    // documents under the same path key in docsOpened, and the last open wins.
                    foreach (Pair<string, string> pair in pairs)
                    {
                        string actualFileName = pair.First;
                        string nodeId = pair.Second;
                        string statusMessage;

                        if (String.IsNullOrEmpty(nodeId))
                        {
                            statusMessage = String.Format(Resources.RetrievingFile, actualFileName);
                        }
                        else
                        {
                            // Layout opens show as "path : layout" in both the trace and the
                            // status text.
                            statusMessage = String.Format(Resources.RetrievingFile, (actualFileName + " : " + nodeId));
                        }

                        Trace.WriteLine(statusMessage);

                        ApplicationHelper.Instance.SetStatusText(statusMessage);

                        // LoadingTemplate stays set during the open. It is cleared below, either
                        // on failure or after the template's background loading finishes.
                        if (isTemplate || FileName.IsOblaLioTemplateFile(actualFileName))
                        {
                            DocManager.Instance.LoadingTemplate = true;
                        }

                        // Looked up before opening, so the later tab-activation step can tell
                        // whether this path was already loaded.
                        IDocument existingDocument = DocManager.Instance.GetDocument(actualFileName);

                        string configurationName = null;

                        if (fileNameToConfig != null)
                        {
                            // TryGetValue leaves configurationName null when the path has no
                            // entry.
                            fileNameToConfig.TryGetValue(actualFileName, out configurationName);
                        }

                        IEvalContext context = MainForm.OpenDesignAndDrawingSheets(actualFileName, configurationName, nodeId, createNewDesign, strictImport, true, melmedexIdToObjectId);

                        // report but don't throw
                        Session.ReportSaveLoadException(SaveLoadException.LastSaveLoadException);

                        // A null context means nothing was opened. The template flag is cleared,
                        // DocumentRelatedUndoableTable.TargetCheck runs, and the pair is not
                        // recorded.
                        if (context == null)
                        {
                            DocManager.Instance.LoadingTemplate = false;
                            DocumentRelatedUndoableTable.TargetCheck();
                        }
                        else
                        {
                            IPart mostRecentRootPart = Design.GetDesign(context).RootPart;

                            // Root parts are kept only for files that FileName.IsOblaLioFile
                            // rejects, and Finally maps them into the command data map.
                            if (mostRecentRootPart != null && !FileName.IsOblaLioFile(actualFileName, false))
                            {
                                this.rootParts.Add(mostRecentRootPart);
                            }

                            if (isTemplate || FileName.IsOblaLioTemplateFile(actualFileName))
                            {
                                // Background loading is awaited before the document's ids,
                                // captions, path, name and root part are changed.
                                BackgroundLoading.WaitForCompleted();

                                DocManager.Instance.LoadingTemplate = false;

                                IDocument doc = context.Document;
                                OblaLio.Document concreteDoc = doc as OblaLio.Document;

                                // NextId is read before ResetVersions and written back afterwards,
                                // so it ends at the template's value whatever ResetVersions does
                                // to it. For example, 500 stays 500.
                                int id = concreteDoc.NextId;

                                ModifyCaption(context);

                                // Removing the path leaves the document without a file location,
                                // so a later save does not go back to the template file.
                                DocManager.Instance.RemoveDocumentPath(doc);

                                // SCDEV-2880: Use localized version of "New Design"
                                string newDesignName = Session.NewDesignName;
                                DocManager.Instance.SetDocumentName(doc, newDesignName);

                                concreteDoc.ResetVersions(false);

                                // SCDEV-2881: used to be set to 0. Now, we want the template's designs to build off of
                                // where the template left off.
                                concreteDoc.NextId = id;

                                IPart root = Design.GetDesign(context).RootPart;
                                NominalHelper.SetName(root, "Template", newDesignName);

                                // Auto open section plane if new design based on template is empty.
                                // This is just for backwards compatibility.
                                if (root.Bodies.Count == 0 && MainForm.GetActiveContext<IDesignContext>() != null)
                                {
                                    InteractionWindow.ActiveWindow.SectionMode = SectionMode.Style;
                                }
                            }
                            else if (Autosave.Instance.IsAutosave(actualFileName, null, AutosaveDirection.Restoring))
                            {
                                // An autosave restore takes its name from the item's decoded name
                                // without the extension, so Bracket.scdoc gives Bracket. The
                                // document points back at the original file when one was recorded,
                                // and is marked modified so the restored content counts as
                                // unsaved.
                                BackgroundLoading.WaitForCompleted();

                                AutosaveItem item = Autosave.Instance.CurrentRestoringItem;
                                IDocument doc = context.Document;
                                string name = Path.GetFileNameWithoutExtension(item.DecodedName);
                                DocManager.Instance.SetDocumentName(doc, name);

                                if (!String.IsNullOrEmpty(item.OriginalName))
                                {
                                    DocManager.Instance.SetDocumentPath(doc, item.OriginalName);
                                }
                                else
                                {
                                    DocManager.Instance.RemoveDocumentPath(doc);
                                }

                                doc.SetModified();
                            }
                            else
                            {
                                // Ordinary opens bring forward the tab of a document already
                                // loaded under this path, and add the path to the recently used
                                // list.
                                this.ActivateDockingContainerTabIfAlreadyLoaded(context, existingDocument);

                                MainForm.MainFormManager.AddMruFile(actualFileName);
                            }

                            // Every successful open, whether template, autosave or ordinary, is
                            // recorded under the path that was passed to the open.
                            docsOpened[actualFileName] = context.Document;

                            // When the command line asks for gold XML, it is written once per
                            // successfully opened file.
                            if (CommandLine.Instance.GenerateGoldXML)
                            {
                                GenerateGoldXml(actualFileName);
                            }
                        }
                    }


                    
                }

                // Custom handlers run after the regular files. Their paths are added to the
                // recently used list even though they produce no entry in docsOpened.
                foreach (KeyValuePair<string, ICustomFileOpenHandler> pair in this.customFileToHandler)
                {
                    pair.Value.OpenFile(pair.Key);
                    MainForm.MainFormManager.AddMruFile(pair.Key);
                }

                IInteractionWindow window;
                // The starting window is closed only when all of these hold: it was the single
                // pre-existing window, it is not disposed, its Id is 1, another window now exists,
                // and its document is unmodified with an empty path. An edited or saved starting
                // window stays open.
                if (CollectionHelper.TryGetSingleMember(existingWindows, out window) && !window.IsDisposed && window.Id == 1 && MainForm.InteractionWindows.Count() > 1)
                {
                    // Take the security blanket off.
                    IDocument document = window.Object.Context.Document;
                    if (!document.IsModified && DocManager.Instance.GetDocumentPath(document).Length == 0)
                    {
                        MainForm.MainFormManager.CloseWindow(window);

                        // Restore the active document -- MainFormManager.CloseWindow resets it to zero.
                        // Really what this is doing is resetting the active document to be the one that's opened,
                        // (calling MainForm.OpenDesignAndDrawingSheets sets it to the active document).
                        foreach (KeyValuePair<string, IDocument> pair in this.docsOpened)
                        {
                            UndoManagerBase.Instance.ActiveDocument = pair.Value; // sometimes - selection windows do not correctly report it
                            break;
                        }
                    }
                }

                // Set at the end of every Apply, whatever was or wasn't opened.
                MainForm.AnyDocBeenSavedOrOpened = true;

                break;
            }
        }

        /// <summary>
        /// Acts only when a document with the same path existed before the open and a window is
        /// active. If the new document has the same name as that earlier one, every graphics window
        /// whose dock tab text matches the name has its tab activated. The undo table is then
        /// switched to the new document's runtime key.
        /// </summary>
        private void ActivateDockingContainerTabIfAlreadyLoaded(IEvalContext context, IDocument agedDocument)
        {
            if (agedDocument == null) return;
            if (InteractionWindow.ActiveWindow != null)
            {
                IDocument newDoc = context.Document;
                if (newDoc == null) return;

                string newDocName = DocManager.Instance.GetDocumentName(newDoc);
                string agedDocName = DocManager.Instance.GetDocumentName(agedDocument);
                if (newDocName != agedDocName) return;

                foreach (GraphicsWindow graphicsWindow in GraphicsWindow.AllWindows)
                {
                    DevComponents.DotNetBar.DockContainerItem dockContainerItem = MainForm.MainFormManager.DockingManager.GetDockContainerItem(graphicsWindow);
                    if (dockContainerItem != null && newDocName == dockContainerItem.PlainText)
                    {
                        MainForm.MainFormManager.DockingManager.ActivateDockingContainerTab(dockContainerItem);
                    }
                }

                DocumentRelatedUndoableTable.Instance.ChangingTarget(newDoc.RuntimeKey);
            }
        }

        /// <summary>
        /// Waits for background loading, then gathers the root part and every nested part in the
        /// same context and records each part's modeler bodies. It then either checks the bodies
        /// for the XML report or, in SAT mode, saves the failing bodies as SAT files and returns
        /// without writing XML.
        /// </summary>
        private void GenerateGoldXml(string fileName)
        {
            BackgroundLoading.WaitForCompleted();

            IPart rootPart = MainForm.GetActiveContext<IDesignContext>().RootPart;
            // allParts is an instance list; it is cleared and seeded with the root part so each
            // call visits only the current file's parts.
            this.allParts.Clear();
            this.allParts.Add(rootPart);
            this.GetAllParts(rootPart);

            IPart actualPart;
            ICollection<INominalBody> bodies;
            ImportFileInformation importFileInformation = new ImportFileInformation(fileName, FileTypes.xmt_txt);

            foreach (IPart part in this.allParts)
            {
                // TryGetBodies may send an empty part to its single component's source. The
                // solid-to-nominal map below, however, is always built from the part's own bodies.
                this.TryGetBodies(part, out actualPart, out bodies);
                ICollection<ISolidBody> solidBodies = NominalHelper.GetModelerBodies(bodies);
                Dictionary<ISolidBody, INominalBody> solidToNominal = new Dictionary<ISolidBody, INominalBody>();
                foreach (INominalBody body in part.Bodies)
                {
                    solidToNominal.Add(body.Form.Body, body);
                }
                importFileInformation.AddPartInfo(fileName, true, solidBodies);
                if (!CommandLine.Instance.GenerateSAT)
                    this.CheckModelerBodies(importFileInformation, ModelerCheckLevel.High, solidToNominal, false);
            }

            // SAT mode runs one check pass over all collected parts with no body map. No units
            // lookup happens and no check status is written.
            if (CommandLine.Instance.GenerateSAT)
            {
                this.CheckModelerBodies(importFileInformation, ModelerCheckLevel.High, null, true);
                return;
            }

            string outputFileName = CommandLine.Instance.GoldXMLFile;
            // Without a configured name, the XML goes to the current directory as the input file
            // name plus .xml, so part.x_t becomes part.x_t.xml.
            if (string.IsNullOrEmpty(outputFileName))
                outputFileName = Path.GetFileName(fileName) + ".xml";

            // SCDEV-4660 crashed here without this; 
            if (File.Exists(outputFileName))
            {
                File.Delete(outputFileName);
            }

            // The validation data is written only after any existing file of that name has been
            // deleted.
            importFileInformation.WriteValidationData(outputFileName, ModelerCheckLevel.High, FileTypes.xmt_txt);

        }

        /// <summary>
        /// Renames every root caption using a static counter shared by all instances. Successive
        /// template opens in one session therefore give TemplateRoot0, TemplateRoot1 and so on.
        /// </summary>
        private void ModifyCaption(IEvalContext context)
        {
            foreach (ICaption caption in Presentation.GetPresentation(context).Captions)
            {
                if (caption is RootCaption)
                {
                    caption.Name = "TemplateRoot" + counter++;
                }
            }
        }

        /// <summary>
        /// Walks depth-first, adding each component's source part when it lives in the root part's
        /// context. Components from any other context, and everything beneath them, are skipped.
        /// Parts are appended to allParts in visit order, after the root that GenerateGoldXml adds
        /// first.
        /// </summary>
        private void GetAllParts(IPart rootPart)
        {
            IEvalContext rootPartContext = rootPart.Context;
            foreach (IComponent component in rootPart.GetChildren<IInstance>())
            {
                IPart childPart = component.SourceOccurrence;
                if (childPart.Context == rootPartContext)
                {
                    this.allParts.Add(childPart);
                    this.GetAllParts(childPart);
                }
            }
        }

        /// <summary>
        /// In SAT mode solidToNominal may be null; the unit lookup for a body that fails its check
        /// is then skipped.
        /// </summary>
        private void CheckModelerBodies(ImportFileInformation importFileInformation, ModelerCheckLevel checkBodiesLevel, Dictionary<ISolidBody, INominalBody> solidToNominal, bool writeSAT)
        {
            // A level of None does no checking and leaves status and messages unset.
            if (checkBodiesLevel == ModelerCheckLevel.None)
                return;
            // check the bodies and record the results
            int customIdAppend = 0;
            foreach (ImportPartInformation partInformation in importFileInformation.FileParts)
            {
                foreach (ImportBodyInformation body in partInformation.PartBodies)
                {
                    List<CheckMessage> checkMessages = new List<CheckMessage>();
                    ISolidBody modelerBody = body.SolidBody;
                    // Deleted bodies are skipped and get no status entry.
                    if (modelerBody.IsDeleted)
                        continue;
                    bool newCheckBodiesSucceeded = modelerBody.Check(checkBodiesLevel, false, checkMessages);
                    if (writeSAT)
                    {
                        string customId;
                        if (!newCheckBodiesSucceeded)
                        {
                            // Failing bodies are numbered per call across all parts, starting at
                            // 1. If the second failing body overall belongs to part Gear.x_t, it
                            // is written as Gear2.sat in the configured SAT output directory.
                            customId = Path.GetFileNameWithoutExtension(partInformation.PartName) + ++customIdAppend + ".sat";
                            customId = Path.Combine(CommandLine.Instance.OutputSATDirectory, customId);
                            bool smallUnits = false;
                            bool largeUnits = false;
                            // The unit scale flags come from the nominal body's parent context.
                            // They stay false when the body is not in the map or has no parent.
                            if (solidToNominal != null && solidToNominal.ContainsKey(modelerBody)
                            && solidToNominal[modelerBody].Parent != null)
                            {
                                smallUnits = DocumentUnitHelper.IsLengthScaleSmall(solidToNominal[modelerBody].Parent.Context);
                                largeUnits = DocumentUnitHelper.IsLengthScaleLarge(solidToNominal[modelerBody].Parent.Context);
                            }
                            DefaultModeler.Modeler.CreateModel().SaveBody(customId, CollectionHelper.Create(modelerBody), new ModelerFileSaveOptions(false), smallUnits, largeUnits);
                        }
                    }
                    else
                    {
                        // Outside SAT mode, the check result and the modeler messages are stored
                        // on the body info. A failing body that has a known nominal body also gets
                        // its errors reported on that body.
                        body.CheckStatus = newCheckBodiesSucceeded;
                        List<string> values = new List<string>();
                        foreach (var m in checkMessages)
                        {
                            values.Add(m.ModelerMessage);
                        }
                        body.CheckMessages = values;

                        bool markedBad = !newCheckBodiesSucceeded;
                        if (markedBad && solidToNominal.ContainsKey(modelerBody))
                        {
                            NominalHelper.ReportBodyErrors(solidToNominal[modelerBody], checkMessages);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the part's own bodies when it has any. An empty part with exactly one component is
        /// redirected to that component's source part and takes the masters of its bodies. If that
        /// gives none, it takes all bodies walked from that part. Returns whether any body was
        /// found, and actualPart reports where the bodies came from.
        /// </summary>
        private bool TryGetBodies(IPart part, out IPart actualPart, out ICollection<INominalBody> bodies)
        {
            actualPart = part;
            bodies = part.Bodies;
            IComponent component;
            if (bodies.Count == 0 && CollectionHelper.TryGetSingleMember(part.Components, out component))
            {
                actualPart = component.SourceOccurrence;
                bodies = Occurrence.GetMasters(actualPart.Bodies);
                if (bodies.Count == 0)
                    bodies = CollectionHelper.Create(actualPart.WalkAllBodies);
            }
            return bodies.Count > 0;
        }


        public void Complete()
        { }

        public void Finally(bool succeeded)
        {
            // Each early exit writes a numbered offramp trace, so the path taken can be followed
            // in debug output.
            System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)}. {nameof(succeeded)}: {succeeded}");
            // Mapping happens only after a successful open of exactly one non-empty file name.
            if (this.fileNames.Length != 1 || string.IsNullOrEmpty(this.fileNames[0])||!succeeded)
            {
                System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} offramp 1");
                return;
            }

            // Map to FT here.

            if ((!succeeded || this.melmedexIdToObjectId == null || !(this.rootParts?.Count > 0)))
            {
                System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} offramp 2");
                return;
            }

            // The root parts gathered during Apply are mapped with the persistence data that was
            // given to the constructor.
            Session.CommandDataManager.AddToMap(this.rootParts.Cast<IEvaluation>().ToList(), this.melmedexIdToObjectId);
            System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} mapped to FT");
            // SCDEV-9057: Set FastLoad flag to false after file has been loaded
            LoadManager.Instance.FastLoad = false;

            // The initializer is built for the single file and is later filled with the generated
            // script.
            FeatureTrackOpenCommandInitializer scripter = new FeatureTrackOpenCommandInitializer(fileNames[0], this.melmedexIdToObjectId);

            // This means that the .oblalio file was loaded from within the UI.
            // Open the replay panel to play the script.
            // If it's embedded, don't do this.
            // If the file as it was loaded from has a script (but isn't scdocx), it's empty at this point.
            bool showFTReplayWindow =
                ((Session.Current.ScriptingContext.FeatureTrackEnvironment?.FeatureTrackManager as IOblaLioFeatureTrackManager)?.StartBlock as Melmedex.HistoryTracking.ViewModels.IOblaLioStartBlockViewModel)?.ShowOptions ?? false;
            // Runs only when no feature-track environment is active. The method stops here unless
            // the persistence data has parameters and the application is not embedded, not showing
            // special results and not recording. Otherwise the editor is initialised, and the
            // method stops if the manager reports a file load or its start block is not a block
            // view model. Getting as far as opening the replay panel forces the start block's
            // options to be shown.
            if (!Session.Current.ScriptingContext.HasEnvironment || !(Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment))
            {
                
                if (this.melmedexIdToObjectId.Parameters == null || this.melmedexIdToObjectId.Parameters.Count <= 0 ||
                    ApplicationHelper.Instance.IsEmbedded || ApplicationHelper.Instance.SpecialResultsActive ||
                    (Session.Current.ScriptingContext.HasEnvironment && Session.Current.ScriptingContext.IsRecording))
                {
                    System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} offramp 3");
                    return;
                }

                FeatureTrackEditorViewModel.InitializeForDocumentOpen();


                if (FeatureTrackEditorViewModel.Instance.OblaLioFeatureTrackManger.FileLoading) // true if loaded from .oblalio file
                {
                    System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} offramp 4");
                    return;
                }
                if (!(FeatureTrackEditorViewModel.Instance.OblaLioFeatureTrackManger.StartBlock is IOblaLioFeatureTrackBlockViewModel))
                {
                    System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} offramp 5");
                    return;
                }

                showFTReplayWindow = true;
                MainForm.OpenReplayPanel();
            }
            
            // Whether reached directly or after the replay panel was opened, a start block view
            // model receives a newly generated script, its options visibility, and a run-complete
            // notice with empty undo steps.
            IOblaLioFeatureTrackManager featureTrackManager = Session.Current.ScriptingContext.FeatureTrackEnvironment
                ?.FeatureTrackManager as IOblaLioFeatureTrackManager;
            if(featureTrackManager?.StartBlock is IOblaLioStartBlockViewModel startBlock)
            {
                Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(scripter);
                startBlock.Block.__TrySetScript(scripter.Script, true, true, featureTrackManager.Context);
                System.Diagnostics.Debug.WriteLine($"OPENDOCUMENTTRACE: {nameof(ICommand.Finally)} current script written===\n"+scripter.Script+ "\n===");
                startBlock.ShowOptions = showFTReplayWindow;
                startBlock.OnRunComplete(new EmptyFeatureTrackUndoStep(), new EmptyFeatureTrackUndoStep(), true);
            }
        }

        public bool IsAborted
        {
            get
            {
                return false;
            }
        }

#endregion

        #region IJournalCommand Members

        public string Signature
        {
            get
            {
                // Uses the regular file names, or the custom handler paths when there are none.
                // Each path is quoted and passed through BuildOptionsString on its own, and the
                // results are joined with commas. For example, a.scdoc and b.stl give the built
                // form of "a.scdoc", then a comma, then that of "b.stl".
                string[] files = fileNames.Any() ? this.fileNames : this.customFileToHandler.Keys.ToArray();
                if (!files.Any()) return String.Empty;

                string options = JournalHelper.BuildOptionsString(StringHelper.Quote(files[0]));
                for (int i = 1; i < files.Length; i++)
                {
                    options += "," + JournalHelper.BuildOptionsString(StringHelper.Quote(files[i]));
                }

                return options;
            }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return false; }
        }

        #endregion

        #region ICommandReplayable Members

#endregion

        #region ICustomInterruptibleCommand Members

        bool ICustomInterruptibleCommand.CanInterrupt
        {
            get
            {
                return false;
            }
        }

#endregion

        //SCDEV-4137:
        #region IOverrideStlLengthType Members

        public LengthType? LengthType
        {
            // Reports the current STL import unit setting, which Apply overwrites whenever it
            // opens an archive that holds an STL.
            get { return UserSettings.Default.ImportStlUnits; }
        }
#endregion

#region ISkipDCMSolveCommand Members

        public bool Disable
        {
            get
            {
                return true;
            }
        }
#endregion

        // REIFIED FOR ADDITIVE BUILD 138
        // begin additional functionality SCDEV-16883
        internal static bool UpdateStrideBodyFacets(IDocument doc, ISolidBody strideBody)
        {
            // Get the object id attribute from the solid body.
            string strDesignProxyId = strideBody.GetAttribute(OblaLio.Modeler.AttributeType.DesignEntity); //SCDEV-10748 stable object id attribute
            // Returns false only when the body, or one of its faces, lacks the design-entity id
            // attribute. A null document or a missing body display still returns true, with no
            // facets updated.
            if (strDesignProxyId == null)
                return false;

            ObjectId bodyObjectId = (ObjectId)StringHelper.ConvertFromInvariantString(typeof(ObjectId), strDesignProxyId);

            if (doc != null)
            {
                // Get the incomplete body display associated with the solid body object id.
                BodyDisplay bodyDisplay = null;
                if (GraphicsSceneContext.TryGetIncompleteBodyDisplay(doc, bodyObjectId, out bodyDisplay))
                {
                    if (bodyDisplay != null)
                    {
                        // Any face without an id attribute ends the whole update before any facets
                        // are changed.
                        Dictionary<ObjectId, IFaceInfo> bodyDisplayFaceInfo = bodyDisplay.PerFaceInfoIncomplete;
                        Dictionary<IFace, IFaceInfo> strideFaceToFaceInfo = new Dictionary<IFace, IFaceInfo>();

                        // Exclude any body faces that do not have any associate mesh.  This is necessary to prevent
                        // custom body facet updating from failing because of type cast exception (i.e. Tessellation
                        // to Mesh).
                        foreach (IFace face in strideBody.Faces)
                        {
                            // Get the face unique object id attribute from the solid body face.
                            string strFaceDesignProxyId = face.GetAttribute(OblaLio.Modeler.AttributeType.DesignEntity); //SCDEV-10748 stable object id attribute
                            if (strFaceDesignProxyId == null)
                                return false;

                            ObjectId faceObjectId = (ObjectId)StringHelper.ConvertFromInvariantString(typeof(ObjectId), strFaceDesignProxyId);

                            // Get the incomplete face info from the body display
                            IFaceInfo bodyDisplayfaceInfo = null;
                            if (bodyDisplayFaceInfo.TryGetValue(faceObjectId, out bodyDisplayfaceInfo) && bodyDisplayfaceInfo.FacetsVerticesCount > 0)
                            {
                                strideFaceToFaceInfo[face] = bodyDisplayfaceInfo;
                            }
                        }

                        // The display maps its edge keys to object ids, and the inverse lets each
                        // body edge's id be looked up. The result maps display edge key to body
                        // edge key: display key 7 with id X, plus a body edge with id X and key
                        // 12, gives 7→12. Add throws if two display keys share an id.
                        Dictionary<int, ObjectId> strideEdgeKeyToObjectId = bodyDisplay.PerEdgeInfoIncomplete;
                        Dictionary<ObjectId, int> bodyEdgeObjectKeyToStrideKey = new Dictionary<ObjectId, int>();
                        foreach (KeyValuePair<int, ObjectId> pair in strideEdgeKeyToObjectId)
                        {
                            bodyEdgeObjectKeyToStrideKey.Add(pair.Value, pair.Key);
                        }

                        Dictionary<int, int> bodyVsStrideEdgeMap = new Dictionary<int, int>();
                        foreach (IEdge edge in strideBody.Edges)
                        {
                            string strEdgeDesignProxyId = edge.GetAttribute(OblaLio.Modeler.AttributeType.DesignEntity); //SCDEV-10748 stable object id attribute
                            if (strEdgeDesignProxyId != null)
                            {
                                ObjectId edgeObjectId = (ObjectId)StringHelper.ConvertFromInvariantString(typeof(ObjectId), strEdgeDesignProxyId);
                                int strideEdgeKey = 0;
                                if (bodyEdgeObjectKeyToStrideKey.TryGetValue(edgeObjectId, out strideEdgeKey))
                                    bodyVsStrideEdgeMap.Add(strideEdgeKey, edge.Key.Value);
                            }
                        }

                        // Update the solid body facets
                        global::StrideUtils.UpdateBodyFacets(strideBody, strideFaceToFaceInfo, bodyVsStrideEdgeMap);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Use the stride translator to read factet files as parasolid bodies.
        /// This requires coordination with the TranslationEnvironment, since it is all executed out of process.
        /// </summary>
        internal static IDictionary<string, IList<ISolidBody>> ImportMultipleModelerBodiesInParallelOnTheFly(IDocument doc, ModelerImplementation modeler, string modelerVersion, String inputFolder, IList<string> inputFiles, bool smallUnits)
        {
            // Translates every file in inputFolder in a single translator run. For each listed
            // .sab name it then loads the sibling .x_b output and the .stride file. It returns,
            // per input name, native plus stride bodies, or null when neither produced anything;
            // any exception propagates.
            var results = new Dictionary<string, IList<ISolidBody>>();
            try
            {
                TranUtil.SuffixAndType suffix;
                TranUtil.SuffixAndType.FindTypeFromName("strideAcisFiles", out suffix);

                using (MelmedexStrideTranslator translator = new MelmedexStrideTranslator(suffix, DefaultModeler.Type, TranslatorHelper.GetTranslatorDirectory(), false))
                {
                    using (new BackupFileSettings())
                    {
                        // Set up translation options
                        UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies = false;
                        UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport = false;
                        if (smallUnits)
                        {
                            // For small-unit documents both stride unit settings are set to MM;
                            // otherwise the translator's own settings stay.
                            translator.StrideSourceUnits = "MM";
                            translator.StrideDestinationUnits = "MM";
                        }

                        // Set up translation arguments
                        TranslatorArguments arguments = new TranslatorArguments(TranUtil.TranslationType.Local, translator);
                        arguments.ProcessExecutable = translator.GetTranslatorExeName();
                        arguments.InputFormat = modeler.ToString();
                        arguments.OutputFormat = DefaultModeler.Type.ToString();
                        // The translator is pointed at the whole folder, so inputFiles only picks
                        // which outputs are read back, not which files are translated.
                        arguments.ProcessArguments = " -it acis -i " + StringHelper.Quote(inputFolder) + " -ot parasolid";

                        translator.Run(arguments);

                        // The translation process is shut down before any results are read.
                        translator.TranslationWorker.ExitTranslationProcess();
                        IModel model = DefaultModeler.Modeler.CreateModel();
                        // For each faceted body file, load the contained solid bodies.
                        foreach (string inputFile in inputFiles)
                        {
                            // Output names come from replacing .sab in the input name, so
                            // part1.sab gives part1.x_b and, below, part1.stride in the same
                            // folder.
                            string acisParasolidFile = Path.Combine(inputFolder, inputFile.Replace(".sab", ".x_b"));
                            try
                            {
                                // Load native modeler bodies
                                LoadPartOptions loadOptions = new LoadPartOptions(ConverterType.PkInternal);
                                GeometryContainer bodiesContainer = null;
                                bool binary = DefaultModeler.IsParasolid || suffix.Binary;
                                bool sucessfulNative = model.LoadPart(acisParasolidFile, binary, loadOptions, out bodiesContainer);
                                if (sucessfulNative)
                                {
                                    // Rubber topology raises only a warning, and the bodies are
                                    // still returned.
                                    bool wasRubberTopologies = false;
                                    foreach (ISolidBody bb in bodiesContainer.Bodies)
                                    {
                                        wasRubberTopologies = bb.AnyRubberTopology(null);
                                        if (wasRubberTopologies)
                                            break;
                                    }
                                    if (wasRubberTopologies)
                                        OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(Resources.TranslationContainsFaultyBodies, StatusMessageType.Warning);
                                }

                                // Load stride items
                                string tempStrideFile = Path.Combine(inputFolder, inputFile.Replace(".sab", ".stride"));
                                ICollection<ISolidBody> strideBodies = StrideUtils.LoadStrideItems(tempStrideFile);
                                // Stride bodies have their facets updated from the document's
                                // incomplete display. Having any stride body makes the entry count
                                // as loaded, even if the native load failed.
                                if (strideBodies.Count > 0)
                                {
                                    // Update light weight model body's facets if has any with customized facetization
                                    foreach (ISolidBody strideSolid in strideBodies)
                                    {
                                        UpdateStrideBodyFacets(doc, strideSolid);
                                    }
                                    // Report light weight bodies status
                                    string message = strideBodies.Count > 1 ?
                                        string.Format(Resources.TranslationContainsLightWeightBodies, strideBodies.Count) :
                                        string.Format(Resources.TranslationContainsLightWeightBody);
                                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(message, StatusMessageType.Warning);
                                    sucessfulNative = true;
                                }

                                // cleanup
                                TranslatorHelper.DeleteFile(tempStrideFile);

                                if (sucessfulNative)
                                {
                                    // return the corrected geometry
                                    List<ISolidBody> list = new List<ISolidBody>();
                                    // If the native load failed but stride bodies exist,
                                    // bodiesContainer may be null and only stride bodies are added.
                                    if (bodiesContainer != null)
                                        list.AddRange(bodiesContainer.Bodies);
                                    list.AddRange(strideBodies);
                                    results.Add(inputFile, list);
                                }
                                else
                                {
                                    results.Add(inputFile, null);
                                }
                            }
                            finally
                            {
                                // The .x_b output is deleted on every path, including after a load
                                // failure.
                                if (System.IO.File.Exists(acisParasolidFile))
                                    TranslatorHelper.DeleteFile(acisParasolidFile);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return results;
        }
        // end additional functionality SCDEV-16883

        // REIFIED BY ADDITIVE BUILD 138
        internal static bool TryParseVersionNumber(string versionString,
            out int major, out int minor)
        {
            try
            {
                // Splits on dots, spaces or commas and parses the first two pieces. "31.1" gives
                // 31 and 1, "31" gives 31 and 0, and "31.1.2" gives 31 and 1. Any failure,
                // including an empty or null string, leaves both at -1 and returns false.
                var bits = versionString.Split(new [] {'.', ' ', ','});
                if (bits.Length < 2)
                {
                    major = int.Parse(versionString); minor = 0;
                }
                else
                {
                    major = int.Parse(bits[0]);
                    minor = int.Parse(bits[1]);
                }

                return true;
            }catch(Exception)
            {
                // ignore.
            }

            major = minor = -1;
            return false;
        }

        // REIFIED BY ADDITIVE BUILD 138

        /// <summary>
        /// Imports a file (given as a stream), setting up a temporary file so that it can be read by the modeler.
        /// This overload returns all of the modeler bodies that were read in.
        /// </summary>
        internal static ICollection<ISolidBody> ImportMultipleModelerBodiesOnTheFly(IDocument doc, ModelerImplementation modeler, string modelerVersion, Stream stream, bool smallUnits)
        {
            // Stride data needs no translation. The stream is copied from its current position
            // into a new .stride file named after a GetTempFileName file, loaded directly, and
            // both files are then deleted. The copy and load times are traced.
            if (modeler == ModelerImplementation.Stride)
            {
                double copyStart = SwissClock.SecondsTick;
                string tempFile = Path.GetTempFileName();
                string strideFile = Path.ChangeExtension(tempFile, "stride");
                double loadStart;
                ICollection<ISolidBody> strideBodies;
                try
                {
                    using (Stream strideStream = new FileStream(strideFile, FileMode.CreateNew))
                    {
                        stream.CopyTo(strideStream);
                    }
                    loadStart = SwissClock.SecondsTick;
                    Trace.WriteLine(string.Format("Stride copied from archive in {0}s", loadStart - copyStart));
                    strideBodies = StrideUtils.LoadStrideItems(strideFile);
                }
                finally
                {
                    File.Delete(strideFile);
                    File.Delete(tempFile);
                }
                double loadEnd = SwissClock.SecondsTick;
                Trace.WriteLine(string.Format("Stride loaded in {0}s", loadEnd - loadStart));
                return strideBodies;
            }

            // Other modelers go through a translator. Its suffix entry is the stride/ACIS one for
            // the PkInternal converter; otherwise it is the binary entry whose type name matches
            // the modeler name, ignoring case.
            ConverterType localDefualtConverterType = DefaultModeler.ConverterType;
            TranUtil.SuffixAndType suffix;
            if (localDefualtConverterType == ConverterType.PkInternal)
            {
                TranUtil.SuffixAndType.FindTypeFromName("strideAcisFiles", out suffix);
            }
            else
            {
                suffix = Array.Find(TranUtil.SuffixesAndTypes, sat => sat.Binary && string.Compare(sat.Type.ToString(), modeler.ToString(), true) == 0);
            }

            // Unlike the stride path, this path always reads the input from the start of the
            // stream.
            stream.Seek(0, SeekOrigin.Begin);

            string inputDowngraded = "";
            string tempInput = "";
            try
            {
                List<TranUtil.DataArray> imported = new List<TranUtil.DataArray>();

                // get it into the translation cache
                using (Translator.Translator translator = TranslatorHelper.CreateTranslator(suffix, DefaultModeler.Type, TranslatorHelper.GetTranslatorDirectory()))
                {
                    string tempInputExtension = suffix.Suffixes.GetFirstMember();
                    string tempInputName = Path.ChangeExtension(Path.GetRandomFileName(), tempInputExtension);
                    // The stream is written to a randomly named file, with the suffix's first
                    // extension, in the translator's temp folder. That file is the translation
                    // input.
                    tempInput = Path.Combine(translator.TempFilesFolder, tempInputName);

                    // make a temp input file that will be used by the translator
                    using (FileStream tempStream = new FileStream(tempInput, FileMode.Create, FileAccess.Write))
                    {
                        StreamHelper.Copy(stream, tempStream);
                    }

                    // This applies to ModelerImplementation.Parasolid input under the Netvlies
                    // converter whose version parses and is newer than the translator default. The
                    // file is first converted down to that default, passed as default plus "0" (a
                    // default of 31 gives "310"). On success the converted file replaces the input
                    // and the original temp file is deleted.
                    if (modeler == ModelerImplementation.Parasolid && localDefualtConverterType == ConverterType.Netvlies && TryParseVersionNumber(modelerVersion, out int major, out int minor))
                    {
                        int defaultVersion = (int)TranslationEnvironment.GetSpatialTranslatorParasolidVersion();
                        if (major > defaultVersion)
                        {
                            // downgrade to lower version
                            string tempName = Path.ChangeExtension(Path.GetRandomFileName(), tempInputExtension);
                            inputDowngraded = Path.Combine(translator.TempFilesFolder, tempName);
                            if (TranslatorHelper.TranslateParasolidToParasolid(ModelerImplementation.Parasolid, tempInput, inputDowngraded, defaultVersion.ToString() + "0"))
                            {
                                // replace original translation input with the downgraded version
                                ImportDesignHelper.DeleteFile(tempInput);
                                tempInput = inputDowngraded;
                            }
                        }
                    }

                    // Inside the BackupFileSettings scope, improvement of imported and exported
                    // bodies is switched off for this translation.
                    using (new BackupFileSettings())
                    {
                        // Set up translation options
                        UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies = false;
                        UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport = false;

                        IDictionary<string, IList<UdaData>> fileNameToUdaDatas;

                        // Small-unit documents set MM units on whichever of the two known
                        // translator types is in use. Any other translator type is left as it is.
                        if (smallUnits)
                        {
                            MelmedexStrideTranslator strideTranslator = translator as MelmedexStrideTranslator;
                            if (strideTranslator != null)
                            {
                                strideTranslator.StrideSourceUnits = "MM";
                                strideTranslator.StrideDestinationUnits = "MM";
                            }
                            else
                            {
                                SpatialIopTranslator spatialTranslator = translator as SpatialIopTranslator;
                                if (spatialTranslator != null)
                                {
                                    spatialTranslator.SpatialTranslatorImportUnits = "MM";
                                    spatialTranslator.SpatialTranslatorExportUnits = "MM";
                                }
                            }
                        }

                        int importResult = TranslatorHelper.Import(
                            translator,
                            imported,
                            tempInput,
                            null,
                            suffix,
                            false,
                            false,
                            false,
                            null,
                            false,
                            out fileNameToUdaDatas);
                        // A non-zero import result, an empty import list or a missing translated
                        // file each return null.
                        if (importResult != 0)
                            return null;
                    }

                    if (imported.Count == 0)
                        return null;
                    // The last file is the result of a translation from the original translation input.
                    string translatedFile = imported[imported.Count - 1].TranslatedFile;
                    bool translationDataUsed = false;
                    if (!File.Exists(translatedFile))
                    {
                        return null;
                    }

                    IModel model = DefaultModeler.Modeler.CreateModel();
                    ICollection<ISolidBody> modelerBodies = null;

                    try
                    {
                        bool loaded = true;

                        // Load translated modeler bodies
                        LoadPartOptions loadOptions = new LoadPartOptions(localDefualtConverterType);
                        GeometryContainer bodiesContainer = null;
                        bool binary = DefaultModeler.IsParasolid || suffix.Binary;
                        // LoadPartInto with the document's runtime key is used only when a
                        // document is given and the default modeler is Parasolid. Otherwise the
                        // bodies load into the fresh model.
                        if (doc == null || (OblaLio.Modeler.DefaultModeler.IsParasolid == false))
                            loaded = model.LoadPart(translatedFile, binary, loadOptions, out bodiesContainer);
                        else
                            loaded = model.LoadPartInto((int)doc.RuntimeKey, translatedFile, binary, loadOptions, out bodiesContainer);

                        if (loaded)
                        {
                            modelerBodies = bodiesContainer.Bodies;
                            if (modelerBodies.Count > 0)
                            {
                                // A load that yields at least one body returns here, and the
                                // finally below still deletes the translated file.
                                return modelerBodies;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Set the flag before we re-throw
                        translationDataUsed = false;
                        throw ex;
                    }
                    finally
                    {
                        if (!translationDataUsed)
                        {
                            ImportDesignHelper.DeleteFile(translatedFile);
                        }
                    }
                    // Reached when loading failed or produced no bodies. Any loaded bodies are
                    // disposed and null is returned.
                    Disposable.DisposeIfPossible(modelerBodies);
                }

                return null;
            }
            finally
            {
                // Both temp inputs are deleted on every exit. After a successful downgrade, the
                // two names point to the same file.
                ImportDesignHelper.DeleteFile(inputDowngraded);
                ImportDesignHelper.DeleteFile(tempInput);
            }
        }

        // REIFIED BY ADDITIVE BUILD 138
        /// <summary>
        /// This is the old import data method for a single body, returning the largest body read in for each file.
        ///  Calls the corresponding multiple data import method.
        /// </summary>
        internal static ISolidBody ImportOnTheFly(IDocument doc, ModelerImplementation modeler, string modelerVersion, Stream stream, bool smallUnits)
        {
            // Keeps the body with the most faces plus edges and merges the others into it with
            // CombineDisjoint. Bodies of sizes 18 and 30 return the 30 one with the 18 one merged
            // in. Ties keep the earlier body and null entries are ignored. Null is returned if the
            // import fails or yields no non-null body.
            ICollection<ISolidBody> distinctBodies = ImportMultipleModelerBodiesOnTheFly(doc, modeler, modelerVersion, stream, smallUnits);
            if (distinctBodies == null)
                return null;

            // select the largest, performing a set operation on the rest

            ISolidBody superset = null;

            LazyList<ISolidBody> removals = new LazyList<ISolidBody>();

            foreach (ISolidBody b in distinctBodies)
            {
                if (b != null)
                {
                    if (superset == null)
                    {
                        superset = b;
                    }
                    else
                    {
                        int sizeExisting = superset.Faces.Count + superset.Edges.Count;
                        if (((b.Faces.Count + b.Edges.Count)) > sizeExisting)
                        {
                            removals.Add(superset);
                            superset = b;
                        }
                        else
                        {
                            removals.Add(b);
                        }
                    }
                }
            }

            // SCDEV-9493
            if (removals.Count > 0)
                superset.CombineDisjoint(removals.ToList());

            return superset;
        }

        // REIFIED BY ADDITIVE BUILD 138
        internal static bool ExportMultipleModelerBodiesOnTheFly(ICollection<ISolidBody> modelerBodies,
            ModelerImplementation modeler, IModelerVersion saveVersion, Stream oStream)
        {
            // Throws in a Parasolid build when the legacy check for 1.35 passes and the requested
            // modeler differs from the default modeler.
            if (RuntimeHelper.IsParasolidOblaLio &&
                LegacyBehavior.IsCurrent(1.35) &&
                modeler != DefaultModeler.Modeler.Type)
            {
                // SCDEV-7349: Prevent cross modeler saves here.
                throw SaveLoadException.CreateSaveException(
                    "Cross modeler document save (" + modeler + "=>" + DefaultModeler.Modeler.Type + ") not supported.");
            }

            // The export format is the binary suffix entry whose type name matches the modeler
            // name, ignoring case.
            TranUtil.SuffixAndType suffix = Array.Find(TranUtil.SuffixesAndTypes, suffixAndType => suffixAndType.Binary && string.Compare(suffixAndType.Type.ToString(), modeler.ToString(), true) == 0);
           
                
                string tempOutputExtension = suffix.Suffixes.GetFirstMember();
                string tempOutputName = Path.ChangeExtension(Path.GetRandomFileName(), tempOutputExtension);
                string tempOutput = Path.Combine(Path.GetTempPath(), tempOutputName);

                // Start the export and wait while it completes
                oStream.Seek(0, SeekOrigin.End);

                try
                {
                    // convert the body to a file
                    List<TranUtil.DataArray> toExport = new List<TranUtil.DataArray>();

                    // add data from modeler bodies (currently use UDAs to support live filter and orientation data)
                    toExport.Add(new TranUtil.DataArray());
                    foreach (ISolidBody b in modelerBodies)
                        toExport[0].PartGeometryContainer.Bodies.Add(b);

                    // get it into the translation cache
                    using (Translator.Translator translator = TranslatorHelper.CreateTranslator(suffix, DefaultModeler.Modeler.Type, TranslatorHelper.GetTranslatorDirectory()))
                    {
                        // Set up translation options
                        using (new BackupFileSettings())
                        {
                            UserSettings.Default.FileSettings.ImportProcessing.ImproveImportedBodies = false;
                            UserSettings.Default.FileSettings.ExportProcessing.ImproveDataOnExport = false;
                            // For binary xmt output the export version follows the requested major
                            // version.
                            if (suffix.Type == FileTypes.xmt_bin)
                                UserSettings.Default.FileSettings.Parasolid.ExportVersion = (ParasolidVersion)saveVersion.MajorVersion;
                            if (TranslatorHelper.Export(translator, tempOutput, suffix, toExport, DefaultModeler.Modeler.CreateModel(), null, null, false, false, null, false, null, null) == false)
                            {
                                return false;
                            }
                        }
                    }
                    // Copy the file to the stream
                    using (FileStream stream = new FileStream(tempOutput, FileMode.Open, FileAccess.Read))
                    {
                        // Binary xmt files start with a text header. Lines are read until one
                        // starts with **END_OF_HEADER, a blank line is read, or the data ends, and
                        // only the bytes after that point are copied.
                        if (suffix.Type == FileTypes.xmt_bin)
                        {
                            // Read stream past preheader section
                            BinaryReader br = new BinaryReader(stream, Encoding.ASCII);
                            string line;

                            do
                            {
                                line = ReadLine(br);
                            } while (!string.IsNullOrEmpty(line) && !line.StartsWith(@"**END_OF_HEADER") && br.PeekChar() != -1);

                            // Copy remaining stream
                            StreamHelper.Copy(br.BaseStream, oStream);
                        }
                        else
                            StreamHelper.Copy(stream, oStream);
                    }
                    // Any exception yields false, and the temp file is deleted either way.
                    return true;
                }
                catch (Exception)
                {
                    // failed - clean up
                    return false;
                }
                finally
                {
                    // Clean-up temp file
                    File.Delete(tempOutput);
                }
            
        }
        // REIFIED BY ADDITIVE BUILD 138

        #region Private methods

        private static bool IsEntryInsideFolder(string folder, string entryName)
        {
            // Resolves the entry against the folder and accepts only the folder itself or paths
            // under it, ignoring case. With folder C:\Temp\SCZipTemp, sub/a.stl is inside, but
            // ../a.stl resolves to C:\Temp\a.stl and is rejected. The separator appended to the
            // base also rejects a sibling such as SCZipTempX.
            string basePath = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            string target = Path.GetFullPath(Path.Combine(basePath, entryName));
            return string.Equals(target, basePath, StringComparison.OrdinalIgnoreCase) ||
                target.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Reads a line of text from a BinaryReader.
        /// </summary>
        public static string ReadLine(BinaryReader reader)
        {
            // Reads single characters until \n, \r or \r\n, none of which are returned. The bytes
            // AB\r\nC give AB, then C, then null. End of data returns the partial line, or null if
            // nothing was read.
            StringBuilder sb = new StringBuilder();
            Boolean eol = false;
            char c;

            while (!eol)
            {
                try
                {
                    c = reader.ReadChar();
                }
                catch (EndOfStreamException)
                {
                    if (sb.Length == 0)
                        return null;
                    break;
                }

                switch (c)
                {
                    case '\n':
                        eol = true;
                        break;
                    case '\r':
                        // A \r followed by \n consumes both, so Windows line endings do not
                        // produce an extra empty line.
                        if (reader.PeekChar() == '\n') reader.ReadChar();
                        eol = true;
                        break;
                    default:
                        sb.Append(c);
                        break;
                }
            }

            return sb.ToString();
        }

        #endregion

        #region Members

        /// <summary>
        /// Snapshot of the requested paths. Finally maps only when it holds a single non-empty
        /// entry.
        /// </summary>
        readonly string[] fileNames;
        /// <summary>
        /// Optional map from path to configuration name; null when the five-argument constructor
        /// was used.
        /// </summary>
        readonly IDictionary<string, string> fileNameToConfig;
        readonly bool createNewDesign;
        readonly bool strictImport;
        readonly bool isTemplate;
        /// <summary>
        /// Set through SetCustomFiles and read by both Apply and Signature.
        /// </summary>
        IDictionary<string, ICustomFileOpenHandler> customFileToHandler;
        /// <summary>
        /// Root parts of opened files that FileName.IsOblaLioFile rejects; Finally consumes them.
        /// </summary>
        ICollection<OblaLio.IPart> rootParts;
        /// <summary>
        /// Persistence data passed to each open and to the feature-track script initializer.
        /// Finally skips mapping when it is null.
        /// </summary>
        ImportFilePersistenceData melmedexIdToObjectId;
        OpenDocumentCommandInitializer commandInitializer;

        /// <summary>
        /// Maps each opened path to its document; every Apply rebuilds it.
        /// </summary>
        readonly Dictionary<string, IDocument> docsOpened = new Dictionary<string, IDocument>();

        /// <summary>
        /// Scratch list for GenerateGoldXml, cleared at the start of each call.
        /// </summary>
        List<IPart> allParts = new List<IPart>();
        /// <summary>
        /// Shared by all instances, so caption numbering carries on across commands.
        /// </summary>
        static int counter;
        #endregion

        static Exception UnrecognizedFormat
        {
            // A new exception is created on each access.
            get { return new InvalidOperationException("Unrecognized file format."); }
        }
    }
}
