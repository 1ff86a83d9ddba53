/*
 * Inserts a list of dropped or named files into one window, choosing a route for each file by its
 * type. Files with a custom handler are split off first and opened last, and image types are
 * queued until the other files are done. The rest go through drawing import, document open, a
 * general-view tool, or InsertFromFileCommand, which collects new components and a selection to
 * restore at the end. The args are journalled as XML, and Execute rebuilds and reruns the command
 * from that XML.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Xml.Serialization;

namespace OblaLio.Commands
{
    internal class InsertManyFilesWrapperCommand : WindowCommand, ICommand, IJournalCommand, IOverrideStlLengthType, IAutoUpdateMesh, ICommandReplayable
    {
        /// <summary>
        /// The window comes from args.Window cast to IInteractionWindow. This constructor leaves
        /// melmedexIdToObjectId null and internalizeAll false.
        /// </summary>
        public InsertManyFilesWrapperCommand(GraphicsSceneDragDropEventArgs args)
            : base(args.Window as IInteractionWindow)
        {
            this.args = args;
        }

        /// <summary>
        /// Inserts <paramref name="fileNames"/> into the active window, each with the persistence
        /// data given; <paramref name="internalizeAll"/> internalizes each external component inserted.
        /// </summary>
        public InsertManyFilesWrapperCommand(string[] fileNames, bool autocadOptions, ImportFilePersistenceData melmedexIdToObjectId, bool internalizeAll)
            : this(new GraphicsSceneDragDropEventArgs(fileNames, autocadOptions) { Window = InteractionWindow.ActiveWindow as IHostWindow })
        {
            // Passed to every InsertFromFileCommand this command creates and to the command
            // initializer.
            this.melmedexIdToObjectId = melmedexIdToObjectId;
            this.internalizeAll = internalizeAll;
        }

        /// <summary>
        /// Rebuilds the args from journal XML, rebinds them to the given window and rewrites the
        /// file paths with ConvertArrayToRightPaths before running the command. Any exception here,
        /// from parsing, the IHostWindow cast or the command itself, is traced with the replay step
        /// number and yields false.
        /// </summary>
        public static bool Execute(IInteractionWindow window, string xml)
        {
            try
            {
                var args = XmlNoNamespaceWriter.FromXmlString<GraphicsSceneDragDropEventArgs>(xml);
                args.Window = (IHostWindow) window;
                args.FileList = JournalHelper.ConvertArrayToRightPaths(args.FileList);
                Session.Current.ExecuteCommand(new InsertManyFilesWrapperCommand(args));
                return true;
            }
            catch (Exception e)
            {
                Trace.WriteLine("Failed to parse " + "GraphicsSceneDragDropEventArgs" + " at journal line " + JournalManager.Instance.JournalReplayingStepNumber +
                                "\n" + e.Message);
            }

            return false;
        }

        /// <summary>
        /// Only a list of exactly one file gets the single-insert name, so both zero files and
        /// three files give the multiple-files name.
        /// </summary>
        public string Name => this.args.FileList.Length != 1 ? Resources.InsertMultipleFiles : Resources.InsertFromFileCommandName;

        public void Prepare()
        {
        }

        public void Apply()
        {
            ICollection<string> fileNamesWithoutCustomHandler;
            // Files claimed by a custom handler are removed from the list handled by the loop and
            // opened only after all other inserts.
            var customHandler = FileHelper.GetCustomHandlers(args.FileList, out fileNamesWithoutCustomHandler);

            var window = args.Window as IInteractionWindow;
            var imageFiles = new List<string>();
            // Stays null unless the IsDisco branch changes the setting, so the finally block
            // restores only a value it actually changed.
            bool? useExternalLoader = null;
            if (ApplicationHelper.Instance.IsDisco)
            {
                useExternalLoader = UserSettings.Default.UseBackgroundLoading;
                UserSettings.Default.UseBackgroundLoading = false;
            }
            try
            {
                // if we are dragndropping a scdoc to a fresh drawing
                // we will set it as a view instead
                bool wasDrawingEmpty = false;
                // Measured once, before any file is inserted, so views added by earlier files do
                // not change how later files are treated.
                var drawingSheet = DrawingWindowHelper.TryGetSheet(window);
                if (drawingSheet != null)
                    wasDrawingEmpty = drawingSheet.Views.Count() == 0;

                // A default pair has a null Key, so the restore step at the end is skipped when no
                // insert produced a selection.
                KeyValuePair<IDesignContext, IEvaluation> oldSelectionPair = new KeyValuePair<IDesignContext, IEvaluation>();
                foreach (var fileName in fileNamesWithoutCustomHandler)
                {
                    TranUtil.SuffixAndType suffix;
                    var source = TranUtil.SuffixAndType.FindType(fileName, out suffix);
                    // Image files are only queued here, unless License.Instance.IsVallalia, and
                    // are inserted after every other file.
                    if (mediaTypes.Contains(source) && !License.Instance.IsVallalia)
                        imageFiles.Add(fileName);
                    else
                    {
                        IDrawingSheetContext drawingContext = window.GetActiveContext<IDrawingSheetContext>();
                        if (drawingContext != null
                            && args.AutocadOptions
                            && ImportDrawingCommand.ValidArguments(fileName))
                        {
                            // On a drawing sheet with AutocadOptions set, an ACAD file goes
                            // through InsertDrawingFromFileCommand and skips the rest of the loop
                            // body.
                            if (source == FileTypes.ACAD)
                            {
                                Session.Current.ExecuteCommand(new InsertDrawingFromFileCommand(window, fileName));
                                continue;
                            }
                            else if (drawingContext.Sheet.Views.Count() < 1)
                            {
                                // Other valid files are opened as a document, with fresh
                                // persistence data, only while the sheet still has no views.
                                var data = ImportFilePersistenceData.CreatePersistenceData(fileName);
                                Session.Current.ExecuteCommand(new OpenDocumentCommand(CollectionHelper.Create(new[] { fileName }), data));
                                continue;
                            }
                        }
                        // import this scdoc file into a general view onto the sheet that we dragged and dropped onto
                        if (IncubatorOptions.DrawingViewsToExternalModels && drawingSheet != null && wasDrawingEmpty && FileName.IsOblaLioFile(fileName))
                        {
                            // This branch applies only to OblaLio files dropped on a sheet that
                            // had no views, and needs both the AddGeneralView UI command and a
                            // default root part.
                            IPart sheetRootPart = DrawingViewToolHelper.DefaultGeneralViewRootPart(window);
                            var command = UICommandManager.Instance.GetUICommand("AddGeneralView");
                            if (command != null && sheetRootPart != null)
                            {
                                var importView = new AddViewFromExternalDocumentCommand(drawingSheet, fileName);
                                // Loads the file as an external document for the view. Its root
                                // part decides whether the general-view tool starts.
                                Session.Current.ExecuteCommand(importView);

                                IPart externalPart = importView.RootPart;
                                if (externalPart != null && !DrawingViewHelper.IsEmptyModel(externalPart))
                                {
                                    SetToolCommand.Execute(window, new AddGeneralViewTool(window), command.Text, SetToolOperation.Set);
                                    AddGeneralViewTool.SelectPartToImportOnCurrentTool(externalPart);
                                    // Returning here skips any remaining files, the queued images,
                                    // the custom handlers and the selection restore, although the
                                    // finally block still runs.
                                    return;
                                }
                                else
                                    importView.TemporaryHolder.Dispose();
                            }
                        }
                        InsertFromFileCommand insertCommand = new InsertFromFileCommand(window, fileName, null, false, false, false, this.melmedexIdToObjectId);
                        // A component is recorded only when the command reports success and
                        // actually produced one.
                        if (Session.Current.ExecuteCommand(insertCommand))
                            if (insertCommand.Component != null)
                                this.newComponents.Add(insertCommand.Component);
                        // The selection is checked even when the insert reported failure.
                        if (insertCommand.Selection.Key != null)
                        {
                            if (insertCommand.Selection.Value != null)
                            {
                                // Each file with a selection overwrites the pair, so the selection
                                // from the last such file is the one restored.
                                oldSelectionPair = insertCommand.Selection;

                                // The Transform tool is set again for every file that yields a
                                // selection.
                                SetToolCommand.Execute(this.Window, new TransformTool(this.Window, TransformToolMode.Objects), UICommandManager.Instance.GetUICommand("Transform").Text, SetToolOperation.Set);

                                // Set by the constructor that takes file names (the callers pass
                                // false), so internalizing is skipped unless asked for.
                                if (this.internalizeAll)
                                {
                                    IComponent occ = insertCommand.Selection.Value as IComponent;
                                    // Only an external component is internalized, through its
                                    // master's context and source part.
                                    if (occ != null && occ.IsExternal())
                                    {
                                        IComponent master = Occurrence.GetMaster(occ);
                                        Tuple<IEvalContext, IPart> target = new Tuple<IEvalContext, IPart>((IEvalContext)master.Context, master.Source);
                                        SeparatePartHelper.InternalizeParts((ICollection<Tuple<IEvalContext, IPart>>)new Tuple<IEvalContext, IPart>[1]
                                        {
                                            target
                                        }, true, TaskTracker.Instance, true);
                                    }
                                }
                                if (ApplicationHelper.Instance.IsDisco)
                                {
                                    EmbeddedOpenDesignCommand.RemoveUnsupported();
                                }
                            }
                        }
                    }
                }
                foreach (var fileName in imageFiles)
                {
                    Session.Current.ExecuteCommand(new InsertImageFromFileCommand(window, fileName, false));
                }
                // Custom handlers run after the images. The selection from the last insert is then
                // restored, because later inserts may have changed it.
                foreach (var keyValuePair in customHandler)
                    keyValuePair.Value.OpenFile(keyValuePair.Key, window);
                // fix the selection after inserting
                if (oldSelectionPair.Key != null && oldSelectionPair.Value != null)
                    oldSelectionPair.Key.SingleSelection = oldSelectionPair.Value;
            }
            finally
            {
                // The setting is restored on every exit, including the early return and
                // exceptions.
                if (useExternalLoader != null)
                    UserSettings.Default.UseBackgroundLoading = useExternalLoader.Value;
            }
        }

        public void Finally(bool succeeded)
        {
        }

        public void Complete()
        {
        }

        /// <summary>
        /// Callers get a read-only view of the list. Only this command adds to it.
        /// </summary>
        public ICollection<IComponent> NewComponents => CollectionHelper.AsReadOnly(this.newComponents);

        /// <summary>
        /// Creates and stores the initializer, so GetExecutableCommand returns null until this has
        /// been called.
        /// </summary>
        public IHasExecutableCommand StartExecutableCommand() => this.commandInitializer =
            new InsertManyFilesWrapperCommandInitializer(args.FileList, args.AutocadOptions, this.melmedexIdToObjectId);

        public IHasExecutableCommand GetExecutableCommand() => this.commandInitializer;

        public string Signature
        {
            get
            {
                // In IsDisco mode the signature is empty, so nothing is written to replay.
                if (ApplicationHelper.Instance.IsDisco)
                    return string.Empty;
                // This is the XML format that Execute parses back during replay.
                return this.args != null ? XmlNoNamespaceWriter.ToXmlString(this.args) : string.Empty;
            }
        }

        public bool IsJournaledBeforeExecuted => true;

        public LengthType? LengthType => UserSettings.Default.ImportStlUnits;

        public bool Disable => true;

        private readonly GraphicsSceneDragDropEventArgs args;

        private ImportFilePersistenceData melmedexIdToObjectId;

        private bool internalizeAll;

        private ICollection<IComponent> newComponents = new List<IComponent>();

        /// <summary>
        /// File types treated as images and inserted through InsertImageFromFileCommand.
        /// </summary>
        private static readonly HashSet<FileTypes> mediaTypes = new HashSet<FileTypes>
        {
            FileTypes.JPEG,
            FileTypes.BMP,
            FileTypes.GIF,
            FileTypes.PNG,
            FileTypes.TIFF,
            FileTypes.Wmf
        };

        private InsertManyFilesWrapperCommandInitializer commandInitializer;
    }
}
