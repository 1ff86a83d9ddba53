using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Journal;
using OblaLio.UserInterface;
using FeatureTrackEditorViewModel = OblaLio.ViewModels.Script.FeatureTrackEditorViewModel;
using Task = System.Threading.Tasks.Task;

namespace OblaLio.Scripting.Managers
{
    public class OblaLioFeatureTrackFileManager : IOblaLioFeatureTrackFileManager
    {
        private static OblaLioFeatureTrackFileManager _instance;
        /// <summary>
        /// Created on first access. The private constructor leaves Instance as the only way to
        /// obtain one.
        /// </summary>
        public static OblaLioFeatureTrackFileManager Instance => _instance ?? (_instance = new OblaLioFeatureTrackFileManager());

        private OblaLioFeatureTrackFileManager()
        {
        }

        /// <summary>
        /// Loads the track's initial file into the active window: the window's parts are emptied,
        /// the file is read (an OblaLio file in place, any other through the open command), its
        /// contents are handed to the original document, and the window is made again on them. The
        /// load itself is not left to undo.
        /// </summary>
        /// <param name="prompt">Whether to offer to save the changes of the open document first.</param>
        public bool LoadInitialFile(string loadPath, object commandData, bool prompt, IFeatureTrackManager manager, IFeatureTrackBlockViewModel startBlock)
        {
            var importData = commandData as ImportFilePersistenceData;
            var fileLoading = (manager as IOblaLioFeatureTrackManager)?.FileLoading;

            var originalProjection = InteractionWindow.ActiveWindow.ActiveView.Projection;
            var previousIgnoreChange = FeatureTrackEditorViewModel.Instance.IgnoreWindowChange;
            FeatureTrackEditorViewModel.Instance.IgnoreWindowChange = true;

            bool loaded = false;
            using (new SetFlag(fileLoading))
            {
                try
                {
                    FeatureTrackEditorViewModel.Instance.SetEnvironmentOverride();

                    // Deserialized undo steps break the back reference into the model, so the
                    // state of every block is cleared; each is set again when it is next made dirty.
                    foreach (IFeatureTrackBlockViewModel node in startBlock.GetForwardFlattened(false, false))
                    {
                        var undoState = (node as IFeatureTrackUpdateable)?.GetUndoState();
                        if (undoState == null)
                        {
                            return false;
                        }

                        undoState.ClearModelState(true);
                    }

                    Session.Current.ExecuteCommand(new ShowSectionCommand(InteractionWindow.ActiveWindow, SectionMode.Solid));

                    var fileName = loadPath;

                    Session.Current.StartCommand("Load Initial File", false, false, false);

                    using (Session.Current.SuspendGraphics())
                    {
                        var window = InteractionWindow.ActiveWindow;
                        var oldDoc = window.Document as Document;

                        // A modified document is offered for saving when blocks were loaded from it.
                        if (prompt && oldDoc.IsModified)
                        {
                            var node = startBlock.GetForwardFlattened(true, false).FirstOrDefault(b => b.Loaded);
                            if (node != null)
                            {
                                MainForm.Instance.SaveHandler(new List<IDocument> { oldDoc }, null);
                            }
                        }

                        var docId = oldDoc.Id;
                        foreach (var part in new List<Part>(DocManager.Instance.EvalContexts.FirstOrDefault(e => e.Document == oldDoc).WalkEvaluations<Part>()))
                        {
                            Commands.DeleteHelper.DeleteObjects(part.GetChildren<IEvaluation>());
                        }

                        // An OblaLio file is closed before it is read again, so its saved edits
                        // are what loads; any other file was just changed here and stays open.
                        var sc = FileName.IsOblaLioFile(fileName, true);
                        if (sc)
                        {
                            var suppress = JournalManager.Instance.SuppressWindowCloseJournaling;
                            try
                            {
                                JournalManager.Instance.SuppressWindowCloseJournaling = true;
                                CloseWindowCommand command = new CloseWindowCommand(window, false, false);
                                Session.Current.ExecuteCommand(command);
                            }
                            catch
                            {
                            }
                            finally
                            {
                                JournalManager.Instance.SuppressWindowCloseJournaling = suppress;
                            }
                        }

                        IInteractionWindow replayWindow = null;
                        IPart newPart;
                        if (!sc)
                        {
                            // The window the open command makes is kept, so that it is the one
                            // closed afterwards.
                            OpenDocumentCommand command = new OpenDocumentCommand(ListHelper.List(fileName), importData, null);
                            Session.Current.ExecuteCommand(command);
                            replayWindow = InteractionWindow.ActiveWindow;
                            newPart = replayWindow.GetActiveContext<IDesignContext>().RootPart;
                        }
                        else
                        {
                            newPart = FileHelper.LoadPart(replayWindow, fileName, true, false, importData, null);
                        }

                        Session.Current.CompleteDocumentTreeInBackground(newPart.Context.Document);

                        // The part is completed before the replay id map is read.
                        PartHelper.CompletePart(newPart, true);

                        var def = newPart.Definition as PartDef;
                        var newDoc = def.Document as Document;

                        var map = ReplayIdMap.Instance(oldDoc);
                        if (map != null)
                        {
                            ++map.UpdateState;
                        }

                        if (!sc)
                        {
                            CloseWindowCommand command = new CloseWindowCommand(window, false, false);
                            Session.Current.ExecuteCommand(command);
                        }

                        // The loaded evaluations are mapped to the original document's definitions.
                        IEvalContext context = ((IReplayDocument)oldDoc)?.ReAssignContents(newDoc, () =>
                        {
                            if (replayWindow != null)
                            {
                                (DocManager.Instance.GetContext(newDoc) as IReplayEvalContext)?.SetDocument(oldDoc);
                                MainForm.Instance.CloseWindow(replayWindow);
                            }

                            DocManager.Instance.RemoveDocument(newDoc);
                        });

                        Presentation.ClearCache();

                        // The feature track's window is made again on the original document.
                        using (new GraphicsWindow.WindowCreationUndoBlock())
                        {
                            DesignWindow feature;
                            using (new Document.TraversalLock())
                            {
                                IPart newPart2 = context.GetEvaluation(def) as IPart;
                                feature = MainForm.Instance.CreateDesignWindow(new CreateDesignWindowInfo(newPart2), false);
                            }

                            using (new Document.TraversalLock())
                            {
                                feature.ZoomExtents(false, false, false);

                                if (!LegacyBehavior.IsLegacy(1.149))
                                {
                                    feature.KeepZoomExtents(true);
                                }
                            }
                        }

                        (manager.StartBlock as IStartBlockViewModel)?.OnLoad();

                        Session.Current.EndCommand(false, false);

                        // Loading the file is no step to undo; an undo goes back over the change
                        // that made the track load again.
                        UndoManagerBase.Instance.Purge();

                        FeatureTrackEditorViewModel.Instance.UpdateDocumentMaps(docId, oldDoc.Id);
                    }

                    // State left open in the old document is cleared.
                    Session.Current.ScriptingContext.FeatureTrackEnvironment.Document.Manager.ClearEvalFeatureMap();
                    loaded = true;
                }
                catch (Exception)
                {
                    Session.Current.EndCommand(false, false);
                    UndoManagerBase.Instance.Purge();
                }
                finally
                {
                    FeatureTrackEditorViewModel.Instance.RemoveEnvironmentOverride();
                    FeatureTrackEditorViewModel.Instance.IgnoreWindowChange = previousIgnoreChange;

                    InteractionWindow.ActiveWindow.ActiveView.Projection = originalProjection;
                }
            }

            return loaded;
        }
    }
}
