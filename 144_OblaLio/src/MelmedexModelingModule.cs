using ElroNia.Plugin;
using Unity;
using OblaLio.ElroNia;
using OblaLio.ElroNia.Messaging;
using OblaLio.ElroNia.StateManagement;
using OblaLio.CyroTra;
using OblaLio.CyroTra.Utilities;
using OblaLio.Commands;
using OblaLio.Core;
using OblaLio.Core.Design;
using OblaLio.Geometry;
using OblaLio.Modules.Melmedex_Modeling.Interfaces;
using OblaLio.SessionCore;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using UpdatedEventArgs = OblaLio.SessionCore.UpdatedEventArgs;

namespace OblaLio
{
    /// <summary>
    /// This module contains the OblaLio add-in code that provides an integration into the Melmedex Modeling product.
    /// </summary>
    internal partial class MelmedexModelingModule : BaseModule, IMelmedexUndoRedoNotifications, IMelmedexModelingNotifications
    {
        #region Private Fields
        private MelmedexChangeTrackerManager _changeTrackerManager;
        private MelmedexMeshBodyInformationProvider _meshBodyInformationProvider;
        private OblaLio.ElroNia.ICyroTraLogger _logger;
        /// <summary>
        /// These flags are static, so they are shared by every instance of the module and by any
        /// code that sets the public static properties below.
        /// </summary>
        static Flag _disableCommandCompleted = false;
        static Flag _disableDocumentCompleted = false;
        static Flag _disableModelManagerSave = false;
        static Flag _disableModelingNotifications = false;
        private List<IMelmedexModelingNotifications> _modelingNotificationHandlers;
        private IMelmedexDelayedModelingHandler _delayedModelingHandler;
        /// <summary>
        /// Delayed loading is held in a static flag. The constructor argument and the
        /// DelayedLoadEnabled setter therefore change behavior for the whole session.
        /// </summary>
        static Flag _isDelayLoadEnabled = false;
        private IModelingPluginManager _modelingPluginManager;
        private IModelingPlugin _modelingPlugin;
        /// <summary>
        /// Set by OnUndo/OnRedo and cleared by Current_OnUpdated after the tracker reset. While it
        /// is set, InstanceOnPositionChanged skips synchronization.
        /// </summary>
        private ICyroTra _pendingUndoRedoModelManager;
        #endregion

        #region Public Methods

        /// <summary>
        /// Starts the session's modeler (the core model manager every document's model manager is
        /// made by), the change tracking, the delayed-load handler and the modeling plugin, and
        /// listens to the session, undo and document events the module handles.
        /// </summary>
        private MelmedexModelingModule(DesignManager designManager, CoreCommandContainer commandContainer, bool isDelayedLoadEnabled)
            : base(designManager, commandContainer)
        {
            _isDelayLoadEnabled = isDelayedLoadEnabled;
            _modelingNotificationHandlers = new List<IMelmedexModelingNotifications>();
            _changeTrackerManager = new MelmedexChangeTrackerManager();
            _meshBodyInformationProvider = new MelmedexMeshBodyInformationProvider();
            _logger = new CyroTraLogger();
            _delayedModelingHandler = new OblaLio.Modules.Melmedex_Meshing.MelmedexDelayedMeshModelingHandler(isDelayedLoadEnabled);

            if (MelmedexSessionModelManager.Instance.ModelManagerCore == null)
            {
                MelmedexSessionModelManager.Instance.ModelManagerCore = CyroTraFactory.CreateSessionModelManager(null);
            }

            _modelingPluginManager = new global::CyroTra.Plugin.ModelingPluginManager();
            _modelingPlugin = new OblaLio.Modules.Melmedex_Modeling.Plugin.ModelingPlugin(this);
            _modelingPluginManager.RegisterPlugin(_modelingPlugin);

            OblaLio.UserInterface.Session.Current.CommandCompleted += Current_CommandCompleted;
            OblaLio.UserInterface.Session.Current.BeforeExecuteCommand += Current_BeforeExecuteCommand;
            OblaLio.UserInterface.Session.Current.Updated += Current_OnUpdated;
            UndoManagerBase.Instance.PositionChanged += InstanceOnPositionChanged;
            ApplicationContext.Instance.DocumentClosed += ApplicationContextOnDocumentClosed;
            Document.DocumentCompleted += OnDocumentCompleted;
            UICommandManager.Instance.CommandExecuted += OnUICommandExecuted;
        }

        /// <summary>
        /// Returns null when neither integration option is on or Workbench is not installed.
        /// Callers must handle a missing module.
        /// </summary>
        public static MelmedexModelingModule TryCreate(DesignManager designManager, CoreCommandContainer commandContainer, bool isDelayedLoadEnabled)
        {
            if (!IsEnabled())
            {
                return null;
            }

            // The environment is set up before the instance is constructed, so the constructor can
            // rely on it.
            Initialize();
            return new MelmedexModelingModule(designManager, commandContainer, isDelayedLoadEnabled);
        }

        /// <summary>
        /// Initializes the module.
        /// </summary>
        private static void Initialize()
        {
            MelmedexEnvironment.Initialize();
        }

        /// <summary>
        /// Updates the model manager of the active document when the position changes due to undo/redo.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InstanceOnPositionChanged(object sender, EventArgs e)
        {
            // The document is read through a soft cast. Any window that is not a host window, or
            // has no concrete Document, ends processing.
            IDocument doc = (ActiveWindow as IHostWindow)?.Document as Document;
            if (doc == null)
            {
                return;
            }

            ICyroTra modelManager = MelmedexSessionModelManager.Instance?.GetDocModelManager(doc);
            if (modelManager == null)
            {
                return;
            }

            if (!modelManager.IsInitialized)
            {
                return;
            }

            // A non-null pending manager means OnUndo or OnRedo has just run for a modeler undo
            // action. Current_OnUpdated then resets that document's change tracker, so the
            // position change is not synchronized a second time here.
            if (_pendingUndoRedoModelManager == null)
            {
                // Only synchronize while the undo manager is actually rolling. Position changes
                // from other sources are ignored.
                if (UndoManagerBase.Instance.IsRolling)
                {
                    // Update the model manager due to undo/redo.
                    UpdateModelManager(new UndoRedoCommand());
                }
            }
        }

        private void ApplicationContextOnDocumentClosed(object sender, IDocument e)
        {
            // Clear the attached data.
            MelmedexSessionModelManager.Instance.RemoveDocModelingData(e);

            // The delayed-load handler keeps per-document state only when delayed loading is on,
            // so it is told about the close only in that case.
            if (_isDelayLoadEnabled && _delayedModelingHandler != null)
            {
                _delayedModelingHandler.OnDocumentClosed(e);
            }
        }
        
        /// <summary>
        /// Gets the ribbon used for the Melmedex Modeling Integration
        /// </summary>
        public override string RibbonXml
        {
            get { return Properties.Resources.MelmedexModelingIntegration; }
        }
        
        /// <summary>
        /// Registers a handler for receiving notifications.
        /// </summary>
        /// <param name="handler">The handler to be registered.</param>
        public void RegisterModelingNotificationHandler(IMelmedexModelingNotifications handler)
        {
            // Duplicate registrations are ignored, so each handler receives a notification at most
            // once per event.
            if (!_modelingNotificationHandlers.Contains(handler))
            {
                _modelingNotificationHandlers.Add(handler);
            }
        }

        /// <summary>
        /// Unregisters a handler for receiving notifications.
        /// </summary>
        /// <param name="handler">The handler to be unregistered.</param>
        public void UnregisterModelingNotificationHandler(IMelmedexModelingNotifications handler)
        {
            // Unregistering a handler that was never registered does nothing.
            if (_modelingNotificationHandlers.Contains(handler))
            {
                _modelingNotificationHandlers.Remove(handler);
            }
        }

        /// <summary>
        /// Registers a command to the list of commands that will trigger a delayed document load.
        /// </summary>
        /// <param name="commandName">The command to add to the list of commands that trigger a delayed document load.</param>
        public void RegisterDelayedModelingUICommand(string commandName)
        {
            _delayedModelingHandler.RegisterDelayedLoadUICommandName(commandName);
        }

        /// <summary>
        /// Property to retrieve the delayed modeling handler
        /// </summary>
        public IMelmedexDelayedModelingHandler DelayedModelingHandler
        {
            get { return _delayedModelingHandler; }
        }

        #endregion

        #region Private Method

        /// <summary>
        /// Handler for completed commands.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Current_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Note: This function will be called when first loaded after the commands load.  This
            // results in a modeling update.  It is currently a no-op when there is no MELMEDEX modeling upgrade.

            // Get the committed command.
            ICommand command = OblaLio.UserInterface.Session.Current.CommittedCommand;
            if (command == null)
            {
                return;
            }

            // Trace the command completed event.
            if (!DisableCommandCompleted)
            {
                // These trace lines are skipped while command processing is suppressed, for
                // example while this module runs its own commands inside a SetFlag scope.
                _logger.WriteLogEntryLine("\nCommand Completed:");
                _logger.WriteLogEntryLine("Type: |" + command.GetType() + "| Name: |" + command.Name + "|", 1);
            }

            // Always reset the flag which may have been set by a command requiring special processing (TFS 151009)
            _disableDocumentCompleted = false;

            // Enabling delayed loading is handled on its own. It sends no start notification and
            // does no synchronization for this command.
            if (command is EnableModelingDelayLoadCommand)
            {
                HandleEnableModelDelayLoading();
                return;
            }
            
            // Handlers are notified before validity is checked. They therefore also see commands
            // on documents that are not yet processed.
            OnStartCommandCompleted(command);

            // Determine the validity of the active document for proceeding with processing.
            bool isDocumentValidForProcessing = IsActiveDocumentValidForProcessing();

            HandleClosedDocument(command);

            // Handle the forced model synchronization command.
            if (command is ForceModelSynchronizationCommand)
            {
                HandleForcedSynchronization();
            }
            else if (!isDocumentValidForProcessing)
            {
                // Even a document that is not yet valid gets a model manager when it is opened and
                // it, or a related document, already has a block modeler without an initialized
                // manager.
                if ((command is OpenDocumentCommand) &&
                    IsActiveDocumentWithBlockingButNoModelManager())
                {
                    try
                    {
                        InitializeModelManager(command);
                    }
                    catch (Exception ex)
                    {
                        // Trace the error.
                        string errorText = "An exception occurred while updating the Melmedex Modeler: " + ex.Message;
                        _logger.WriteLogEntryLine(errorText);
                        _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
                    }
                }

                // Nothing to do if the document is not marked for processing yet.
                return;
            }
            // Process the command if allowed.
            else if (e.UndoStepAdded || ShouldForceDelayedLoad(isDocumentValidForProcessing))
            {
                try
                {
                    // Blocking data is refreshed for open commands before synchronization, so the
                    // modeler sees the updated attributes.
                    TryUpdateBlockingIfNecessary(command);
                    UpdateModelManager(command);
                }
                catch (Exception ex)
                {
                    // Trace the error.
                    string errorText = "An exception occurred while updating the Melmedex Modeler: " + ex.Message;
                    _logger.WriteLogEntryLine(errorText);
                    _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
                }
            }
        }

        private void OnUICommandExecuted(object sender, EventArgs eventArgs)
        {
            // UI commands matter only for delayed loading. Without it, this handler has nothing to
            // do.
            if (!_isDelayLoadEnabled || _delayedModelingHandler == null)
            {
                return;
            }

            UICommand command = sender as UICommand;
            if (command == null)
            {
                return;
            }

            if (_delayedModelingHandler.IsValidDelayedLoadUICommand(command))
            {
                // Determine the validity of the active document for proceeding with processing.
                bool isDocumentValidForProcessing = IsActiveDocumentValidForProcessing();

                // Validity determination is not sufficient because the user has indicated an intention to use the Melmedex Modeling Integration
                // but Blocking does not know itself, only Melmedex Modeling knows. This is the key step in the delay loading process.
                if (ShouldForceDelayedLoad(isDocumentValidForProcessing))
                {
                    // Process the command if allowed.
                    _logger.WriteLogEntryLine("UI COMMAND PROCESSED -- INITIALIZATION", 1);

                    // Get the active window and document.
                    IInteractionWindow activeWindow = ActiveWindow;
                    if (activeWindow == null)
                    {
                        return;
                    }

                    // The "as" cast result is dereferenced directly. This relies on the active
                    // window being a host window.
                    Document document = (activeWindow as IHostWindow).Document as Document;
                    if (document == null)
                    {
                        return;
                    }

                    // Disable the wait cursor.
                    using (new SetWaitCursor(false))
                    {
                        // Initialize the model manager.
                        ICyroTra modelManager = InitializeModelManager(document);

                        if (modelManager == null)
                        {
                            return;
                        }

                        // Because the Melmedex document modeler is delay loaded, events such as Disable Blocking that appear
                        // in the Melmedex ribbon need to be added to undo after the Initialize Melmedex Modeler function has executed.
                        // A Post Read action means that it will be added after the one in InitializeModelManager(document)
                        BlockingHelper.PostReadMelmedexModeler(document);

                        // Add a marker for downstream undo commands.
                        modelManager.CreateUndoReference();

                        ReportStatus(modelManager);
                    }
                }
            }
        }
                   

        private void Current_BeforeExecuteCommand(object sender, EventArgs eventArgs)
        {
            ICommand command = OblaLio.UserInterface.Session.Current.CurrentCommand;
            if (command == null)
            {
                return;
            }

            // Setting the flag before these commands run makes the next OnDocumentCompleted return
            // early. Their own command-completed processing then handles the inserted or opened
            // content instead.
            if (command is OblaLio.Commands.InsertFromFileCommand)
            {
                // Disable "hugest hack EVAR".
                _disableDocumentCompleted = true;
            }

            if (command is OblaLio.Commands.InsertManyFilesWrapperCommand)
            {
                // Disable "hugest hack EVAR".
                _disableDocumentCompleted = true;
            }

            if (command is InsertBeamProfileCommand)
            {
                // Disable "hugest hack EVAR".
                _disableDocumentCompleted = true;
            }

            if (command is OpenDesignCommand)
            {
                // Disable "hugest hack EVAR".
                _disableDocumentCompleted = true;
            }
        }
        
        /// <summary>
        /// This method assigns the attribute to the undo step for the model manager and body change trackers so that
        /// undo/redo can be detected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="updatedEventArgs"></param>
        private void Current_OnUpdated(object sender, UpdatedEventArgs updatedEventArgs)
        {
            if (_pendingUndoRedoModelManager == null)
            {
                // Not used for normal operations.
                return;
            }

            IDocument document = _pendingUndoRedoModelManager.Document;
            if (document == null)
            {
                return;
            }

            // Reset the tracker.
            _changeTrackerManager.Reset(document);
            _pendingUndoRedoModelManager = null;
        }

        /// <summary>
        /// Indicates if notification of completed commands should be disabled.
        /// </summary>
        public static Flag DisableCommandCompleted
        {
            get
            {
                return _disableCommandCompleted;
            }
            set
            {
                _disableCommandCompleted = value;
            }
        }

        /// <summary>
        /// Indicates if notification of real time commands such as deep copy should be disabled.
        /// </summary>
        public static Flag DisableModelManagerSave
        {
            get
            {
                return _disableModelManagerSave;
            }
            set
            {
                _disableModelManagerSave = value;
            }
        }

        /// <summary>
        /// Indicates if notification of modeling should be disabled.
        /// </summary>
        public static Flag DisableModelingNotifications
        {
            get
            {
                return _disableModelingNotifications;
            }
            set
            {
                _disableModelingNotifications = value;
            }
        }

        /// <summary>
        /// Indicates if delayed loading is enabled.
        /// </summary>
        public static Flag DelayedLoadEnabled
        {
            get
            {
                return _isDelayLoadEnabled;
            }
            set
            {
                _isDelayLoadEnabled = value;
            }
        }

        #endregion

        #region IMelmedexUndoRedoNotifications Members

        /// <summary>
        /// Handles undo if the modeler is affected.
        /// </summary>
        /// <param name="modelManager">The model manager.</param>
        public void OnUndo(ICyroTra modelManager)
        {
            _pendingUndoRedoModelManager = modelManager;
        }

        /// <summary>
        /// Handles redo if the modeler is affected.
        /// </summary>
        /// <param name="modelManager">The model manager.</param>
        public void OnRedo(ICyroTra modelManager)
        {
            _pendingUndoRedoModelManager = modelManager;
        }

        #endregion

        #region Private Helper Methods

        private static bool IsEnabled()
        {
            bool enableModelingIntegration = IncubatorOptions.MelmedexModelingIntegration;
            bool enableMeshingIntegration = IncubatorOptions.MelmedexMeshingIntegration;

            return MelmedexEnvironment.IsWorkbenchInstalled && (enableModelingIntegration || enableMeshingIntegration);
        }

        /// <summary>
        /// Handles the update of model manager.
        /// </summary>
        /// <param name="command">The command that triggered the event.</param>
        private void UpdateModelManager(ICommand command)
        {
            // Returning here while suppressed keeps synchronizations started from this module's
            // own commands from recursing.
            if (DisableCommandCompleted)
            {
                return;
            }

            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            Document document = (activeWindow as IHostWindow).Document as Document;
            if (document == null)
            {
                return;
            }

            // Determine whether or not to ignore the command.
            if (IsIgnoredCommand(command, document))
            {
                _logger.WriteLogEntryLine("COMMAND IGNORED", 1);
                return;
            }

            ICyroTra modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);
            bool isFollowingInitialize = false;

            // Handle initialization
            if ((modelManager == null) || !modelManager.IsInitialized)
            {
                _logger.WriteLogEntryLine("COMMAND PROCESSED -- INITIALIZATION", 1);
                _logger.WriteLogEntryLine("Document: " + DocManager.Instance.GetDocumentName(document), 2);

                // Initialize the model manager and XMD model file.
                modelManager = InitializeModelManager(document);

                // Trigger Post Read as command is marked as complete
                isFollowingInitialize = true;

                // We have to fire this in case we just created the design.
                // The blocking model Name attribute is needed by the Melmedex Modeler.
                try
                {
                    BlockingHelper.PostReadMelmedexModeler(document);
                }
                catch (Exception ex)
                {
                    // Trace the error.
                    string errorText = "An exception occurred while updating the Melmedex Modeler: " + ex.Message;
                    _logger.WriteLogEntryLine(errorText);
                    _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
                    return;
                }
            }
            // Process Melmedex modeling commands for model synchronization.
            else
            {
                if (ShouldClearStatusMessages(command))
                {
                    modelManager.StatusMessageManager.Clear();
                }

                _logger.WriteLogEntryLine("COMMAND PROCESSED -- SYNCRONIZATION", 1);
                _logger.WriteLogEntryLine("Document: " + DocManager.Instance.GetDocumentName(document), 2);

                SynchronizeModel(modelManager, command, activeWindow);
            }

            // Undo and redo reuse the recorded modeler steps. Adding an action here would put a
            // new step on the undo stack.
            if (!(command is UndoRedoCommand))
            {
                AddModelerUndoAction(modelManager, isFollowingInitialize, command.Name);
            }

            ReportStatus(modelManager);
        }

        /// <summary>
        /// Handles the initialization of model manager.
        /// </summary>
        /// <param name="command">The command that triggered the event.</param>
        private void InitializeModelManager(ICommand command)
        {
            // This mirrors the initialization branch of UpdateModelManager without synchronizing.
            // An already-initialized manager only gets a new undo step.
            if (DisableCommandCompleted)
            {
                return;
            }

            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            Document document = (activeWindow as IHostWindow).Document as Document;
            if (document == null)
            {
                return;
            }

            ICyroTra modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);

            // Handle the initialization of the model manager.
            bool isFollowingInitialize = false;
            if ((modelManager == null) || !modelManager.IsInitialized)
            {
                _logger.WriteLogEntryLine("COMMAND PROCESSED -- INITIALIZATION", 1);
                _logger.WriteLogEntryLine("Document: " + DocManager.Instance.GetDocumentName(document), 2);

                // Initialize the model manager and XMD model file.
                modelManager = InitializeModelManager(document);

                // Trigger Post Read as command is marked as complete
                isFollowingInitialize = true;

                // We have to fire this in case we just created the design.
                // The blocking model Name attribute is needed by the Melmedex Modeler.
                try
                {
                    BlockingHelper.PostReadMelmedexModeler(document);
                }
                catch (Exception ex)
                {
                    // Trace the error.
                    string errorText = "An exception occurred while updating the Melmedex Modeler: " + ex.Message;
                    _logger.WriteLogEntryLine(errorText);
                    _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
                    return;
                }
            }

            AddModelerUndoAction(modelManager, isFollowingInitialize, command.Name);
            ReportStatus(modelManager);
        }

        private ICyroTra InitializeModelManager(Document document)
        {
            // Note: At this point, the document and the document selection reference can be null.

            _changeTrackerManager.StartTracking(document);

            // Work done while initializing must not be treated as a completed user command.
            using (new SetFlag(DisableCommandCompleted, true, true))
            {
                // Retrieve or create a model manager for the document.
                IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(document);
                ICyroTra modelManager = modelingData.DocumentModelManager;
                if (modelManager == null)
                {
                    // Create a model manager.
                    modelManager = MelmedexSessionModelManager.Instance.ModelManagerCore.CreateDocumentModelManager();

                    // Store the model manager in the document's data class.
                    modelingData.DocumentModelManager = modelManager;
                }

                // Pass in the blocking document as the native Melmedex Modeling model manager needs to handle the attributes.
                // If this is an external or embedded call, the blocking document will be undefined. Acquire the root or self document in
                // that scenario.
                IDocument blockingDocument = MelmedexSessionModelManager.Instance.GetRootOrSelf(document, false);

                // Initialize the model manager if necessary.
                modelManager.Initialize(blockingDocument, _changeTrackerManager.GetGroupChangeTracker(document), _meshBodyInformationProvider, _logger);

                OnDocumentInitialized(document, modelManager);

                return modelManager;
            }            
        }

        /// <summary>
        /// Handles forced synchronization.
        /// </summary>
        public void HandleForcedSynchronization()
        {
            if (DisableCommandCompleted)
            {
                return;
            }

            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            Document document = (activeWindow as IHostWindow).Document as Document;
            if (document == null)
            {
                return;
            }

            // Get the model manager.
            ICyroTra modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);
            if (modelManager == null)
            {
                return;
            }

            try
            {
                _logger.WriteLogEntryLine("COMMAND PROCESSED -- FORCED SYNCRONIZATION", 1);
                
                OnStartModelerUpdate(document, modelManager);

                // Save model data to MDB for Workbench.
                modelManager.ForceSynchronization();
                // Passing true selects the "Initialize" label when the manager was resumed. Empty
                // lists are sent because a forced synchronization reports no entity changes.
                AddModelerUndoAction(modelManager, true, "Forced Synch");
                OnEndModelerUpdate(document, modelManager, activeWindow, new List<IEvaluation>(), new List<IEvaluation>(), new List<IEvaluation>());
                ReportStatus(modelManager);
            }
            catch (Exception ex)
            {
                // Trace the error.
                string errorText = "An exception occurred while updating the Melmedex Modeler: " + ex.Message;
                _logger.WriteLogEntryLine(errorText);
                _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
            }
        }

        /// <summary>
        /// Updates the document manager on the first document completed event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="subjectEventArgs">The subject event arguments.</param>
        private void OnDocumentCompleted(object sender, SubjectEventArgs<IDocument> subjectEventArgs)
        {
            // Outside embedded mode the flag is consumed by one call. In embedded mode it stays
            // set, so document-completed events keep being skipped until the next command
            // completes and resets it.
            if (_disableDocumentCompleted)
            {
                if (!ApplicationHelper.Instance.IsEmbedded)
                {
                    // This flag should only be active for one call to this command after a "hugest hack EVAR".
                    _disableDocumentCompleted = false;
                }

                return;
            }

            // Only concrete Document subjects are handled. Other IDocument implementations are
            // skipped.
            Document doc = subjectEventArgs.Subject as Document;
            if (doc == null)
            {
                return;
            }

            // Wait till after the command completed calls for initializing documents.  Updating a document
            // will change the model manager in that document's data class which will results in collection 
            // modification exceptions.
            InvokeHelper.ExecuteOnMainThread(new Task(() => OnDocumentCompletedInternal(doc)));
        }

        private void OnDocumentCompletedInternal(Document doc)
        {
            // Determine if the document is valid for processing before continuing.  Necessary when a 
            // document is closed because this event is sent.
            if (!IsDocumentValidForProcessing(doc))
            {
                return;
            }

            var modelManager = InitializeModelManager(doc);
            // Passing true makes the undo step read "Initialize Melmedex Modeling" when the manager
            // was resumed.
            AddModelerUndoAction(modelManager, true, "Document Completed");
            ReportStatus(modelManager);
        }

        /// <summary>
        /// Determines whether or not a command should be ignored.
        /// </summary>
        /// <param name="command">The command that triggered the event.</param>
        /// <param name="doc">The document to evaluate the ignore command for.</param>
        /// <returns>True if the command should be ignored, false otherwise.</returns>
        private bool IsIgnoredCommand(ICommand command, IDocument doc)
        {
            OpenDocumentCommand ODcommand = command as OpenDocumentCommand;
            if (ODcommand != null)
            {
                // NOTE: DO NOT CALL AddModelerUndoAction from this function as it will be called inside.
                return (ODcommand.Name.ToLower().IndexOf(FileName.OblaLioFileExtension) != -1);
            }
            else if (command is ChangeWindowBackgroundCommand)
            {
                return true;
            }
            else if (command is CloseWindowCommand)
            {
                return true;
            }
            else if ((command != null) && (command.Name.Equals("Update Blocking Geometry")))
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Determines whether OpenDesignCommand executed as part of embedded application and its actual associated with project 
        /// </summary>
        /// <param name="command"></param>
        /// <returns></returns>
        private bool ShouldClearStatusMessages(ICommand command)
        {
            // Status messages are kept only for an OpenDesignCommand inside the embedded
            // application. Every other command clears them before synchronizing.
            return !(ApplicationHelper.Instance.IsEmbedded && command is OpenDesignCommand);
        }
        /// <summary>
        /// Updates persistently stored blocking info when a user opens a design file.  Needs to be 
        /// handled outside the Blocking Post Read event to prevent a crash.
        /// </summary>
        /// <param name="command">The command that triggered the event.</param>
        private void TryUpdateBlockingIfNecessary(ICommand command)
        {
            if (command == null)
            {
                return;
            }

            // The open is recognized either by type or by one of two display names, so scripted
            // and renamed opens also refresh blocking data.
            if (!(command is OpenDocumentCommand) && 
                !(command.Name.Equals("Open Document")) &&
                 !(command.Name.Equals("Script: <i>DocumentOpen.Execute...</i>")))
            {
                return;
            }

            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return;
            }

            Document doc = (activeWindow as IHostWindow).Document as Document;
            if (doc == null)
            {
                return;
            }

            try
            {
                // Update persistently stored blocking radii info on loading of an older SCDOC file.
                BlockingHelper.PostReadMelmedexModeler(doc);

                // Make sure we clean up Named Selections, ensuring we keep them to a one-to-one mapping.
                BlockingHelper.StoreNamedSelectionsOnBlockings(doc);

                // Update the blockings display as the mesh never should show with the solid.
                OblaLio.UserInterface.Session.Current.AppendCommand("Update Blocking", new Task(() => BlockingHelper.UpdateBlockingMeshDisplayIfNecessary(doc)));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Helper method for adding an Melmedex modeler undo step.
        /// </summary>
        /// <param name="modelManager">The model manager.</param>
        /// <param name="isFollowingInitialize">Whether or not the call follows the initialization of a document.</param>
        /// <param name="commandName">Name of the command added to undo manager</param>
        private void AddModelerUndoAction(ICyroTra modelManager, bool isFollowingInitialize, string commandName)
        {
            // The modeler commands started below complete like user commands. Suppressing
            // command-completed processing here keeps them from triggering another
            // synchronization.
            using (new SetFlag(DisableCommandCompleted, true, true))
            {
                IMelmedexModelingUndoReference undoReference = null;
                try
                {
                    // Regenerate the undo reference information.
                    undoReference = modelManager.CreateUndoReference();

                    // A null reference means nothing changed for undo. In that case no command is
                    // started and no EndCommand is queued.
                    if (undoReference != null)
                    {
                        _logger.WriteLogEntryLine("New undo reference was created.");

                        // Trigger Post Read / High Fidelity watchers call for the saved undo step so shouldn't appear in undo after the save step
                        OblaLio.UserInterface.Session.Current.StartCommand(isFollowingInitialize && modelManager.WasResumed ? "Initialize Melmedex Modeling" : "Update Melmedex Modeling", false, false, false);

                        // Insert the undo action.
                        IUndoAction modelerUndoAction = new MelmedexModelingUndoAction(undoReference, modelManager, this, commandName);
                        OblaLio.UserInterface.Session.Current.AddUndoAction(modelerUndoAction);

                        // Causes the Undo Mark to be placed after the SA-3 watcher calls start and ends.
                        var document = (OblaLio.UserInterface.InteractionWindow.ActiveWindow as IHostWindow).Document;
                        // Taking the mark here places it after the watcher start/end calls
                        // triggered by the command above.
                        UndoHelper.GetUndoMark(document);

                        // Required to make the undo operation work.
                        OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();

                        // Signal that the model has been modified.
                        modelManager.SignalModelModified();
                    }
                }
                catch (Exception ex)
                {
                    // Trace the error.
                    string errorText = "An exception occurred while registering an undo mark for the Melmedex Modeler: " + ex.Message;
                    _logger.WriteLogEntryLine(errorText);
                    _logger.WriteLogEntryLine(Debug.FormatExceptionDebugOutput(ex));
                }
                finally
                {
                    // EndCommand is paired with StartCommand through the same non-null check, and
                    // is marshalled to the main thread even after an exception.
                    if (undoReference != null)
                    {
                        InvokeHelper.ExecuteOnMainThread(new Task(() => OblaLio.UserInterface.Session.Current.EndCommand(true, false)));
                    }
                }
            }
        }

        /// <summary>
        /// Handles model synchronization.
        /// </summary>
        /// <param name="modelManager">The model manager.</param>
        /// <param name="command">The command.</param>
        /// <param name="window">The active window.</param>
        private void SynchronizeModel(ICyroTra modelManager, ICommand command, IInteractionWindow window)
        {
            // Determine the changes.
            MelmedexDetectedChanges detectedChanges = _changeTrackerManager.GetChanges(modelManager.Document);

            // Translate the detected changes into those that are to send to the modeler.
            MelmedexUpdateRequestProcessor.MelmedexUpdateChangeInfo changeInfo = MelmedexUpdateRequestProcessor.ProcessUpdateData(command, detectedChanges);

            // Trace changes.
            _logger.WriteLogEntryLine("\nChange Info: ", 1);
            _logger.WriteLogEntryLine("Added Entities: " + changeInfo.AddedEntities.Count, 2);
            _logger.WriteLogEntryLine("Changed Entities: " + changeInfo.ChangedEntities.Count, 2);
            _logger.WriteLogEntryLine("Deleted Entities: " + changeInfo.DeletedEntities.Count, 2);

            // Handlers are notified before and after the update, and both notifications receive
            // the same entity lists.
            OnStartModelerUpdate(modelManager.Document, modelManager);

            // Update the model.
            modelManager.Update(changeInfo.AddedEntities, changeInfo.ChangedEntities, changeInfo.DeletedEntities, changeInfo.UpdateHint);

            OnEndModelerUpdate(modelManager.Document, modelManager, window, changeInfo.AddedEntities, changeInfo.ChangedEntities, changeInfo.DeletedEntities);
        }

        /// <summary>
        /// Handles a closed document.
        /// </summary>
        /// <param name="command">The command that triggered the event.</param>
        private void HandleClosedDocument(ICommand command)
        {
        }
        
        /// <summary>
        /// Determines if acclaim needs to do an initialize when there is no model manager.
        /// </summary>
        /// <returns>True if initialization is necessary, false otherwise.</returns>
        public bool IsActiveDocumentWithBlockingButNoModelManager()
        {
            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return false;
            }

            IDocument doc = (activeWindow as IHostWindow).Document;
            IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(doc);
            // The active document counts when it has a block modeler but no initialized manager.
            if (modelingData.DocumentBlockModeler != null)
            {
                if (modelingData.DocumentModelManager == null || !modelingData.DocumentModelManager.IsInitialized)
                {
                    return true;
                }
            }

            // Related documents are checked too, skipping self-relationships. One such document is
            // enough to return true.
            foreach (DocumentRelationship dr in doc.Relationships)
            {
                Document childDoc = dr.Target as Document;
                if (childDoc != null)
                {
                    if (childDoc != doc)
                    {
                        modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(childDoc);
                        if (modelingData.DocumentBlockModeler != null)
                        {
                            if (modelingData.DocumentModelManager == null || !modelingData.DocumentModelManager.IsInitialized)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines if acclaim needs to do an update of the model based on the validity of the document being processed.
        /// </summary>
        /// <returns>True if updating is necessary, false otherwise.</returns>
        public bool IsActiveDocumentValidForProcessing()
        {
            // Get the document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return false;
            }            

            return IsDocumentValidForProcessing((activeWindow as IHostWindow).Document);
        }

        /// <summary>
        /// Determines if acclaim needs to do an update of the mode based on the validity of the document being processed.
        /// </summary>
        /// <param name="document">The document to determine validity for.</param>
        /// <returns>True if updating is necessary, false otherwise.</returns>
        public bool IsDocumentValidForProcessing(IDocument document)
        {
            // Without delayed loading, every document is valid.
            if (!_isDelayLoadEnabled)
            {
                return true;
            }

            // Get the document modeling data.
            IModelingData modelingData = MelmedexSessionModelManager.Instance.GetDocModelingData(document);
            // A document that already has a manager, even an uninitialized one, stays valid.
            if (modelingData.DocumentModelManager != null)
            {
                return true;
            }

            // By default, the document may be invalid but we need to determine if documents contain modeling so we can delay load documents.
            bool modelingIsEnabled = false;

            // Otherwise validity rests entirely on the delayed-load handler. A missing handler
            // makes the document invalid.
            if (_isDelayLoadEnabled && _delayedModelingHandler != null)
            {
                modelingIsEnabled = _delayedModelingHandler.IsModelingEnabled(document);
            }

            return modelingIsEnabled;
        }

        /// <summary>
        /// This method determines whether trigger modeling initialization on next opportunity.  Essentially it
        /// is the mechanism that determines what enters the delay loading process.  This is not necessarily
        /// when it runs though.
        /// </summary>
        /// <param name="isDocumentValidForProcessing">Overall load flag.</param>
        /// <returns>Whether to delay load initialization.</returns>
        private bool ShouldForceDelayedLoad(bool isDocumentValidForProcessing)
        {
            if (!_isDelayLoadEnabled)
            {
                // Delayed loading is disabled.
                return false;
            }

            if (!isDocumentValidForProcessing)
            {
                return false;
            }

            // Get the active window and document.
            IInteractionWindow activeWindow = ActiveWindow;
            if (activeWindow == null)
            {
                return false;
            }

            ICyroTra modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager((activeWindow as IHostWindow).Document);
            bool modelManagerIsInitialized = modelManager != null && modelManager.IsInitialized;

            // Force delayed loading if the document is valid for processing and modeling has not been activated.
            return isDocumentValidForProcessing && !modelManagerIsInitialized;
        }

        /// <summary>
        /// Helper method to handle the Enable Modeling Delay Load command. It enables 
        /// the document for further delay loading and intializes the model manager if needed.
        /// </summary>
        public bool HandleEnableModelDelayLoading()
        {
            // Get the active window and document.
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            if (activeWindow == null)
            {
                return false;
            }

            Document document = (activeWindow as IHostWindow).Document as Document;

            if (document == null)
            {
                return false;
            }

            // The document is marked valid first, so later commands on it pass
            // IsDocumentValidForProcessing.
            _delayedModelingHandler.SetValidityForDocument(document, true);

            ICyroTra modelManager = MelmedexSessionModelManager.Instance.GetDocModelManager(document);

            if (modelManager == null || (!modelManager.IsInitialized))
            {
                _logger.WriteLogEntryLine("COMMAND PROCESSED -- INITIALIZATION", 1);
                _logger.WriteLogEntryLine("Document: " + DocManager.Instance.GetDocumentName(document), 2);

                // Initialize the model manager.
                modelManager = InitializeModelManager(document);
                // As in the UI-command path, only an undo reference is created. No undo step is
                // recorded for this initialization.
                modelManager.CreateUndoReference();
                return true;
            }

            // Returns false when the manager was already initialized. Validity is still set in
            // that case.
            return false;
        }

        /// <summary>
        /// Reports the model manager status.
        /// </summary>
        /// <param name="modelManager">The model manager.</param>
        private void ReportStatus(ICyroTra modelManager)
        {
            IMelmedexStatusMessageManager messageManager = modelManager.StatusMessageManager;

            // The header is written when any message exists, even if all of them turn out to be
            // suppressed.
            if (messageManager.Messages.Count > 0)
            {
                _logger.WriteLogEntryLine("\nUpdate Status:", 1);
                _logger.WriteLogEntryLine("==================================\n", 1);
            }

            // Messages are reported in the order errors, warnings, information. Suppressed
            // messages are neither logged nor queued.
            foreach (IMelmedexStatusMessage error in messageManager.ErrorMessages)
            {
                if (!error.Suppressed)
                {
                    _logger.WriteLogEntryLine("ERROR: " + error.Text);
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(error.Text, StatusMessageType.Error);
                }
            }

            foreach (IMelmedexStatusMessage warning in messageManager.WarningMessages)
            {
                if (!warning.Suppressed)
                {
                    _logger.WriteLogEntryLine("WARNING: " + warning.Text);
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(warning.Text, StatusMessageType.Warning);
                }
            }

            foreach (IMelmedexStatusMessage information in messageManager.InformationMessages)
            {
                if (!information.Suppressed)
                {
                    _logger.WriteLogEntryLine("INFORMATION: " + information.Text);
                    OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(information.Text, StatusMessageType.Information);
                }
            }
        }

        #endregion

        #region IMelmedexModelingNotifications Members

        /// <summary>
        /// Handles the OnDocumentInitialized event.
        /// </summary>
        /// <param name="document">The document that was initialized.</param>
        /// <param name="modelManager">The model manager that was initialized</param>
        public void OnDocumentInitialized(IDocument document, ICyroTra modelManager)
        {
            if (DisableModelingNotifications)
            {
                return;
            }

            // Loop over the handlers and send the notification.
            foreach (IMelmedexModelingNotifications modelManagerHandler in _modelingNotificationHandlers)
            {
                // Null entries are skipped. Handlers are called in registration order.
                if (modelManagerHandler != null)
                {
                    modelManagerHandler.OnDocumentInitialized(document, modelManager);
                }
            }
        }

        /// <summary>
        /// Handles the OnStartCommandCompleted event.
        /// </summary>
        /// <param name="command">The command that was executed.</param>
        public void OnStartCommandCompleted(ICommand command)
        {
            // While notifications are disabled, handlers miss the event entirely. Nothing is
            // queued for later.
            if (DisableModelingNotifications)
            {
                return;
            }

            // Loop over the handlers and send the notification.
            foreach (IMelmedexModelingNotifications modelManagerHandler in _modelingNotificationHandlers)
            {
                if (modelManagerHandler != null)
                {
                    modelManagerHandler.OnStartCommandCompleted(command);
                }
            }
        }

        /// <summary>
        /// Handles the OnStartModelerUpdate event.
        /// </summary>
        /// <param name="document">The document being updated.</param>
        /// <param name="modelManager">The model manager being updated.</param>
        public void OnStartModelerUpdate(IDocument document, ICyroTra modelManager)
        {
            if (DisableModelingNotifications)
            {
                return;
            }

            // Loop over the handlers and send the notification.
            foreach (IMelmedexModelingNotifications modelManagerHandler in _modelingNotificationHandlers)
            {
                if (modelManagerHandler != null)
                {
                    modelManagerHandler.OnStartModelerUpdate(document, modelManager);
                }
            }
        }

        /// <summary>
        /// Handles the OnEndModelerUpdate event.
        /// </summary>
        /// <param name="document">The document that was updated.</param>
        /// <param name="modelManager">The model manager that was updated</param>
        /// <param name="window">The active window.</param>
        /// <param name="addedEntities">The entities that were added.</param>
        /// <param name="changedEntities">The entities that were changed</param>
        /// <param name="deletedEntities">The entities that were deleted.</param>
        public void OnEndModelerUpdate(IDocument document, ICyroTra modelManager, IInteractionWindow window, List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities)
        {
            if (DisableModelingNotifications)
            {
                return;
            }

            // Loop over the handlers and send the notification.
            foreach (IMelmedexModelingNotifications modelManagerHandler in _modelingNotificationHandlers)
            {
                if (modelManagerHandler != null)
                {
                    modelManagerHandler.OnEndModelerUpdate(document, modelManager, window, addedEntities, changedEntities, deletedEntities);
                }
            }
        }

        #endregion
        private class UndoRedoCommand : Melmedex.HistoryTracking.Commands.EmptyCommand
        {
            public UndoRedoCommand() : base("UndoRedo") { }
        }
    }
}
