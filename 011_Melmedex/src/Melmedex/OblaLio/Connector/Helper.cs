/*
 * Connects a remote Workbench process to the host modeler. Helper receives a callback object,
 * attaches to one document at a time, and forwards that document's events, parameter values, save
 * requests and state changes to the callback. SetDocument subscribes the static document, session,
 * command and feature-track events when a document is attached and unsubscribes them when it is
 * detached, so these handlers run only while a document is attached. Parameters flow both ways:
 * session changes push created, renamed, changed and removed groups and replay parameters out with
 * unit codes, while UpdateParameters and UpdateParameters2 write incoming values back and then
 * regenerate dependent volume extractions and enclosures. Requests to import, open, save or change
 * units run inside write blocks, and the modified, sessionChangedSinceDocOpened and geometry-cell
 * flags decide when a save happens and when a state change is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using OblaLio.Api.V23;

using OblaLio.Collections;
using Application = OblaLio.Api.V23.Application;
using Document = OblaLio.Api.V23.Document;
using Image = System.Drawing.Image;
using Point = System.Drawing.Point;
using Trace = System.Diagnostics.Trace;
using Path = System.IO.Path;
using ValueType = OblaLio.Api.V23.ValueType;
using Names = OblaLio.Names;
using PathHelper = OblaLio.PathHelper;
using Extensibility = OblaLio.Api.V23.Extensibility;
using Unsupported = OblaLio.Api.V23.Unsupported.Application;
using ToolMelmedexMethods = OblaLio.Api.V23.Unsupported.Internal.MelmedexMethods;
using ToolJournalMethods = OblaLio.Api.V23.Unsupported.JournalMethods;
using FeatureTrackCommandCompleteEventArgs = OblaLio.Api.V23.Unsupported.Internal.FeatureTrackCommandCompleteEventArgs;
using FeatureTrackMessageEventArgs = OblaLio.Api.V23.Unsupported.Internal.FeatureTrackMessageEventArgs;
using FeatureTrackMessageType = OblaLio.Api.V23.Unsupported.Internal.FeatureTrackMessageType;
using Melmedex.OblaLio.Connector.Properties;

namespace Melmedex.OblaLio.Connector
{
#pragma warning disable CS1591

    /// <summary>
    /// This class is instantiated in an application domain on our machine.  It is passed
    /// to the workbench plugin so that it can request functionality from OblaLio.  
    /// This class in turn uses the callback object to provide callbacks to workbench.
    /// </summary>
    class Helper : MarshalByRefObject, IHelper
    {
        /// <summary>
        /// Command names compared in Application_SessionChanged against the session-change name
        /// after it is made invariant. ForceRetessellation and SetBodyTessellation are checked
        /// against the raw name in IsAllowed instead, and ModelerModeChange is compared with the
        /// name of an executed command.
        /// </summary>
        static String OpenDocumentChange = "Open Document";
        static String EditBeamProfileChange = "Edit Beam Profile";
        static String ObjectVisibilityChange = "Change Object Visibility";
        static String SuppressedObjectsHide = "Hide all suppressed objects";
        static String SuppressedObjectsShow = "Show all suppressed objects";
        static String ClipWithPlane = "Clip With Plane";
        static String TransferAssembly = "TransferAssembly";
        static String ModelerModeChange = "Ami.Connect";   // Add-in - Modeler Mode
        static String SectionPlaneMove = "Move 0 objects";
        static String ColorChange = "Modify Color";
        static String OpacityChange = "Modify Opacity";

        static String RenderingStyle = "Set Rendering Style";
        static String ChangeUnits = "Change Units";
        /// <summary>
        /// The four layer entries end in a colon and are matched with Contains rather than
        /// equality, so a session name that holds one of these texts plus further characters is
        /// still recognised.
        /// </summary>
        static String SetLayerLinestyle = "Set Line Style of Layer:";
        static String SetLayerLineweight = "Set Lineweight of Layer:";
        static String SetLayerColor = "Set Color of Layer:";
        static String SetLayerVisibility = "Modify Visibility of Layer:";
        static String SetStyle = "Set Style";
        static String ForceRetessellation = "SetForceRetessellation";
        static String SetBodyTessellation = "Change Tessellation Quality";

        /// <summary>
        /// Receives every notification this class sends. It is used without a null check anywhere,
        /// so the constructor needs a real object.
        /// </summary>
        private readonly ICallback callback;
        /// <summary>
        /// The one attached document, or null when detached. IsConnected, the event filters and
        /// most public methods read it, and only SetDocument assigns it.
        /// </summary>
        private Document doc;
        /// <summary>
        /// Set by edits, imports, replay-parameter applies and attaching to a file that is already
        /// open; cleared after each save. SaveAndDisconnect passes it to onCloseSC and saves when
        /// it is true, and GetNeedSaving reports it as 1 or 0.
        /// </summary>
        private bool modified = false;
        /// <summary>
        /// Set from the callback side through SetGeometryCellUpdating and
        /// SetGeometryCellRefreshing. While either flag is true, SetState reports nothing.
        /// </summary>
        private bool geomCellUpdating = false;
        private bool geomCellRefreshing = false;
        private string systemId;
        private string systemName;
        private string uniqueSystemName;
        /// <summary>
        /// Process ID supplied by SetFrameworkPID. While it is 0, UpdateWorkbenchButton does
        /// nothing.
        /// </summary>
        private int workbenchProcessId;
        /// <summary>
        /// False from the start of OpenSCDOC until the document is open, so states reported while
        /// opening are dropped. Many session changes set it to true, and so does the end of
        /// OpenSCDOC.
        /// </summary>
        private bool sessionChangedSinceDocOpened;

        /// <summary>
        /// Allows client code to give feedback to customer about whether debug features work.
        /// </summary>
        public Boolean BetaOptions { get; set; }
        /// <summary>
        /// for use with Import Attach Feature dialog
        /// </summary>
        public Boolean AdoptWBUnits { get; set; }

        /// <summary>
        /// Defaults for new documents. CacheNewDocUnitSettings captures them before
        /// AdoptWorkbenchLengthUnit overwrites them, and ResetNewDocUnitSettings writes them back.
        /// </summary>
        private MetricUnits newDocMetricUnits;
        private ImperialUnits newDocImperialUnits;
        private UnitsSystemType newDocUnitSystem;

        // created here so that "callback" can be correctly passed in.
        private readonly RemoteKeyDictionary<Group, string> groupToName = new RemoteKeyDictionary<Group, string>();
        /// <summary>
        /// IDs of replay parameters already announced to the callback. SyncReplayParameters adds
        /// and removes entries, and UpdateParameters2 walks this set to push read-only values.
        /// </summary>
        private readonly ISet<String> replayParameterIds = new HashSet<String>();
        /// <summary>
        /// The last name reported for each replay parameter ID. It is used to report a removal
        /// under the old name and to detect renames.
        /// </summary>
        private readonly Dictionary<String, String> replayParameterIdToNameMap = new Dictionary<String, String>();

        /// <summary>
        /// Snapshots of update states taken at the start of each UpdateParameters or
        /// UpdateParameters2 task. ApplyVolumeExtractions and ApplyEnclosureAspects compare current
        /// states against them to decide which aspects need regenerating.
        /// </summary>
        private Dictionary<IDesignBody, UpdateState> _standardBodyStates;
        private Dictionary<IBeam, UpdateState> _beamBodyStates;
        private Dictionary<IDesignMesh, UpdateState> _meshBodyStates;
        private Dictionary<IComponent, UpdateState> _componentStates;
        private List<IDesignBody> _extractionBodies;
        private List<IDesignBody> _enclosureBodies;

        /// <summary>
        /// When false, SaveAndDisconnect, SaveDocument and the closed-document path of
        /// Application_SessionChanged skip their callback calls; detaching still happens.
        /// </summary>
        private bool allowCallbacks = true;
        /// <summary>
        /// Set through SetNeedSaving. When false, closing neither asks the callback for a path nor
        /// saves.
        /// </summary>
        private bool saveChanges = true;

        /// <summary>
        /// True only while SetState is inside its body. SetState and DoSave both return early while
        /// it is set, so a callback raised during onStateChange cannot nest another report or start
        /// a save.
        /// </summary>
        private bool _executingSetState;
        /// <summary>
        /// SetState uses it to replace a requested state of 0, and GetModelerState returns it,
        /// giving 0 while it is null.
        /// </summary>
        private int? _lastFeatureTrackState;

        /// <summary>
        /// Stores the callback. When the callback is a MarshalByRefObject it is also registered
        /// with the shared sponsor; any other callback object is kept without registration.
        /// </summary>
        public Helper(ICallback callback)
        {
            this.callback = callback;

            MarshalByRefObject marshalByRefObject = callback as MarshalByRefObject;
            if (marshalByRefObject != null)
            {
                // Register with the sponsor to keep this side of the channel alive.
                Sponsor.Instance.Register(marshalByRefObject);
            }
        }

        /// <summary>
        /// Switches the attached document. The old document is detached and all its event
        /// subscriptions are removed before the new ones are added; because these events are
        /// static, skipping the removal would leave a second copy of each handler running after a
        /// switch. The new document is kept alive and its handlers are attached before
        /// AttachWorkbenchToDocument runs. The field is assigned last, so the title-bar, button and
        /// menu refreshes see the new value. Passing null only detaches.
        /// </summary>
        private void SetDocument(Document doc)
        {
            // unhook as source of events
            if (this.doc != null)
            {
                // A failure while detaching from the old document is swallowed, so the keep-alive
                // release and the unsubscribe steps below still run.
                try
                {
                    ToolMelmedexMethods.DeAttachWorkbenchToDocument(this.doc);
                }
                catch 
                {
                    // exception thrown on shutdown from the ROTDATA_LIB.  Ignore it.
                }

                // Removes the strong reference to the closed document, allowing the document
                // to be garbage collected.
                this.doc.KeepAlive(false);

                Document.DocumentOpened -= Document_DocumentOpened;
                Document.DocumentCloseAgreed -= Document_DocumentCloseAgreed;
                Document.DocumentCloseProposed -= DocumentOnDocumentCloseProposed;
                Application.SessionChanged -= Application_SessionChanged;
                ToolMelmedexMethods.FeatureTrackCommandComplete -= MelmedexMethodsOnFeatureTrackCommandComplete;
                Application.ExitProposed -= Application_ExitProposed;
                Command.CommandExecuted -= Command_OnCommandExecuted;
                ToolMelmedexMethods.FeatureTrackMessage -= FeatureTrackMessage;
            }

            // hook as source of events
            if (doc != null)
            {
                // Adds a strong reference to the document so that it is not collected while attached.
                doc.KeepAlive(true);

                Document.DocumentOpened += Document_DocumentOpened;
                Document.DocumentCloseAgreed += Document_DocumentCloseAgreed;
                Document.DocumentCloseProposed += DocumentOnDocumentCloseProposed;
                Application.SessionChanged += Application_SessionChanged;
                Application.ExitProposed += Application_ExitProposed;
                Command.CommandExecuted += Command_OnCommandExecuted;
                ToolMelmedexMethods.FeatureTrackCommandComplete += MelmedexMethodsOnFeatureTrackCommandComplete;
                ToolMelmedexMethods.FeatureTrackMessage += FeatureTrackMessage;

                // It is important that the event handlers to be established before this method is called.
                ToolMelmedexMethods.AttachWorkbenchToDocument(doc);
            }

            this.doc = doc;
            // These refreshes read doc, so they must follow the assignment. With null they clear
            // the title prefix, send PID 0 and restore the normal Save command.
            UpdateTitleBar();
            UpdateWorkbenchButton();
            ModifyFileMenu();
        }

        /// <summary>
        /// Before the attached document closes, its feature track is run to the end. Close
        /// proposals for other documents are ignored. The cancel status is never changed, so the
        /// close goes ahead.
        /// </summary>
        private void DocumentOnDocumentCloseProposed(object sender, SubjectEventArgs<Document> args, CancelStatus status)
        {
            if (args.Subject == doc)
            {
                ToolMelmedexMethods.FeatureTrackRunToEnd(doc);
            }
        }

        /// <summary>
        /// After each tracked command, maps the attached document's feature-track state to a
        /// modeler state and reports it through SetState. Any other feature-track state raises
        /// ArgumentOutOfRangeException from inside the event handler. With no document attached,
        /// nothing happens.
        /// </summary>
        private void MelmedexMethodsOnFeatureTrackCommandComplete(object sender, FeatureTrackCommandCompleteEventArgs e)
        {
            if (doc != null)
            {
                switch (doc.GetFeatureTrackState())
                {
                    case FeatureTrackState.fsObsolete:
                        SetState(3);
                        break;
                    case FeatureTrackState.fsUpdated:
                        SetState((int)ModelerState.eSaved);
                        break;
                    case FeatureTrackState.fsProcessed:
                        SetState((int)ModelerState.eRefreshButton);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <summary>
        /// Provides the MELMEDEX Workbench add-in with the process ID of the running Workbench instance,
        /// or 0 if no document is attached.
        /// </summary>
        private void UpdateWorkbenchButton()
        {
            // Until SetFrameworkPID supplies a nonzero ID there is nothing to send, so attach and
            // detach calls made earlier have no effect on the add-in.
            if (workbenchProcessId == 0)
            {
                return;
            }

            // The null-conditional call skips the update when no add-in instance is returned. A
            // detached helper sends 0 rather than the stored ID.
            SyreNor.PluginAddin addin = Extensibility.AddIn.GetInstance<SyreNor.PluginAddin>();
            addin?.SetWorkbenchProcessId(doc != null ? workbenchProcessId : 0);
        }

        /// <summary>
        /// Moves Ctrl+S between two commands according to IsConnected, so only one of them holds
        /// the shortcut at a time. When connected, the standard Save is hidden and has no shortcut,
        /// and the project-save command gets Ctrl+S. When detached, Save is visible with Ctrl+S and
        /// the project-save command has none. A command that is not found is skipped.
        /// </summary>
        private void ModifyFileMenu()
        {
            var saveCommand = Command.GetCommand("Save");
            if (saveCommand != null)
            {
                // If we're open for editing from Workbench we don't want the normal
                // Save command to be visible (the Melmedex File>Save menu item is there
                // instead).  If we are standalone we want Ctrl+S.
                saveCommand.IsVisible = !IsConnected;
                saveCommand.Shortcuts = IsConnected ? new Keys[0] : new Keys[] { Keys.S | Keys.Control };
            }

            // If we're open for editing from Workbench we want Ctrl+S to map to the project save.
            var saveProjectCommand = Command.GetCommand("Melmedex.22.2.SaveProject");
            if (saveProjectCommand != null)
            {
                saveProjectCommand.Shortcuts = IsConnected
                                ? new[] { Keys.S | Keys.Control } : new Keys[0];
            }
        }

        /// <summary>
        /// True exactly while a document is attached. ModifyFileMenu uses it to choose which
        /// command owns Ctrl+S.
        /// </summary>
        public bool IsConnected => doc != null;

        /// <summary>
        /// Classifies each session change. Ignored names return early, and appearance, visibility
        /// and clipping changes only mark the document modified. Anything else either detaches,
        /// when the document no longer has a window, or marks the document modified, reports
        /// eMustResolve, refreshes tabs and parameters, and then reports eSaved. The order of
        /// checks matters, because a later check never sees a name on which an earlier check
        /// returned.
        /// </summary>
        private void Application_SessionChanged(object sender, SessionChangedEventArgs e)
        {
            // Process only the events we want
            if (!IsAllowed(e))
            {
                return;
            }

            // Get the common name representation
            string commandName = e.Name;
            string invariantName;
            // The comparisons below use the invariant command name when one is returned, otherwise
            // the raw event name.
            if (ToolMelmedexMethods.TryGetInvariantCommandName(commandName, out invariantName))
            {
                commandName = invariantName;
            }

            // Beam-profile edits return before any flag is set, so they neither mark the document
            // modified nor count as a session change.
            if (commandName == EditBeamProfileChange)
            {
                return;
            }

            if (commandName == ObjectVisibilityChange)
            {
                modified = true;
                sessionChangedSinceDocOpened = true;
                return;
            }

            // These names are dropped before sessionChangedSinceDocOpened is set, so they leave
            // both flags untouched.
            if (commandName == TransferAssembly || commandName == SectionPlaneMove ||     // Move Sketch Plane
                (commandName == SuppressedObjectsHide || commandName == SuppressedObjectsShow))
            {
                return;
            }

            // Every name that reaches this point, except the open step itself, counts as a session
            // change, and that is what later lets SetState send its reports.
            if (commandName != OpenDocumentChange)
            {
                sessionChangedSinceDocOpened = true;
            }

            if (commandName == OpacityChange ||
                commandName == ColorChange ||
                commandName == RenderingStyle ||
                commandName == ChangeUnits ||
                commandName == SetStyle)
            {
                modified = true;
                sessionChangedSinceDocOpened = true;
                return;
            }

            // Layer changes return after the session flag above has been set but without setting
            // modified, so on their own they do not cause a save on close.
            if (commandName.Contains(SetLayerLinestyle) ||
                commandName.Contains(SetLayerLineweight) ||
                commandName.Contains(SetLayerColor) ||
                commandName.Contains(SetLayerVisibility))
            {
                return; 
            }

            if (commandName == ClipWithPlane)
            {
                // Setting the modified flag ensures that when we exit
                // we save the project, because that's how the clipping plane is persisted.
                modified = true;
                sessionChangedSinceDocOpened = true;
                return;
            }

            // When no window shows the document any more, the change is treated as its close: the
            // exit is logged if callbacks are allowed, and the helper detaches without reporting a
            // state.
            if (DocumentIsClosed(doc))
            {
                if (allowCallbacks)
                {
                    callback.onLogSCExit();
                }

                SetDocument(null);
                return;
            }

            // An ordinary edit. eMustResolve is reported first, then tabs and the parameter set
            // are refreshed with unit codes, and eSaved is reported once the callback has the new
            // parameters. Both reports still pass through the filters in SetState.
            modified = true;
            SetState((int)ModelerState.eMustResolve);
            UpdateWindowTabs();

            UpdateParametersSetWithUnits();

            SetState((int)ModelerState.eSaved);
        }

        /// <summary>
        /// Passes only changes that added an undo step, plus the two tessellation names, which are
        /// compared on the raw, untranslated name. All other events are dropped before
        /// Application_SessionChanged does any work.
        /// </summary>
        private static bool IsAllowed(SessionChangedEventArgs e)
        {
            return e.UndoStepAdded || e.Name == ForceRetessellation || e.Name == SetBodyTessellation;
        }

        /// <summary>
        /// Forwards toggles of the modeler-mode command: checked after execution reports enabled,
        /// unchecked reports disabled. Any other executed command is ignored.
        /// </summary>
        private void Command_OnCommandExecuted(object sender, SubjectEventArgs<Command> subjectEventArgs)
        {
            if (subjectEventArgs.Subject.Name == ModelerModeChange)
            {
                if (subjectEventArgs.Subject.IsChecked)
                {
                    callback.onModelingModeEnabled();
                }
                else
                {
                    callback.onModelingModeDisabled();
                }
            }
        }

        /// <summary>
        /// Reports a modeler state to the callback. A report is sent only when neither
        /// geometry-cell flag is set and either a session change has happened since the document
        /// was opened or newDoc is true. For example, OpenSCDOC clears sessionChangedSinceDocOpened
        /// before attaching, so the eSaved from AttachToDocument is dropped, while FileNew passes
        /// newDoc and is reported without any edit, unless a geometry-cell flag is set.
        /// </summary>
        private void SetState(int state, bool newDoc = false)
        {
            // Guard against re-entrant state updates raised while a state change is being reported.
            if (_executingSetState)
            {
                return;
            }

            try
            {
                _executingSetState = true;

                // we should take any existing FeatureTrackState and use that as the current state that
                // we report up.
                if (state == 0)
                {
                    // A state of 0 takes _lastFeatureTrackState when that has a value. When it is
                    // null, 0 is reported unchanged.
                    state = _lastFeatureTrackState ?? state;
                }

                if ((!geomCellUpdating && !geomCellRefreshing) && (sessionChangedSinceDocOpened || newDoc))
                {
                    callback.onStateChange(state);
                }
            }
            finally
            {
                // The finally block clears the guard even when the callback throws, so later
                // reports are not blocked for good.
                _executingSetState = false;
            }
        }

        /// <summary>
        /// True when no open window shows the document. With no windows at all, All returns true,
        /// so the document counts as closed.
        /// </summary>
        private static bool DocumentIsClosed(Document doc)
        {
            return Window.AllWindows.All(window => window.Document != doc);
        }

        /// <summary>
        /// True when any dimension group or replay parameter has been reported to the callback.
        /// </summary>
        public bool HasParameters => (groupToName.Count > 0) || (replayParameterIds.Count > 0);

        /// <summary>
        /// True only when there is an active window and it shows the attached document; with no
        /// active window the result is false.
        /// </summary>
        public bool DocumentIsActive
        {
            get
            {
                Window window = Window.ActiveWindow;
                return null != window && window.Document == doc;
            }
        }

        private static String ParameterPrefix
        {
            get 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Pushes the current value of every tracked dimension group, converted to user units,
        /// without unit codes. The document is activated first because values are converted with
        /// the active window's units. A group that no longer yields a dimension value is reported
        /// as removed. The selection is cleared at the end. Needs an attached document that has at
        /// least one window.
        /// </summary>
        public void UpdateParameterValues()
        {
            ActivateDocument();

            Window window = Window.ActiveWindow;
            _ = ParameterPrefix;
            foreach (KeyValuePair<Group, string> entry in groupToName)
            {
                double value;
                DimensionType dimensionType;
                if (entry.Key.TryGetDimensionValue(out value, out dimensionType))
                {
                    // The stored value is multiplied by the window's factor for its dimension
                    // type. With a length factor of 1000, for instance, a stored 0.025 is sent as
                    // 25.
                    callback.onParameterChanged(entry.Value, value * ConversionToUserUnits(window, dimensionType));
                }
                else
                {
                    callback.onParameterRemoved(entry.Value);
                }
            }

            CleanWindow();
        }

        /// <summary>
        /// Runs the Select command and then empties the active window's selection; does nothing
        /// when there is no active window. It is called at the end of parameter updates and after
        /// opening or attaching a document.
        /// </summary>
        private void CleanWindow()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            Command.Execute("Select");
            window.SceneContext.Selection = EmptyCollection<IDocObject>.Default;
        }

        /// <summary>
        /// Reconciles the attached document's replay parameters with those already announced. IDs
        /// that vanished from the document are reported as removed under their last known name. New
        /// IDs are announced with their converted value, unit code and read-only flag, and known
        /// IDs are checked for renames against the stored name. Needs doc to be non-null; with no
        /// active window it only builds the lookup and returns.
        /// </summary>
        private void SyncReplayParameters()
        {
            // Snapshot of the document's current IDs, with each parameter looked up by ID. IDs
            // whose lookup returns null are left out of the map and are skipped by the loops
            // below.
            HashSet<String> workbenchDocReplayParameterIds = new HashSet<String>(doc.ReplayParameterIds);
            Dictionary<String, ReplayParameter> nameToReplayParameters = new Dictionary<String, ReplayParameter>();
            foreach (String id in workbenchDocReplayParameterIds)
            {
                if (doc.GetReplayParameterById(id) != null)
                {
                    nameToReplayParameters[id] = doc.GetReplayParameterById(id);
                }
            }

            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            // The difference is turned into a list first because the loop removes entries from
            // replayParameterIds while walking it.
            List<String> replayParameterIdsToRemove = replayParameterIds.Except(workbenchDocReplayParameterIds).ToList();
            foreach (String parameterId in replayParameterIdsToRemove)
            {
                // An ID without a stored name stays in replayParameterIds and is not reported.
                if (replayParameterIdToNameMap.TryGetValue(parameterId, out String parameterName))
                {
                    replayParameterIdToNameMap.Remove(parameterId);
                    replayParameterIds.Remove(parameterId);
                    callback.onParameterRemoved(parameterName);
                }
            }

            foreach (String id in workbenchDocReplayParameterIds)
            {
                nameToReplayParameters.TryGetValue(id, out ReplayParameter replayParameter);
                if (replayParameter != null)
                {
                    // First sight of this ID. The name is recorded before the callback is told,
                    // and ConvertSCUnitsToWorkbench scales the value in place so that the value
                    // sent matches its unit code.
                    if (!replayParameterIds.Contains(id))
                    {
                        replayParameterIdToNameMap[id] = replayParameter.Name;
                        replayParameterIds.Add(id);
                        bool found;
                        double parameterValue = replayParameter.GetValue(out found);
                        
                        int wbDimensionType;
                        int workbenchUnit = ConvertSCUnitsToWorkbench(window, replayParameter.Type, ref parameterValue, out wbDimensionType);
                        callback.onParameterCreated2(replayParameter.Name, parameterValue, wbDimensionType, workbenchUnit, /*makeReadOnly*/ replayParameter.IsReadonly ? (int)TrinaryState.True : (int)TrinaryState.False);
                    }
                    else
                    {
                        if (!replayParameterIdToNameMap.TryGetValue(id, out String oldParameterName))
                        {
                            // If the name doesn't exist yet, create it
                            replayParameterIdToNameMap[id] = replayParameter.Name;
                        }

                        if (oldParameterName != replayParameter.Name)
                        {
                            // It's been renamed!
                            replayParameterIdToNameMap[id] = replayParameter.Name;
                            callback.onParameterRenamed(oldParameterName, replayParameter.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the reported parameter set without unit codes; used when attaching. It acts
        /// only when the active window shows the attached document's main part. Replay parameters
        /// are synced first, then deleted groups are reported as removed, then window groups are
        /// added or checked for renames.
        /// </summary>
        private void UpdateParamSet()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (window.Document != doc)
            {
                return;
            }

            // Ensure that we're not in a drawing or something, which would mean
            // that Window.ActiveWindow.Groups contains groups that don't really exist in
            // the part.

            if ((object)window.Scene != doc.MainPart)
            {
                return;
            }

            // Deal with new replay parameters

            SyncReplayParameters();

            // Deal with deleted parameter groups

            using (DictionaryModifier<Group, string> modifier = groupToName.GetModifier())
            {
                // Removals go through the modifier obtained from groupToName instead of through
                // the dictionary being enumerated.
                foreach (KeyValuePair<Group, string> entry in groupToName)
                {
                    if (entry.Key.IsDeleted)
                    {
                        modifier.Remove(entry.Key);
                        callback.onParameterRemoved(entry.Value);
                    }
                }
            }

            // Deal with new or changed parameter groups

            String prefix = ParameterPrefix;

            foreach (Group parameter in window.Groups)
            {
                String name = parameter.Name;
                if (name.StartsWith(prefix))
                {
                    double value;
                    DimensionType dimensionType;
                    // A group is added only when it is untracked and yields a dimension value; a
                    // group without a value is ignored until it has one.
                    if (!groupToName.ContainsKey(parameter) && parameter.TryGetDimensionValue(out value, out dimensionType))
                    {
                        groupToName[parameter] = name;
                        callback.onParameterCreated(name, value * ConversionToUserUnits(window, dimensionType));
                    }

                    // This runs for new and existing groups alike. A group added just above has
                    // the same old and new name, so no rename is reported for it.
                    if (groupToName.ContainsKey(parameter))
                    {
                        string oldName = groupToName[parameter];
                        string newName = parameter.Name;
                        if (oldName != newName)
                        {
                            groupToName[parameter] = newName;
                            callback.onParameterRenamed(oldName, newName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Factor from stored values to the window's user units for a dimension type: distances use
        /// the length factor, angles the angle factor, and dimensionless or other types use 1.0.
        /// Outgoing values are multiplied by it and incoming values divided, so with a length
        /// factor of 100 a stored 0.3 goes out as 30, and an incoming 30 comes back as 0.3.
        /// </summary>
        static private double ConversionToUserUnits(Window window, DimensionType type)
        {
            switch (type)
            {
                case DimensionType.DistanceOnEdge:
                case DimensionType.DistanceOnSketchAxis:
                case DimensionType.DistanceFromPoint:
                    return window.Units.Length.ConversionFactor;
                case DimensionType.AngleBetweenAxes:
                    return window.Units.Angle.ConversionFactor;
                case DimensionType.DimensionlessValue:
                    return 1.0;
                default:
                    return 1.0;
            }
        }
        
        /// <summary>
        /// Pushes every replay parameter value and every tracked group value with its Workbench
        /// dimension type and unit code. Replay parameters go first, and groups without a value are
        /// reported as removed. As in UpdateParameterValues, the document is activated first and
        /// the selection is cleared afterwards.
        /// </summary>
        public void UpdateParameterValuesWithUnits()
        {
            ActivateDocument();

            Window window = Window.ActiveWindow;
            _ = ParameterPrefix;

            UpdateReplayParameterValues();

            foreach (KeyValuePair<Group, string> entry in groupToName)
            {
                double parameterValue;
                DimensionType dimensionType;
                if (entry.Key.TryGetDimensionValue(out parameterValue, out dimensionType))
                {
                    int workbenchDimensionType;
                    // The value is scaled in place, so parameterValue holds the user-unit value
                    // that matches workbenchUnit when it is sent.
                    int workbenchUnit = ConvertSCUnitsToWorkbench(window, dimensionType, ref parameterValue, out workbenchDimensionType);
                    callback.onParameterChanged2(entry.Value, parameterValue, workbenchDimensionType, workbenchUnit,
                        /*makeReadOnly=false*/ (int)TrinaryState.False);
                }
                else
                {
                    callback.onParameterRemoved(entry.Value);
                }
            }

            CleanWindow();
        }

        /// <summary>
        /// Sends every replay parameter in the document with its converted value, unit code and
        /// read-only flag. A parameter whose read-only state changed is removed and created again
        /// rather than changed. Nothing is sent when there is no active window.
        /// </summary>
        private void UpdateReplayParameterValues()
        {
            HashSet<String> workbenchDocReplayParameterIds = new HashSet<String>(doc.ReplayParameterIds);
            Dictionary<String, ReplayParameter> nameToReplayParameters = new Dictionary<String, ReplayParameter>();
            foreach (String id in workbenchDocReplayParameterIds)
            {
                if (doc.GetReplayParameterById(id) != null)
                {
                    nameToReplayParameters[id] = doc.GetReplayParameterById(id);
                }
            }

            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            foreach (KeyValuePair<String, ReplayParameter> entry in nameToReplayParameters)
            {
                _ = entry.Key;
                ReplayParameter replayParameter = entry.Value;

                if (replayParameter != null)
                {
                    bool wereViewingColumnsChanged = replayParameter.GetReadonlyChanged();
                    bool found;
                    double parameterValue = replayParameter.GetValue(out found);

                    int wbDimensionType;
                    int workbenchUnit = ConvertSCUnitsToWorkbench(window, replayParameter.Type, ref parameterValue, out wbDimensionType);

                    // When the read-only state changed, the parameter is removed and re-created.
                    if (wereViewingColumnsChanged)
                    {
                        callback.onParameterRemoved(replayParameter.Name);
                        callback.onParameterCreated2(replayParameter.Name, parameterValue,
                            wbDimensionType, workbenchUnit, replayParameter.IsReadonly ? (int)TrinaryState.True : (int)TrinaryState.False);
                    }
                    else
                    {
                        callback.onParameterChanged2(replayParameter.Name, parameterValue, wbDimensionType, workbenchUnit,
                            /*makeReadOnly*/replayParameter.IsReadonly ? (int)TrinaryState.True : (int)TrinaryState.False);
                    }
                }
            }
        }


        /// <summary>
        /// Performs the same reconciliation as UpdateParamSet but announces new groups with
        /// onParameterCreated2, carrying the Workbench dimension type and unit code.
        /// Application_SessionChanged calls it after every ordinary edit. The same gate applies:
        /// the active window must show the attached document's main part.
        /// </summary>
        private void UpdateParametersSetWithUnits()
        {
            Window window = Window.ActiveWindow;
            if (window == null)
            {
                return;
            }

            if (window.Document != doc)
            {
                return;
            }

            if ((object)window.Scene != doc.MainPart)
            {
                return;
            }

            // Deal with new replay parameters

            SyncReplayParameters();

            // Deal with deleted parameter groups

            using (DictionaryModifier<Group, string> modifier = groupToName.GetModifier())
            {
                foreach (KeyValuePair<Group, string> entry in groupToName)
                {
                    if (entry.Key.IsDeleted)
                    {
                        modifier.Remove(entry.Key);
                        callback.onParameterRemoved(entry.Value);
                    }
                }
            }

            // Deal with new or changed parameter groups

            String prefix = ParameterPrefix;

            // A null Groups collection skips adding and renaming; removals above have already been
            // reported by then.
            if (window.Groups != null)
            {
                foreach (Group parameter in window.Groups)
                {
                    String name = parameter.Name;
                    if (name.StartsWith(prefix))
                    {
                        if (!groupToName.ContainsKey(parameter))
                        {
                            double parameterValue;
                            DimensionType dimensionType;
                            // Only groups that yield a dimension value are tracked. The value is
                            // scaled in place before being sent, and a new group is never
                            // announced as read-only.
                            if (parameter.TryGetDimensionValue(out parameterValue, out dimensionType))
                            {
                                groupToName[parameter] = name;
                                int workbenchDimensionType;
                                int workbenchUnit = ConvertSCUnitsToWorkbench(window, dimensionType, ref parameterValue, out workbenchDimensionType);
                                callback.onParameterCreated2(name, parameterValue, workbenchDimensionType, workbenchUnit, (int)TrinaryState.False);
                            }
                        }
                        else
                        {
                            string oldName = groupToName[parameter];
                            string newName = parameter.Name;
                            if (oldName != newName)
                            {
                                groupToName[parameter] = newName;
                                callback.onParameterRenamed(oldName, newName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the Workbench parameter type and unit code for a dimension type, and scales
        /// parameterValue into the matching user unit. Distances go through GetLengthUnits and
        /// angles through GetAngularUnits. Dimensionless and other types keep their value and get
        /// type Others and the NotProceed unit code.
        /// </summary>
        private static int ConvertSCUnitsToWorkbench(Window window, DimensionType type, ref double parameterValue, out int wbDimensionType)
        {
            wbDimensionType = (int)WB2ParameterType.WB2PT_Others;
            int workbenchUnit;

            switch (type)
            {
                case DimensionType.DistanceOnEdge:
                case DimensionType.DistanceOnSketchAxis:
                case DimensionType.DistanceFromPoint:
                    wbDimensionType = (int)WB2ParameterType.WB2PT_Length;
                    workbenchUnit = GetLengthUnits(window, ref parameterValue);
                    break;
                case DimensionType.AngleBetweenAxes:
                    wbDimensionType = (int)WB2ParameterType.WB2PT_Angular;
                    workbenchUnit = GetAngularUnits(window, ref parameterValue);
                    break;
                case DimensionType.DimensionlessValue:
                    wbDimensionType = (int)WB2ParameterType.WB2PT_Others;
                    workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
                    break;
                default:
                    workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
                    break;
            }

            return workbenchUnit;
        }

        /// <summary>
        /// Scales a stored length by the window's length factor and returns the Workbench code for
        /// the active unit. Nanometre values are divided by 1000 and sent as micrometres, and
        /// microinch values are divided by 1,000,000 and sent as inches; for example, a scaled 2500
        /// nm goes out as 2.5 and a scaled 500000 microinch as 0.5. Any other unit or unit system
        /// returns NotProceed and leaves the value unscaled.
        /// </summary>
        private static int GetLengthUnits(Window window, ref double parameterValue)
        {
            int workbenchUnit;
            if (window.Units.ActiveUnitsSystem == UnitsSystemType.Metric)
            {
                switch (window.Units.MetricUnits.Length)
                {
                    case MetricLengthUnit.Meter:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_Meter;
                        break;
                    case MetricLengthUnit.Centimeter:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_CMeter;
                        break;
                    case MetricLengthUnit.Millimeter:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_MMeter;
                        break;
                    case MetricLengthUnit.Micrometer:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_MicroM;
                        break;
                    case MetricLengthUnit.Nanometer:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor) / 1000; 
                        workbenchUnit = (int)WB2UnitsType.WB2UT_MicroM;
                        break;
                    default:
                        workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
                        break;
                }
            }
            else if (window.Units.ActiveUnitsSystem == UnitsSystemType.Imperial)
            {
                switch (window.Units.ImperialUnits.Length)
                {
                    case ImperialLengthUnit.Mile:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_Mile;
                        break;
                    case ImperialLengthUnit.Feet:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_Foot;
                        break;
                    case ImperialLengthUnit.Inch:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor);
                        workbenchUnit = (int)WB2UnitsType.WB2UT_Inch;
                        break;
                    case ImperialLengthUnit.Microinch:
                        parameterValue = parameterValue * (window.Units.Length.ConversionFactor) / 1000000;
                        workbenchUnit = (int)WB2UnitsType.WB2UT_Inch;
                        break;
                    default:
                        workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
                        break;
                }
            }
            else
            {
                workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
            }
            return workbenchUnit;
        }

        /// <summary>
        /// Scales an angle by the window's angle factor. The unit comes from the metric settings
        /// when metric is active and from the imperial settings otherwise. Radians are labelled
        /// Radian; degrees, gradians and revolutions are all labelled Degree after scaling. Any
        /// other unit returns NotProceed with the value unchanged.
        /// </summary>
        private static int GetAngularUnits(Window window, ref double parameterValue)
        {
            int workbenchUnit;
            var angle = window.Units.ActiveUnitsSystem == UnitsSystemType.Metric ?
                window.Units.MetricUnits.Angle : window.Units.ImperialUnits.Angle;

            switch (angle)
            {
                case AngleUnit.Radian:
                    parameterValue = parameterValue * (window.Units.Angle.ConversionFactor);
                    workbenchUnit = (int)WB2UnitsType.WB2UT_Radian;
                    break;
                case AngleUnit.Degree:
                case AngleUnit.Gradian:
                case AngleUnit.Revolution:
                    parameterValue = parameterValue * (window.Units.Angle.ConversionFactor);
                    workbenchUnit = (int)WB2UnitsType.WB2UT_Degree;
                    break;
                default:
                    workbenchUnit = (int)WB2UnitsType.WB2UT_NotProceed;
                    break;
            }
            return workbenchUnit;
        }

        /// <summary>
        /// Labels every window of the attached document with one shared tab command that shows
        /// uniqueSystemName. The command is looked up by a fixed name and is created with its image
        /// only the first time; its text is reset on each call. Nothing happens without a document
        /// or a system name.
        /// </summary>
        private void UpdateWindowTabs()
        {
            if (doc == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(uniqueSystemName))
            {
                return;
            }

            string uniqueName = "Melmedex.23.1.DocumentTab";
            Command command = Command.GetCommand(uniqueName);
            if (command == null)
            {
                command = Command.Create(uniqueName);
                command.Image = Resources.MelmedexLogoSmall;
            }
            command.Text = uniqueSystemName;

            foreach (Window window in Window.GetWindows(doc))
            {
                window.Command = command;
            }
        }

        /// <summary>
        /// The exit proposal is never cancelled. This handler is subscribed only while a document
        /// is attached, so doc is set when it runs.
        /// </summary>
        private void Application_ExitProposed(object sender, EventArgs args, CancelStatus status)
        {
            // Process everything that is pending before saving.
            ToolMelmedexMethods.FeatureTrackRunToEnd(doc);
            SaveAndDisconnect();
        }

        /// <summary>
        /// Forwards feature-track errors and warnings to the callback with a fixed prefix. Any
        /// other message type raises ArgumentOutOfRangeException from the handler.
        /// </summary>
        void FeatureTrackMessage(object sender, FeatureTrackMessageEventArgs args)
        {
            switch (args.Type)
            {
                case FeatureTrackMessageType.Error:
                    callback.PostSCErrorMessage("OblaLio: " + args.Message);
                    break;
                case FeatureTrackMessageType.Warning:
                    callback.PostSCWarningMessage("OblaLio: " + args.Message);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Re-attaches to a newly opened document only when the attached document no longer has a
        /// window. While the attached document is still shown, opening other documents leaves the
        /// attachment alone.
        /// </summary>
        private void Document_DocumentOpened(object sender, SubjectEventArgs<Document> args)
        {
            if (doc != null && DocumentIsClosed(doc))
            {
                Document document = args.Subject;
                if (document != null)
                {
                    SetDocument(document);
                }
            }
        }

        /// <summary>
        /// Once the close of the attached document is agreed, it is saved if needed and detached.
        /// Closes of other documents are ignored.
        /// </summary>
        private void Document_DocumentCloseAgreed(object sender, SubjectEventArgs<Document> args)
        {
            if (args.Subject == doc)
            {
                SaveAndDisconnect();
            }
        }

        /// <summary>
        /// Called when the workbench document is closed, it sends the save path up to workbench before invoking the file save.
        /// </summary>
        private void SaveAndDisconnect()
        {
            // With callbacks disallowed, nothing is sent or saved and the helper only detaches.
            // With saving disabled, the exit is still logged but onCloseSC is not called.
            if (allowCallbacks)
            {
                if (saveChanges)
                {
                    // The callback learns whether the document was modified and returns the path
                    // to save to. An unmodified document is still saved when the file kind
                    // changes: for example, a document at part.scdocx, a returned path of
                    // part.scdoc and OBLALIO_MODE unset.
                    string path = callback.onCloseSC(modified);

                    if (modified || PSModeSwitched(path))
                    {
                        // we want to save even when not modified if the file format has to change
                        SaveDocument(path);
                    }
                }

                callback.onLogSCExit();
            }
            SetDocument(null);
        }

        /// <summary>
        /// With OBLALIO_MODE unset or "1", a switch counts only from .scdocx on disk to a .scdoc
        /// target. With "2" it counts only the other way. Any other value never counts as a switch.
        /// </summary>
        private bool PSModeSwitched(string pathToSave)
        {
            string psMode = Environment.GetEnvironmentVariable("OBLALIO_MODE");

            if (string.IsNullOrEmpty(psMode) || psMode == "1")
            {
                // EndsWith is case-sensitive here, and a name ending in .scdocx does not end in
                // .scdoc, so each test matches only its own extension. Because doc.Path is read, a
                // document must be attached.
                if (doc.Path.EndsWith(".scdocx") && pathToSave.EndsWith(".scdoc"))
                {
                    return true;
                }
            }
            else if (psMode == "2" && doc.Path.EndsWith(".scdoc") && pathToSave.EndsWith(".scdocx"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Saves the attached document to path inside a write block. Referenced documents are first
        /// given paths in an otherDocs folder beside path, so for proj/a.scdoc they go into
        /// proj/otherDocs. After the write block, the callback is told the path if callbacks are
        /// allowed, and modified is cleared even when they are not.
        /// </summary>
        private void SaveDocument(string path)
        {
            WriteBlock.ExecuteTask("Save Changes", new Task(() =>
            {
                SetDocumentPaths(Path.Combine(System.IO.Path.GetDirectoryName(path), "otherDocs"),
                    doc.GetReferencedDocuments(true));
                doc.SaveAs(path);
            }));

            if (allowCallbacks)
            {
                callback.onFileSave(path);
            }

            modified = false;
        }

        // Give each part a unique file path relative to the document's path,
        // since these will be used for saving subparts of the document.
        private static void SetDocumentPaths(string folder, ICollection<Document> docs)
        {
            // Three passes fill docToName so that names are reserved in priority order. Documents
            // already in folder keep their file names first, documents saved elsewhere are moved
            // in next, and never-saved documents are named after their main part last. Each later
            // name is made unique against every name taken so far, and the directory comparison
            // ignores case.
            var docToName = new Dictionary<Document, string>(docs.Count);
            foreach (var doc in docs)
            {
                // Determine which part files have been saved at the correct relative location
                string path = doc.Path;
                if (!string.IsNullOrEmpty(path) && string.Compare(Path.GetDirectoryName(path), folder, true) == 0)
                {
                    docToName[doc] = Path.GetFileNameWithoutExtension(path);
                }
            }

            foreach (var doc in docs)
            {
                if (!docToName.ContainsKey(doc))
                {
                    // Explicitly force everything we haven't seen into the correct path,
                    // to avoid bug 32726 as much as possible, where the otherDocs directory
                    // doesn't exist next to our main file.
                    string path = doc.Path;
                    if (!string.IsNullOrEmpty(path))
                    {
                        string name = System.IO.Path.GetFileNameWithoutExtension(path);
                        // Two moved documents that are both named bracket cannot end up with the
                        // same name: the second gets a different name from GetUniqueName because
                        // the first is already in docToName.
                        name = Names.GetUniqueName(docToName.Values, name);
                        doc.Path = Path.Combine(folder, name);
                        doc.IsModified = true;
                        docToName[doc] = name;
                    }
                }
            }

            foreach (var doc in docs)
            {
                if (!docToName.ContainsKey(doc))
                {
                    // Any part files not saved yet will be saved according to the name of their main part.
                    string name = PathHelper.GetValidFileName(doc.MainPart.Name);
                    name = Names.GetUniqueName(docToName.Values, name);
                    doc.Path = Path.Combine(folder, name);
                    doc.IsModified = true;
                    docToName[doc] = name;
                }
            }
        }

        public void SaveProject()
        {
            callback.onSaveProject();
        }

        public void ActivateOblaLio()
        {
            Application.BringToFront();
        }

        /// <summary>
        /// Controls whether the save, close and exit paths call back; see allowCallbacks.
        /// </summary>
        public void AllowCallBacks(Boolean allow)
        {
            allowCallbacks = allow;
        }

        /// <summary>
        /// While either geometry-cell flag is true, SetState sends nothing.
        /// </summary>
        public void SetGeometryCellUpdating(Boolean isGeomCellUpdating)
        {
            geomCellUpdating = isGeomCellUpdating;
        }

        public void SetProjectName(string projName)
        {
        }

        /// <summary>
        /// Ignores a repeated name. A new name is passed to ToolMelmedexMethods and the window tabs
        /// are relabelled at once.
        /// </summary>
        public void SetUniqueSystemName(string sysName)
        {
            if (uniqueSystemName == sysName)
            {
                return;
            }

            uniqueSystemName = sysName;
            ToolMelmedexMethods.SetSystemName(sysName);
            UpdateWindowTabs();
        }

        /// <summary>
        /// Stores the Workbench process ID and pushes it to the add-in straight away, so an ID set
        /// after attaching still reaches it.
        /// </summary>
        public void SetFrameworkPID(int fwPID)
        {
            workbenchProcessId = fwPID;
            UpdateWorkbenchButton();
        }

        public void SetProjectSavedStatus(int savedStatus)
        {
        }

        public void SetGeometryCellRefreshing(Boolean isGeomCellRefreshing)
        {
            geomCellRefreshing = isGeomCellRefreshing;
        }

        public void PublishParameters()
        {
        }

        /// <summary>
        /// Translates the project's length and angle units from the callback into host units.
        /// Metric, metre, inch and degree are the defaults. Centimetre, millimetre and micrometre
        /// stay metric, inch and foot switch the system to imperial, and kilometre, nanometre or
        /// any unknown code keep the metre default. Only radian and degree change the angle.
        /// </summary>
        private void GetWorkbenchLengthUnit(out MetricLengthUnit metricLength, out ImperialLengthUnit imperialLength, out UnitsSystemType unitSystemType, out AngleUnit angleUnit)
        {
            metricLength = MetricLengthUnit.Meter;
            imperialLength = ImperialLengthUnit.Inch;
            unitSystemType = UnitsSystemType.Metric;
            int workbenchLengthUnit = callback.GetProjectLengthUnit();
            switch (workbenchLengthUnit)
            {
                case (int)WB2UnitsType.WB2UT_Meter:
                    metricLength = MetricLengthUnit.Meter;
                    break;
                case (int)WB2UnitsType.WB2UT_CMeter:
                    metricLength = MetricLengthUnit.Centimeter;
                    break;
                case (int)WB2UnitsType.WB2UT_MMeter:
                    metricLength = MetricLengthUnit.Millimeter;
                    break;
                case (int)WB2UnitsType.WB2UT_MicroM:
                    metricLength = MetricLengthUnit.Micrometer;
                    break;
                case (int)WB2UnitsType.WB2UT_Inch:
                    unitSystemType = UnitsSystemType.Imperial;
                    imperialLength = ImperialLengthUnit.Inch;
                    break;
                case (int)WB2UnitsType.WB2UT_Foot:
                    unitSystemType = UnitsSystemType.Imperial;
                    imperialLength = ImperialLengthUnit.Feet;
                    break;
                case (int)WB2UnitsType.WB2UT_KMeter:
                case (int)WB2UnitsType.WB2UT_NanoM:
                default:
                    break;
            }

            angleUnit = AngleUnit.Degree;
            int workbenchAngleUnit = callback.GetProjectAngleUnit();
            switch (workbenchAngleUnit)
            {
                case (int)WB2AngularUnitType.WB2AUT_RADIAN:
                    angleUnit = AngleUnit.Radian;
                    break;
                case (int)WB2AngularUnitType.WB2AUT_DEGREE:
                    angleUnit = AngleUnit.Degree;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Captures the current new-document unit defaults into the newDoc fields so that
        /// ResetNewDocUnitSettings can restore them.
        /// </summary>
        private void CacheNewDocUnitSettings(Units units)
        {
            newDocMetricUnits = ToolMelmedexMethods.GetNewDocumentMetricUnits();
            newDocImperialUnits = ToolMelmedexMethods.GetNewDocumentImperialUnits();
            newDocUnitSystem = ToolMelmedexMethods.GetNewDocumentUnitsSystem();
        }

        /// <summary>
        /// When AdoptWBUnits is on, replaces the new-document unit defaults with the project's
        /// units; AttachToGeometry calls this before importing and calls ResetNewDocUnitSettings
        /// afterwards. The old defaults are cached first. Mass is fixed to kilogram or pound-mass,
        /// as the callback supplies no mass unit. Needs an active window for its Units object, and
        /// a failure inside the write block is only traced.
        /// </summary>
        private void AdoptWorkbenchLengthUnit()
        {
            if (!AdoptWBUnits)
            {
                return;
            }

            Window window = Window.ActiveWindow;
            CacheNewDocUnitSettings(window.Units);

            GetWorkbenchLengthUnit(out MetricLengthUnit metricLength, out ImperialLengthUnit imperialLength, out UnitsSystemType unitSystemType, out AngleUnit angleUnit);

            Units tempUnits = window.Units;
            try
            {
                WriteBlock.ExecuteTask("Setting WB2 units to All new documents", new Task(() =>
                {
                    if (unitSystemType == UnitsSystemType.Metric)
                    {
                        ToolMelmedexMethods.SetNewDocumentUnitsSystem(tempUnits, UnitsSystemType.Metric);
                        ToolMelmedexMethods.SetNewDocumentMetricUnits(tempUnits, new MetricUnits(metricLength, MetricMassUnit.Kilogram, angleUnit));
                    }
                    else
                    {
                        ToolMelmedexMethods.SetNewDocumentUnitsSystem(tempUnits, UnitsSystemType.Imperial);
                        ToolMelmedexMethods.SetNewDocumentImperialUnits(tempUnits, new ImperialUnits(imperialLength, ImperialMassUnit.PoundMass /*default*/, angleUnit));
                    }
                }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to set Units of WB2 to All new documents: " + ex.Message);
            }
        }

        /// <summary>
        /// Restores the defaults cached by AdoptWorkbenchLengthUnit. It relies on that method
        /// having run earlier in the same AttachToGeometry call, because the cached fields are not
        /// set anywhere else. Failures are traced and swallowed.
        /// </summary>
        private void ResetNewDocUnitSettings()
        {
            if (!AdoptWBUnits)
            {
                return;
            }

            Window window = Window.ActiveWindow;
            Units tempUnits = window.Units;
            try
            {
                WriteBlock.ExecuteTask("re-setting new document units", new Task(() =>
                {
                    if (newDocUnitSystem == UnitsSystemType.Metric)
                    {
                        ToolMelmedexMethods.SetNewDocumentUnitsSystem(tempUnits, UnitsSystemType.Metric);
                        ToolMelmedexMethods.SetNewDocumentMetricUnits(tempUnits, newDocMetricUnits);
                    }
                    else
                    {
                        ToolMelmedexMethods.SetNewDocumentUnitsSystem(tempUnits, UnitsSystemType.Imperial);
                        ToolMelmedexMethods.SetNewDocumentImperialUnits(tempUnits, newDocImperialUnits);
                    }
                }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to reset new document units: " + ex.Message);
            }
        }

        /// <summary>
        /// Handles an import request. A plugin name equal to GetPlugInInstance re-attaches to the
        /// active window's document; otherwise a non-empty file is imported. Success marks the
        /// document modified and reports eMustResolve with newDoc, so the report is sent even
        /// without a session change; failure forwards the import status messages instead.
        /// New-document units are adopted before either path and restored after it. Returns 0 on
        /// success and -1 otherwise.
        /// </summary>
        public int AttachToGeometry(string strFileName, string plugInName, int importAttachOption)
        {
            AdoptWorkbenchLengthUnit();

            bool success = false;

            // With a matching plugin name but no active window, success stays false and the file
            // name is not tried.
            if (plugInName != null && plugInName == GetPlugInInstance())
            {
                // if the workbench GUI was open when OblaLio initiated a connection,
                // it may need to re-attach without importing a new file or accessing
                // any other document

                Window window = Window.ActiveWindow;
                if (window != null)
                {
                    AttachToDocument(window.Document);
                    success = true;
                }
            }
            else if (!string.IsNullOrEmpty(strFileName))
            {
                success = OpenDocument("Import File", strFileName);
            }

            if (success)
            {
                modified = true; // we want to resave if the part is imported
                SetState((int)ModelerState.eMustResolve, true);
            }
            else
            {
                ProcessImportStatusMessages();
            }

            ResetNewDocUnitSettings();

            return  success ? 0 : -1;
        }

        /// <summary>
        /// Opens a document file or re-attaches to it. sessionChangedSinceDocOpened is false while
        /// attaching, so states reported on the way are dropped. A file already shown in a window
        /// is attached as it is and marked modified, while a newly opened file starts unmodified.
        /// Returns -1 when opening fails, leaving the session flag false, and 0 otherwise.
        /// </summary>
        public int OpenSCDOC(string strSCDOCFile)
        {
            sessionChangedSinceDocOpened = false;

            Document scDoc = Document.GetDocument(strSCDOCFile);
            if (scDoc != null && Window.GetWindows(scDoc).Count > 0)
            {
                // already open
                AttachToDocument(scDoc);

                modified = true;
            }
            else
            {
                if (!OpenDocument("Open Document", strSCDOCFile))
                {
                    return -1;
                }
                modified = false;
            }

            sessionChangedSinceDocOpened = true;
            return 0;
        }

        /// <summary>
        /// Attaches in this order: events and UI, then tabs and the parameter set, then the
        /// selection is cleared. eSaved is reported last, but it is dropped while OpenSCDOC has the
        /// session flag cleared.
        /// </summary>
        private void AttachToDocument(Document doc)
        {
            SetDocument(doc);
            UpdateWindowTabs();
            UpdateParamSet();
            CleanWindow();
            SetState((int)ModelerState.eSaved);   // already attaching to what is on disk
        }

        /// <summary>
        /// Opens path with import options built from the callback's geometry-cell preferences,
        /// inside a write block that is not tracked. On success the first window's document becomes
        /// the attached one and the selection is cleared. Returns false when there are no user
        /// options or when ArgumentException or InvalidOperationException is thrown; other
        /// exceptions propagate.
        /// </summary>
        private bool OpenDocument(string commandText, string path)
        {
            bool success = false;
            global::OblaLio.Api.V23.Unsupported.Internal.WriteBlock.ExecuteWithoutTracking(commandText, new Task(() =>
            {
                try
                {
                    ImportOptions options = Application.UserOptions != null ?
                        Application.UserOptions.Import : null;

                    if(options == null)
                    { 
                        return;
                    }

                    // Each preference string is dereferenced below by CompareTo, so every lookup
                    // must return a value. A boolean preference is on only when it equals True
                    // exactly, with the same case.
                    string geomImportSolidBodies = callback.GetGeometryCellPreference("GeometryImportSolidBodies");
                    string geomImportSurfaceBodies = callback.GetGeometryCellPreference("GeometryImportSurfaceBodies");
                    string geomImportLineBodies = callback.GetGeometryCellPreference("GeometryImportLineBodies");
                    string geomImportAttributes = callback.GetGeometryCellPreference("GeometryImportCadAttributes");
                    string geomImportAttributesFilter = callback.GetGeometryCellPreference("GeometryImportCadAttributesFilter");
                    string geomImportNamedSelections = callback.GetGeometryCellPreference("GeometryImportNamedSelections");
                    string geomImportNamedSelectionsFilter = callback.GetGeometryCellPreference("GeometryImportNamedSelectionsFilter");
                    string geomImportParameters = callback.GetGeometryCellPreference("GeometryImportParameters");
                    string geomImportParametersFilter = callback.GetGeometryCellPreference("GeometryImportParametersFilter");
                    string geomImportMaterialProperties = callback.GetGeometryCellPreference("GeometryImportMaterialProperties");
                    string geomImportAnalysisType = callback.GetGeometryCellPreference("GeometryImportAnalysisType");
                    string geomImportCadAssociativity = callback.GetGeometryCellPreference("GeometryImportCadAssociativity");
                    string geomImportCoordinateSystems = callback.GetGeometryCellPreference("GeometryImportCoordinateSystems");
                    string geomImportCoordinateSystemsFilter = callback.GetGeometryCellPreference("GeometryImportCoordinateSystemsFilter");
                    string geomImportWorkPoints = callback.GetGeometryCellPreference("GeometryImportWorkPoints");
                    string geomImportSavePartFile = callback.GetGeometryCellPreference("GeometryImportSavePartFile");
                    string geomImportImportUsingInstances = callback.GetGeometryCellPreference("GeometryImportImportUsingInstances");
                    string geomImportSmartUpdate = callback.GetGeometryCellPreference("GeometryImportSmartUpdate");
                    string geomImportDecomposeDisjointFaces = callback.GetGeometryCellPreference("GeometryImportDecomposeDisjointFaces");
                    string geomImportMixedResolutionOption = callback.GetGeometryCellPreference("GeometryImportMixedResolutionOption");

                    bool isWbDataMining = false;
                    string realPath = path;
                    // Paths that ToolMelmedexMethods reports as needing part-manager import are
                    // rewritten before opening: a || separator is replaced by a fixed marker, and
                    // a path starting with %UGMGR gets .prt appended. Other paths are checked for
                    // the .agdb and .pmdb extensions without regard to case, so part.AGDB also
                    // sets isWbDataMining.
                    if (!string.IsNullOrEmpty(path))
                    {
                        if (ToolMelmedexMethods.DoesFileRequiresPartManagerImportDueToSpecialChars(path))
                        {
                            if (path.Contains("||"))
                            {
                                realPath = path.Replace("||", "::MelmedexSCAddinWindchill::");
                            }
                            else if (path.StartsWith("%UGMGR"))
                            {
                                realPath += ".prt";
                            }
                        }
                        else
                        {
                            string ext = Path.GetExtension(path);
                            if (ext != null && (ext.Equals(".agdb", StringComparison.CurrentCultureIgnoreCase) || ext.Equals(".pmdb", StringComparison.CurrentCultureIgnoreCase)))
                            {
                                isWbDataMining = true;
                            }
                        }
                    }

                    // For those data files every import switch is forced on and every filter is
                    // cleared, whatever the preferences say. Decomposing disjoint faces is the one
                    // switch that comes from its preference alone.
                    options.Workbench.ImportSolidBodies = (geomImportSolidBodies.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportSurfaceBodies = (geomImportSurfaceBodies.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportLineBodies = (geomImportLineBodies.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportAttributes = (geomImportAttributes.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportAttributeKey = isWbDataMining ? "" : geomImportAttributesFilter;
                    options.Workbench.ImportParameterKey = isWbDataMining ? "" : geomImportParametersFilter;
                    options.Workbench.ImportNamedSelections = (geomImportNamedSelections.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportNamedSelectionKey = isWbDataMining ? "" : geomImportNamedSelectionsFilter;
                    options.Workbench.ImportMaterialProperties = (geomImportMaterialProperties.CompareTo("True") == 0 || isWbDataMining);
                    // Only the exact string eAnalysisType_3D selects 3D; any other value,
                    // including an empty one, gives 2D.
                    options.Workbench.ImportAnalysisType = (geomImportAnalysisType.CompareTo("eAnalysisType_3D") == 0)
                        ? AnalysisType.Model3DAnalysis : AnalysisType.Model2DAnalysis;
                    options.Workbench.UseAssociativity = (geomImportCadAssociativity.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.CoordinateSystems = (geomImportCoordinateSystems.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportCoordinateSystemKey = isWbDataMining ? "" : geomImportCoordinateSystemsFilter;
                    options.Workbench.WorkPoints = (geomImportWorkPoints.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ReaderModeSavesUpdatedFile = (geomImportSavePartFile.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.ImportUsingInstances = (geomImportImportUsingInstances.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.SmartCADUpdate = (geomImportSmartUpdate.CompareTo("True") == 0 || isWbDataMining);
                    options.Workbench.DecomposeDisjointGeometry = geomImportDecomposeDisjointFaces.CompareTo("True") == 0;

                    // An unrecognised mixed-import string falls back to NoneMixed.
                    if (geomImportMixedResolutionOption.CompareTo("eMixedImport_None") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.NoneMixed;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Solids") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSolids;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Surfaces") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSurfaces;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Lines") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepLines;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SolidsAndSurfaces") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSolidsAndSurfaces;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SurfacesAndLines") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSurfacesAndLines;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SolidsAndLines") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSolidsAndLines;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SolidsSurfacesAndLines") == 0)
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.KeepSolidsSurfacesAndLines;
                    }
                    else
                    {
                        options.Workbench.MixedImportResolution = MixedImportResolution.NoneMixed;
                    }

                    // Data files always import linked parameters. Otherwise Independent and All
                    // map to their own types, and anything else imports no parameters.
                    if (isWbDataMining)
                    {
                        options.Workbench.ImportParameters = CADImportParameterType.LinkedParameter;
                    }
                    else if (geomImportParameters.CompareTo("eCADImportParameterType_Independent") == 0)
                    {
                        options.Workbench.ImportParameters = CADImportParameterType.IndependentParameter;
                    }
                    else if (geomImportParameters.CompareTo("eCADImportParameterType_All") == 0)
                    {
                        options.Workbench.ImportParameters = CADImportParameterType.LinkedParameter;
                    }
                    else
                    {
                        options.Workbench.ImportParameters = CADImportParameterType.NoImportParameter;
                    }

                    if (isWbDataMining)
                    {
                        options.CleanUpBodies = false;
                    }

                    // Document.Open returns the windows it opened. The first window's document is
                    // attached, which hooks the events before success is set.
                    var windows = Document.Open(realPath, options);
                    SetDocument(windows.First().Document);
                    success = true;
                }
                catch (ArgumentException)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }));

            if (success)
            {
                CleanWindow();
            }

            return success;
        }

        /// <summary>
        /// Syncs replay parameters, pushes all values with unit codes, and then saves to the given
        /// path. While SetState is reporting it returns 0 without doing anything, so a save request
        /// made from inside onStateChange does not run.
        /// </summary>
        public int DoSave(string strSCDOCFile)
        {
            // See notes on guard in SetState()
            if (_executingSetState)
            {
                return 0;
            }

            SyncReplayParameters();
            UpdateParameterValuesWithUnits();
            SaveDocument(strSCDOCFile);

            return 0;
        }

        /// <summary>
        /// Copies the callback's geometry-cell preferences into the application's user options
        /// inside a write block. The string rules are those of OpenDocument, without its
        /// path-dependent overrides and without a coordinate-system filter. Any failure is traced
        /// and swallowed.
        /// </summary>
        public void GetWorkbenchOptions()
        {
            try
            {
                WriteBlock.ExecuteTask("Getting WB2 options", new Task(() =>
                {
                    Options userOptions = Application.UserOptions;
                    if (userOptions == null)
                    {
                        return;
                    }

                    string geomImportSolidBodies = callback.GetGeometryCellPreference("GeometryImportSolidBodies");
                    string geomImportSurfaceBodies = callback.GetGeometryCellPreference("GeometryImportSurfaceBodies");
                    string geomImportLineBodies = callback.GetGeometryCellPreference("GeometryImportLineBodies");
                    string geomImportAttributes = callback.GetGeometryCellPreference("GeometryImportCadAttributes");
                    string geomImportAttributesFilter = callback.GetGeometryCellPreference("GeometryImportCadAttributesFilter");
                    string geomImportNamedSelections = callback.GetGeometryCellPreference("GeometryImportNamedSelections");
                    string geomImportNamedSelectionsFilter = callback.GetGeometryCellPreference("GeometryImportNamedSelectionsFilter");
                    string geomImportParameters = callback.GetGeometryCellPreference("GeometryImportParameters");
                    string geomImportParametersFilter = callback.GetGeometryCellPreference("GeometryImportParametersFilter");
                    string geomImportMaterialProperties = callback.GetGeometryCellPreference("GeometryImportMaterialProperties");
                    string geomImportAnalysisType = callback.GetGeometryCellPreference("GeometryImportAnalysisType");
                    string geomImportCadAssociativity = callback.GetGeometryCellPreference("GeometryImportCadAssociativity");
                    string geomImportCoordinateSystems = callback.GetGeometryCellPreference("GeometryImportCoordinateSystems");
                    string geomImportWorkPoints = callback.GetGeometryCellPreference("GeometryImportWorkPoints");
                    string geomImportSavePartFile = callback.GetGeometryCellPreference("GeometryImportSavePartFile");
                    string geomImportImportUsingInstances = callback.GetGeometryCellPreference("GeometryImportImportUsingInstances");
                    string geomImportSmartUpdate = callback.GetGeometryCellPreference("GeometryImportSmartUpdate");
                    string geomImportDecomposeDisjointFaces = callback.GetGeometryCellPreference("GeometryImportDecomposeDisjointFaces");
                    string geomImportMixedResolutionOption = callback.GetGeometryCellPreference("GeometryImportMixedResolutionOption");

                    userOptions.Import.Workbench.ImportSolidBodies = geomImportSolidBodies.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportSurfaceBodies = geomImportSurfaceBodies.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportLineBodies = geomImportLineBodies.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportAttributes = geomImportAttributes.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportAttributeKey = geomImportAttributesFilter;
                    userOptions.Import.Workbench.ImportParameterKey = geomImportParametersFilter;
                    userOptions.Import.Workbench.ImportNamedSelections = geomImportNamedSelections.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportNamedSelectionKey = geomImportNamedSelectionsFilter;
                    userOptions.Import.Workbench.ImportMaterialProperties = geomImportMaterialProperties.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportAnalysisType = (geomImportAnalysisType.CompareTo("eAnalysisType_3D") == 0)
                        ? AnalysisType.Model3DAnalysis : AnalysisType.Model2DAnalysis;
                    userOptions.Import.Workbench.UseAssociativity = geomImportCadAssociativity.CompareTo("True") == 0;
                    userOptions.Import.Workbench.CoordinateSystems = geomImportCoordinateSystems.CompareTo("True") == 0;
                    userOptions.Import.Workbench.WorkPoints = geomImportWorkPoints.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ReaderModeSavesUpdatedFile = geomImportSavePartFile.CompareTo("True") == 0;
                    userOptions.Import.Workbench.ImportUsingInstances = geomImportImportUsingInstances.CompareTo("True") == 0;
                    userOptions.Import.Workbench.SmartCADUpdate = geomImportSmartUpdate.CompareTo("True") == 0;
                    userOptions.Import.Workbench.DecomposeDisjointGeometry = geomImportDecomposeDisjointFaces.CompareTo("True") == 0;

                    if (geomImportMixedResolutionOption.CompareTo("eMixedImport_None") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.NoneMixed;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Solids") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.KeepSolids;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Surfaces") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.KeepSurfaces;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_Lines") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.KeepLines;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SolidsAndSurfaces") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.KeepSolidsAndSurfaces;
                    }
                    else if (geomImportMixedResolutionOption.CompareTo("eMixedImport_SurfacesAndLines") == 0)
                    {
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.KeepSurfacesAndLines;
                    }
                    else
                    {
                        // Any string not matched above falls back to NoneMixed.
                        userOptions.Import.Workbench.MixedImportResolution = MixedImportResolution.NoneMixed;
                    }

                    if (geomImportParameters.CompareTo("eCADImportParameterType_Independent") == 0)
                    {
                        userOptions.Import.Workbench.ImportParameters = CADImportParameterType.IndependentParameter;
                    }
                    else if (geomImportParameters.CompareTo("eCADImportParameterType_All") == 0)
                    {
                        userOptions.Import.Workbench.ImportParameters = CADImportParameterType.LinkedParameter;
                    }
                    else
                    {
                        userOptions.Import.Workbench.ImportParameters = CADImportParameterType.NoImportParameter;
                    }

                    Application.UserOptions = userOptions;
                }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to adopt language from WB2: " + ex.Message);
            }
        }

        /// <summary>
        /// Sets the active document's units from Workbench unit codes. Centimetre, millimetre and
        /// micrometre stay metric, inch and foot switch to imperial, and metre, kilometre,
        /// nanometre or an unknown code give metres. Only radian and degree change the angle, which
        /// otherwise stays degree; for example, foot with radian gives imperial feet, pound-mass
        /// and radians. Needs an active window, and failures inside the write block are traced.
        /// </summary>
        public void SetUnit(int lengthUnit, int angleUnit)
        {
            Window window = Window.ActiveWindow;
            Document ActiveDocument = window.Document;
            if (ActiveDocument == null)
            {
                return;
            }

            MetricLengthUnit metricLength = MetricLengthUnit.Meter;
            ImperialLengthUnit imperialLength = ImperialLengthUnit.Inch;
            bool unitSysTypeIsMetric = true;
            switch (lengthUnit)
            {
                case (int)WB2UnitsType.WB2UT_Meter:
                    metricLength = MetricLengthUnit.Meter;
                    break;
                case (int)WB2UnitsType.WB2UT_CMeter:
                    metricLength = MetricLengthUnit.Centimeter;
                    break;
                case (int)WB2UnitsType.WB2UT_MMeter:
                    metricLength = MetricLengthUnit.Millimeter;
                    break;
                case (int)WB2UnitsType.WB2UT_MicroM:
                    metricLength = MetricLengthUnit.Micrometer;
                    break;
                case (int)WB2UnitsType.WB2UT_Inch:
                    unitSysTypeIsMetric = false;
                    imperialLength = ImperialLengthUnit.Inch;
                    break;
                case (int)WB2UnitsType.WB2UT_Foot:
                    unitSysTypeIsMetric = false;
                    imperialLength = ImperialLengthUnit.Feet;
                    break;
                case (int)WB2UnitsType.WB2UT_KMeter:
                    break;
                case (int)WB2UnitsType.WB2UT_NanoM:
                    break;
                default:
                    break;
            }

            AngleUnit scAngle = AngleUnit.Degree;
            switch (angleUnit)
            {
                case (int)WB2AngularUnitType.WB2AUT_RADIAN:
                    scAngle = AngleUnit.Radian;
                    break;
                case (int)WB2AngularUnitType.WB2AUT_DEGREE:
                    scAngle = AngleUnit.Degree;
                    break;
                default:
                    break;
            }

            try
            {
                WriteBlock.ExecuteTask("Setting WB2 units", new Task(() =>
                {
                    if (unitSysTypeIsMetric)
                    {
                        // The unit system is switched before the unit set for that system is
                        // assigned.
                        ActiveDocument.Units.ActiveUnitsSystem = UnitsSystemType.Metric;
                        ActiveDocument.Units.MetricUnits = new MetricUnits(metricLength, MetricMassUnit.Kilogram, scAngle);
                    }
                    else
                    {
                        ActiveDocument.Units.ActiveUnitsSystem = UnitsSystemType.Imperial;
                        ActiveDocument.Units.ImperialUnits = new ImperialUnits(imperialLength, ImperialMassUnit.PoundMass /*default*/, scAngle);
                    }

                }));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Failed to set Units of WB2: " + ex.Message);
            }
        }

        /// <summary>
        /// The PluginAddin calls this when it receives the preferences from MELMEDEX Workbench
        /// </summary>
        /// <param name="SCPrefs"></param>
        public void UpdateAllWB2ToSCPreferences(Dictionary<string, object> SCPrefs)
        {
            // Every preference key is optional, and the user options are written back only when at
            // least one option changed. Colour values must be boxed ints in OLE colour form and
            // the flags boxed bools, or the casts throw. AdoptWBUnits is stored on this object and
            // on its own does not cause a write-back.
            bool updateSCOptions = false;
            Options ScOptions = Application.UserOptions;

            object SharedEdgeColor4;
            SCPrefs.TryGetValue(String.Format("PID_Shared4EdgeColor"), out SharedEdgeColor4);
            if (SharedEdgeColor4 != null)
            {
                updateSCOptions = true;
                ScOptions.Analysis.MultipleConnectedEdgeColor = ColorTranslator.FromOle((int)SharedEdgeColor4);
            }
            object SharedEdgeColor3;
            SCPrefs.TryGetValue(String.Format("PID_Shared3EdgeColor"), out SharedEdgeColor3);
            if (SharedEdgeColor3 != null)
            {
                updateSCOptions = true;
                ScOptions.Analysis.TripleConnectedEdgeColor = ColorTranslator.FromOle((int)SharedEdgeColor3);
            }
            object SharedEdgeColor;
            SCPrefs.TryGetValue(String.Format("PID_SharedEdgeColor"), out SharedEdgeColor);
            if (SharedEdgeColor != null)
            {
                updateSCOptions = true;
                ScOptions.Analysis.DoubleConnectedEdgeColor = ColorTranslator.FromOle((int)SharedEdgeColor);
            }
            object UnsharedEdgeColor;
            SCPrefs.TryGetValue(String.Format("PID_UnsharedEdgeColor"), out UnsharedEdgeColor);
            if (UnsharedEdgeColor != null)
            {
                updateSCOptions = true;
                ScOptions.Analysis.SingleConnectedEdgeColor = ColorTranslator.FromOle((int)UnsharedEdgeColor);
            }
            object showBeta;
            SCPrefs.TryGetValue(String.Format("PID_Show_Beta_Options"), out showBeta);
            if (showBeta != null)
            {
                updateSCOptions = true;
                BetaOptions = (bool)showBeta;
                ScOptions.ShowBeta = BetaOptions;
            }
            object useWBUnits;
            SCPrefs.TryGetValue(String.Format("PID_SC_Use_WB_Units"), out useWBUnits);
            if (useWBUnits != null)
            {
                AdoptWBUnits = (bool)useWBUnits;
            }
            // The two import-parameter preferences come from the callback rather than from
            // SCPrefs, and each counts as a change whenever it is non-null.
            string geomImportParametersFilter = callback.GetGeometryCellPreference("GeometryImportParametersFilter");
            if (geomImportParametersFilter != null)
            {
                updateSCOptions = true;
                ScOptions.Import.Workbench.ImportParameterKey = geomImportParametersFilter;
            }
            string geomImportParameters = callback.GetGeometryCellPreference("GeometryImportParameters");
            if (geomImportParameters != null)
            {
                updateSCOptions = true;
                switch (geomImportParameters)
                {
                    case ("eCADImportParameterType_Independent"):
                        ScOptions.Import.Workbench.ImportParameters = CADImportParameterType.IndependentParameter; 
                        break;
                    case ("eCADImportParameterType_All"):
                        ScOptions.Import.Workbench.ImportParameters = CADImportParameterType.LinkedParameter;
                        break;
                    default:
                        ScOptions.Import.Workbench.ImportParameters = CADImportParameterType.NoImportParameter;
                        break;
                }
            }
            if (updateSCOptions)
            {
                Application.UserOptions = ScOptions;
            }
        }

        /// <summary>
        /// Runs a journal or a script chosen by file extension, compared without regard to case.
        /// Journals run interactively. .scscript and .py files go to Application.RunScript, and a
        /// false result gives -1. Any exception is traced and gives -1. Other extensions run
        /// nothing and return 0.
        /// </summary>
        public int RunScript(string strFileName, bool useAsMacro)
        {
            try
            {
                if (strFileName.ToLower().EndsWith(".scjournal"))
                {
                    ToolJournalMethods.RunJournal(strFileName, JournalOptions.Interactive);
                }
                else if (strFileName.ToLower().EndsWith(".scscript") || strFileName.ToLower().EndsWith(".py"))
                {
                    if (!Application.RunScript(strFileName))
                    {
                        return -1;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error running journal " + strFileName + ": " + ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Runs the attached document's feature track to the end. On failure it returns -1 without
        /// reporting a state; otherwise it reports eSaved and returns 0.
        /// </summary>
        public int Generate()
        {
            if (!ToolMelmedexMethods.FeatureTrackRunToEnd(doc))
            {
                return -1;
            }

            SetState((int)ModelerState.eSaved);
            return 0;
        }

        /// <summary>
        /// Exports by file ending, compared without regard to case; the endings are tested in order
        /// and the first match is used. Window formats are written directly, while SAB, SAT and
        /// STEP export the main part inside a write block. The model test has no dot, so any name
        /// ending in model matches, such as part.model. Unknown endings and empty names give -1,
        /// and so does any exception, including one caused by a missing active window.
        /// </summary>
        public int Export(string strFileName)
        {
            Trace.WriteLine("Entering Export:  " + strFileName);

            if (string.IsNullOrEmpty(strFileName))
            {
                return -1;
            }
            Window window = Window.ActiveWindow;
            Trace.WriteLine("Exporting1:  " + strFileName);

            try
            {
                if (strFileName.ToLower().EndsWith(".anf"))
                {
                    window.Export(WindowExportFormat.ANF, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".amm"))
                {
                    window.Export(WindowExportFormat.Amm, strFileName);
                }
                else if (strFileName.ToLower().EndsWith("model"))
                {
                    window.Export(WindowExportFormat.mechmod, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".stl"))
                {
                    window.Export(WindowExportFormat.Stl, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".tgf"))
                {
                    window.Export(WindowExportFormat.Tgf, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".msh"))
                {
                    // This is FIC not MESHDAT
                    window.Export(WindowExportFormat.Fic, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".inp"))
                {
                    window.Export(WindowExportFormat.Inp, strFileName);
                }
                else if (strFileName.ToLower().EndsWith(".sab"))
                {
                    Part part = window.Document.MainPart;
                    WriteBlock.ExecuteTask("Export Part", new Task(() =>
                    {
                        part.Export(PartExportFormat.Sab, strFileName, true, null);
                    }));
                }
                else if (strFileName.ToLower().EndsWith(".sat"))
                {
                    Part part = window.Document.MainPart;
                    WriteBlock.ExecuteTask("Export Part", new Task(() =>
                    {
                        part.Export(PartExportFormat.SAT, strFileName, true, null);
                    }));
                }
                else if (strFileName.ToLower().EndsWith(".stp") || strFileName.ToLower().EndsWith(".step"))
                {
                    Part part = window.Document.MainPart;
                    WriteBlock.ExecuteTask("Export Part", new Task(() =>
                    {
                        part.Export(PartExportFormat.Step, strFileName, true, null);
                    }));
                }
                else
                {
                    return -1;
                }
                Trace.WriteLine("Exporting2:  " + strFileName);
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error exporting " + strFileName + ": " + ex.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Only a changed ID refreshes the title bar; the method always returns 0.
        /// </summary>
        public int SetSystemId(String strSystemId)
        {
            if (systemId == strSystemId)
            {
                return 0;
            }

            systemId = strSystemId;
            UpdateTitleBar();

            return 0;
        }

        /// <summary>
        /// Follows the same pattern as SetSystemId, for the system name.
        /// </summary>
        public int SetSystemName(String strSystemName)
        {
            if (systemName == strSystemName)
            {
                return 0;
            }

            systemName = strSystemName;
            UpdateTitleBar();

            return 0;
        }

        /// <summary>
        /// Sets the title prefix to id:name; for example, id A and name Geometry give A:Geometry.
        /// With a document attached but either value empty, the prefix already shown is kept.
        /// </summary>
        private void UpdateTitleBar()
        {
            if (doc == null)
            {
                // display nothing in the title bar to indicate that the workbench document is not yet
                // associated with anything in OblaLio (either it has been closed, or it has not been
                // initialized by opening it in workbench)
                Application.TitleBarPrefix = null;
                return;
            }
            if (string.IsNullOrEmpty(systemId) || string.IsNullOrEmpty(systemName))
            {
                return;
            }
            Application.TitleBarPrefix = string.Format("{0}:{1}", systemId, systemName);
        }

        /// <summary>
        /// Applies incoming Workbench values to the active window's dimension groups of the same
        /// name, in one write block. Update states are snapshotted first; then each value is
        /// converted from user units, set and read back; finally the dependent sheet-metal
        /// settings, volume extractions and enclosures are refreshed. assignmentStatus is true only
        /// if the task reached its end. The selection is cleared afterwards, and 0 is returned in
        /// every case.
        /// </summary>
        public int UpdateParameters(System.Collections.Generic.Dictionary<string, double> parametersInWB2, out bool assignmentStatus)
        {
            // The keep-alive block holds the window, the part and the groups for as long as the
            // update runs.
            using (var keepAliveBlock = new ManualKeepAliveBlock())
            {
                // Need to do this to successfully update parameters, which relies on a window being activated.
                ActivateDocument();

                try
                {
                    bool done = false;
                    WriteBlock.ExecuteTask(Melmedex.OblaLio.Connector.Properties.Resources.UpdateParametersCommandText,
                        new Task(() =>
                        {
                            Window window = Window.ActiveWindow;

                            // Cache body states so we can tell whether a body has updated.
                            _standardBodyStates = new Dictionary<IDesignBody, UpdateState>();
                            _beamBodyStates = new Dictionary<IBeam, UpdateState>();
                            _meshBodyStates = new Dictionary<IDesignMesh, UpdateState>();
                            _componentStates  = new Dictionary<IComponent,  UpdateState>();
                            _extractionBodies = new List<IDesignBody>();
                            _enclosureBodies = new List<IDesignBody>();
                            Part part = window.Scene as Part;
                            if (part != null)
                            {
                                // Caching the state will add any updatable master bodies which we want to catch.
                                CacheBodyStates(part);
                            }

                            // Groups whose value was set, each paired with the stored value aimed
                            // for; all of them are checked again after every set has been made.
                            List<Pair<Group, double>> parametersToRevalue = new List<Pair<Group, double>>();
                            ICollection<Group> parameters = Window.ActiveWindow.Groups;
                            keepAliveBlock.KeepAlive(window);
                            keepAliveBlock.KeepAlive(part);

                            foreach (Group p in parameters)
                            {
                                keepAliveBlock.KeepAlive(p);
                            }

                            foreach (Group parameter in parameters)
                            {
                                if (parametersInWB2.TryGetValue(parameter.Name, out double value))
                                {
                                    try
                                    {
                                        double delta;
                                        DimensionType dimensionType;
                                        // A return inside the task lambda ends the whole task, not
                                        // just this group: done stays false, and later groups, the
                                        // sheet-metal settings and the aspects are skipped. The
                                        // same holds when the set deletes the group or the group
                                        // cannot be read back.
                                        if (!parameter.TryGetDimensionValue(out delta, out dimensionType))
                                        {
                                            return;
                                        }
                                        // Incoming values are in user units and are divided by the
                                        // factor; with a length factor of 1000, an incoming 25
                                        // becomes 0.025.
                                        double newUIValue = value / ConversionToUserUnits(window, dimensionType);
                                        parametersToRevalue.Add(new Pair<Group, double>(parameter, newUIValue));

                                        parameter.SetDimensionValue(newUIValue);
                                        if (parameter.IsDeleted)
                                        {
                                            return;
                                        }

                                        double finalDelta;
                                        if (!parameter.TryGetDimensionValue(out finalDelta, out dimensionType))
                                        {
                                            Application.ReportStatus(Resources.UpdateParametersFailedWarning, StatusMessageType.Error, null);
                                            return;
                                        }
                                    }
                                    catch(InvalidOperationException)
                                    {
                                        // trying to set a read-only parameter
                                    }
                                }
                            }

                            // Checks every group that was set against the value aimed for, with
                            // both converted to user units. A difference of 1e-8 or more posts a
                            // warning that shows the actual value rounded to eight decimals; for
                            // example, aiming at 10 but getting 10.000002 warns with 10.000002.
                            foreach (var parameter in parametersToRevalue)
                            {
                                foreach (Group group in Window.ActiveWindow.Groups)
                                {
                                    if (parameter.First == group && group.TryGetDimensionValue(out double deltaAfter, out DimensionType dimType))
                                    {
                                        deltaAfter *= ConversionToUserUnits(window, dimType);
                                        double desiredDelta = parameter.Second * ConversionToUserUnits(window, dimType);

                                        if (!EqualDoubles(desiredDelta, deltaAfter, 1e-8))
                                        {
                                            // It is possible to trigger this if you set a parameter to an unsafe value.
                                            string err = string.Format(Resources.UpdateParametersIncorrectValueWarning,
                                                desiredDelta, Math.Round(deltaAfter * 100000000) / 100000000, group.Name);
                                            callback.PostSCWarningMessage(err);

                                            Trace.WriteLine(err);
                                        }
                                    }
                                }
                            }

                            // update the sheet metal settings of the design part
                            if (part != null)
                            {
                                // Sheet-metal values are found under fixed resource keys.
                                // Thickness and inner radius are converted as lengths; the
                                // K-factor is set unconverted.
                                SheetMetalAspect worker = part.SheetMetal;
                                if (worker != null)
                                {
                                    double newThickness;
                                    if (parametersInWB2.TryGetValue(Resources.SheetThickness, out newThickness))
                                    {
                                        worker.Thickness = newThickness / ConversionToUserUnits(window, DimensionType.DistanceOnEdge);
                                    }
                                    if (parametersInWB2.TryGetValue(Resources.SheetInnerRadius, out newThickness))
                                    {
                                        worker.InnerRadiusDefinition = new ValueDefinition(newThickness / ConversionToUserUnits(window, DimensionType.DistanceOnEdge), ValueType.Fixed);
                                    }
                                    if (parametersInWB2.TryGetValue(Resources.SheetKFactor, out newThickness))
                                    {
                                        worker.KFactor = newThickness;
                                    }
                                }
                            }

                            // Check for volume extractions in analysis geometry
                            ApplyVolumeExtractions();

                            // Check for Enclosure aspects in analysis geometry
                            ApplyEnclosureAspects();

                            done = true;
                        }));
                    assignmentStatus = done;
                }
                finally
                {
                    CleanWindow();
                }
            }
            return 0;
        }

        /// <summary>
        /// Follows the same flow as UpdateParameters, but each incoming value is first converted
        /// from the Workbench unit given in unitArray into the window's unit. Script-driven groups
        /// are collected and applied together through UpdateScriptParameters. After the write
        /// block, replay parameters are set and applied, and read-only ones are reported back.
        /// isParamAssignmentSucceeded is true only if the task reached its end.
        /// </summary>
        public int UpdateParameters2(System.Collections.Generic.Dictionary<string, double> parametersInWB2,
            int[] unitArray, out bool isParamAssignmentSucceeded, out bool isParameterValuesChanged)
        {
            isParameterValuesChanged = false;

            using (var keepAliveBlock = new ManualKeepAliveBlock())
            {
                // Need to do this to successfully update parameters, which relies on a window being activated.
                ActivateDocument();

                try
                {
                    // Unit codes are paired with names by position in the dictionary's enumeration
                    // order, so unitArray must list them in that order.
                    Dictionary<String, int> parametersToUnits = GetUnitAssociatedWithParameter(parametersInWB2, unitArray);

                    bool done = false;
                    WriteBlock.ExecuteTask(Melmedex.OblaLio.Connector.Properties.Resources.UpdateParametersCommandText,
                        new Task(() =>
                        {
                            Window window = Window.ActiveWindow;

                            // Cache body states so we can tell whether a body has updated.
                            _standardBodyStates = new Dictionary<IDesignBody, UpdateState>();
                            _beamBodyStates = new Dictionary<IBeam, UpdateState>();
                            _meshBodyStates = new Dictionary<IDesignMesh, UpdateState>();
                            _componentStates = new Dictionary<IComponent, UpdateState>();
                            _extractionBodies = new List<IDesignBody>();
                            _enclosureBodies = new List<IDesignBody>();
                            Part part = window.Scene as Part;
                            if (part != null)
                            {
                                // Caching the state will add any updatable master bodies which we want to catch.
                                CacheBodyStates(part);
                            }

                            List<Pair<Group, double>> parametersToRevalue = new List<Pair<Group, double>>();
                            ICollection<Group> parameters = Window.ActiveWindow.Groups;
                            keepAliveBlock.KeepAlive(window);
                            keepAliveBlock.KeepAlive(part);

                            foreach (Group p in parameters)
                            {
                                keepAliveBlock.KeepAlive(p);
                            }

                            Dictionary<IGroup, Double> parametersToRevalue_Scripting = new Dictionary<IGroup, double>();

                            foreach (Group parameter in parameters)
                            {
                                if (parametersInWB2.TryGetValue(parameter.Name, out double value))
                                {
                                    try
                                    {
                                        double previousRawValue;
                                        DimensionType dimensionType;
                                        if (!parameter.TryGetDimensionValue(out previousRawValue, out dimensionType))
                                        {
                                            return;
                                        }
                                        // Every incoming name has an entry, because the map was
                                        // built from the same dictionary. Conversion happens in
                                        // two steps: from the Workbench unit to the window unit,
                                        // then from the window unit to the stored value.
                                        int unit = parametersToUnits[parameter.Name];
                                        ConvertWBUnitsToSCUnits(unit, dimensionType, ref value);
                                        double newUIValue = value / ConversionToUserUnits(window, dimensionType);

                                        // Script-driven groups are neither set one by one nor
                                        // checked again afterwards. They are applied in a single
                                        // call after the checks below, with a warning if that call
                                        // fails.
                                        if (Unsupported.IsScriptGroupParameter(parameter))
                                        {
                                            parametersToRevalue_Scripting[parameter] = newUIValue;
                                            continue;
                                        }

                                        parametersToRevalue.Add(new Pair<Group, double>(parameter, newUIValue));

                                        parameter.SetDimensionValue(newUIValue);
                                        if (parameter.IsDeleted)
                                        {
                                            return;
                                        }

                                        double finalDelta;
                                        if (!parameter.TryGetDimensionValue(out finalDelta, out dimensionType))
                                        {
                                            Application.ReportStatus(Resources.UpdateParametersFailedWarning, StatusMessageType.Error, null);
                                            return;
                                        }
                                    }
                                    catch (InvalidOperationException)
                                    {
                                        // trying to set a read-only parameter
                                    }
                                }
                            }

                            foreach (var parameter in parametersToRevalue)
                            {
                                foreach (Group group in Window.ActiveWindow.Groups)
                                {
                                    if (parameter.First == group && group.TryGetDimensionValue(out double deltaAfter, out DimensionType dimType))
                                    {
                                        deltaAfter *= ConversionToUserUnits(window, dimType);
                                        double desiredDelta = parameter.Second * ConversionToUserUnits(window, dimType);

                                        if (!EqualDoubles(desiredDelta, deltaAfter, 1e-8))
                                        {
                                            // It is possible to trigger this if you set a parameter to an unsafe value.
                                            string err = string.Format(Resources.UpdateParametersIncorrectValueWarning,
                                                desiredDelta, Math.Round(deltaAfter * 100000000) / 100000000, group.Name);
                                            callback.PostSCWarningMessage(err);

                                            Trace.WriteLine(err);
                                        }
                                    }
                                }
                            }

                            if (parametersToRevalue_Scripting.Count > 0 && !Unsupported.UpdateScriptParameters(parametersToRevalue_Scripting))
                            {
                                string msg = string.Format(Resources.UpdateParametersFailedWarning);
                                callback.PostSCWarningMessage(msg);
                                    
                                Trace.WriteLine(msg);
                            }

                            // update the sheet metal settings of the design part
                            if (part != null)
                            {
                                SheetMetalAspect worker = part.SheetMetal;
                                if (worker != null)
                                {
                                    double newThickness;
                                    if (parametersInWB2.TryGetValue(Resources.SheetThickness, out newThickness))
                                    {
                                        worker.Thickness = newThickness / ConversionToUserUnits(window, DimensionType.DistanceOnEdge);
                                    }
                                    if (parametersInWB2.TryGetValue(Resources.SheetInnerRadius, out newThickness))
                                    {
                                        worker.InnerRadiusDefinition = new ValueDefinition(newThickness / ConversionToUserUnits(window, DimensionType.DistanceOnEdge), ValueType.Fixed);
                                    }
                                    if (parametersInWB2.TryGetValue(Resources.SheetKFactor, out newThickness))
                                    {
                                        worker.KFactor = newThickness;
                                    }
                                }
                            }

                            // Check for volume extractions in analysis geometry
                            ApplyVolumeExtractions();

                            // Check for Enclosure aspects in analysis geometry
                            ApplyEnclosureAspects();

                            done = true;
                        }));
                    isParamAssignmentSucceeded = done;

                    // Replay parameters are set after the write block has ended. Each one named in
                    // the incoming values is converted the same way as a group and then assigned;
                    // a read-only one throws InvalidOperationException, which is swallowed.
                    ICollection<string> replayParameters = Window.ActiveWindow?.Document?.ReplayParameterIds;
                    if (replayParameters != null && replayParameters.Any())
                    {
                        foreach (String parameterId in replayParameters)
                        {
                            ReplayParameter replayParameter = Window.ActiveWindow?.Document?.GetReplayParameterById(parameterId);
                            if (parametersInWB2.TryGetValue(replayParameter.Name, out double value))
                            {
                                try
                                {
                                    DimensionType dimensionType = replayParameter.Type;
                                    int unit = parametersToUnits[replayParameter.Name];
                                    ConvertWBUnitsToSCUnits(unit, dimensionType, ref value);
                                    double newUIValue = value / ConversionToUserUnits(Window.ActiveWindow, dimensionType);

                                    replayParameter.Value = newUIValue;
                                }
                                catch (InvalidOperationException)
                                {
                                    // trying to set a read-only parameter
                                }
                            }
                        }
                        if (replayParameters.Count > 0)
                        {
                            // Applying marks the document modified whether or not the apply
                            // succeeds. Afterwards every tracked replay parameter that is
                            // read-only is sent back with its current value and unit code, and a
                            // failed apply also posts a warning.
                            bool replayParameterValuesApplied = Window.ActiveWindow.Document.ApplyReplayParameters();
                            modified = true;  // Good practise to mark document as modified when you change it

                            // Notify Workbench of read-only parameters whose values are being pushed
                            foreach (String replayParameterId in replayParameterIds)
                            {
                                ReplayParameter replayParameter = Window.ActiveWindow.Document.GetReplayParameterById(replayParameterId);
                                if (replayParameter != null)
                                {
                                    double pushedValue = replayParameter.GetValueNoCheck();
                                    if (replayParameter.IsReadonly)
                                    {
                                        int workbenchDimensionType;
                                        int workbenchUnit = ConvertSCUnitsToWorkbench(Window.ActiveWindow, replayParameter.Type, ref pushedValue, out workbenchDimensionType);
                                        callback.onParameterChanged2(replayParameter.Name, pushedValue, workbenchDimensionType, workbenchUnit,
                                            /*makeReadOnly*/ (int)TrinaryState.True);
                                    }
                                }
                            }

                            if (!replayParameterValuesApplied)
                            {
                                string msg = string.Format(Resources.UpdateParametersFailedWarning);
                                callback.PostSCWarningMessage(msg);
                                Trace.WriteLine(msg);
                            }
                        }
                    }
                }
                finally
                {
                    CleanWindow();
                }
            }
            return 0;
        }
        
        /// <summary>
        /// Converts an incoming value from a Workbench unit into the window's current unit, in
        /// place. Dimensionless values and NotProceed are left unchanged and return true. For
        /// angles, radian input is multiplied by 180/π and degree input by 1, and the result is
        /// multiplied by π/180 only when the window uses radians; gradians and revolutions are
        /// treated like degrees. An unknown unit or unit system returns false with the value
        /// unchanged.
        /// </summary>
        private bool ConvertWBUnitsToSCUnits(int workbenchUnit, DimensionType unitType, ref double parameterValue)
        {
            if (unitType == DimensionType.DimensionlessValue || workbenchUnit == (int)WB2UnitsType.WB2UT_NotProceed)
            {
                return true;
            }

            double radian_degree;
            double to_radian = 1.0;

            // For example, 90 in Workbench degrees with a radian window gives 90 × π/180 ≈ 1.5708,
            // and 1 in Workbench radians with a degree window gives about 57.2958.
            if (unitType == DimensionType.AngleBetweenAxes)
            {
                switch (workbenchUnit)
                {
                    case (int)WB2UnitsType.WB2UT_Radian:
                        radian_degree = 180.0 / Math.PI;
                        break;
                    case (int)WB2UnitsType.WB2UT_Degree:
                        radian_degree = 1;
                        break;
                    default:
                        //workbenchUnit couldn't be converted 
                        return false;
                }

                AngleUnit angleUnit;
                if (Window.ActiveWindow.Units.ActiveUnitsSystem == UnitsSystemType.Metric)
                {
                    angleUnit = Window.ActiveWindow.Units.MetricUnits.Angle;
                }
                else if (Window.ActiveWindow.Units.ActiveUnitsSystem == UnitsSystemType.Imperial)
                {
                    angleUnit = Window.ActiveWindow.Units.ImperialUnits.Angle;
                }
                else
                {
                    //the Active unit system is neither Metric nor Imperial. 
                    return false;
                }

                switch (angleUnit)
                {
                    case AngleUnit.Radian:
                        to_radian = Convert.ToDouble(Math.PI / 180.0);
                        break;
                    case AngleUnit.Degree:
                    case AngleUnit.Gradian:
                    case AngleUnit.Revolution:
                        to_radian = 1.0;
                        break;
                    default:
                        //angle unit couldn't be converted 
                        return false;
                }
                parameterValue = parameterValue * (radian_degree * to_radian);
                return true;
            }

            // Lengths pass through metres: meter_scale turns the Workbench unit into metres, and
            // meter turns metres into the window unit. For example, 2 cm in a millimetre window
            // gives 2 × 0.01 × 1000 = 20, and 3 ft in an inch window gives 3 × 0.3048 / 0.0254 =
            // 36. An unknown Workbench length code keeps a scale of 1.
            double meter_scale = 1.0;
            switch (workbenchUnit)
            {
                case (int)WB2UnitsType.WB2UT_KMeter:
                    meter_scale = 1000;
                    break;
                case (int)WB2UnitsType.WB2UT_Meter:
                    meter_scale = 1;
                    break;
                case (int)WB2UnitsType.WB2UT_DMeter:
                    meter_scale = 1e-1;
                    break;
                case (int)WB2UnitsType.WB2UT_CMeter:
                    meter_scale = 1e-2;
                    break;
                case (int)WB2UnitsType.WB2UT_MMeter:
                    meter_scale = 1e-3;
                    break;
                case (int)WB2UnitsType.WB2UT_Mile:
                    meter_scale = 1609.344;
                    break;
                case (int)WB2UnitsType.WB2UT_Inch:
                    meter_scale = 0.025400;
                    break;
                case (int)WB2UnitsType.WB2UT_Foot:
                    meter_scale = 0.025400 * 12;
                    break;
                case (int)WB2UnitsType.WB2UT_Yard:
                    meter_scale = 0.025400 * 12 * 3;
                    break;
                case (int)WB2UnitsType.WB2UT_MicroM:
                    meter_scale = 1e-6;
                    break;
                case (int)WB2UnitsType.WB2UT_NanoM:
                    meter_scale = 1e-9;
                    break;
                default:
                    break;
            }

            double meter = 1.0;

            Window window = Window.ActiveWindow;
            if (window.Units.ActiveUnitsSystem == UnitsSystemType.Metric)
            {
                switch (window.Units.MetricUnits.Length)
                {
                    case MetricLengthUnit.Meter:
                        meter = 1;
                        break;
                    case MetricLengthUnit.Centimeter:
                        meter = 100;
                        break;
                    case MetricLengthUnit.Millimeter:
                        meter = 1000;
                        break;
                    case MetricLengthUnit.Micrometer:
                        meter = 1000000;
                        break;
                    case MetricLengthUnit.Nanometer:
                        meter = 1000000000;
                        break;
                    default:
                        //metric length unit couldn't be converted 
                        return false;
                }
            }
            // When the active system is neither metric nor imperial, neither switch runs and only
            // meter_scale is applied.
            if (window.Units.ActiveUnitsSystem == UnitsSystemType.Imperial)
            {
                switch (window.Units.ImperialUnits.Length)
                {
                    case ImperialLengthUnit.Mile:
                        meter = 1 / 1609.344;
                        break;
                    case ImperialLengthUnit.Feet:
                        meter = 1 / (0.025400 * 12);
                        break;
                    case ImperialLengthUnit.Inch:
                        meter = 1 / 0.025400;
                        break;
                    case ImperialLengthUnit.Microinch:
                        meter = 1 / ((0.025400) / 1000000);
                        break;
                    default:
                        //imperial length unit couldn't be converted 
                        return false;
                }
            }
            parameterValue = parameterValue * (meter_scale * meter);
            return true;
        }


        /// <summary>
        /// Pairs each parameter name with the unit code at the same position; for d1 and d2 with
        /// units 5 and 7, d1 gets 5 and d2 gets 7. An array shorter than the dictionary throws
        /// IndexOutOfRangeException.
        /// </summary>
        private Dictionary<String, int> GetUnitAssociatedWithParameter(Dictionary<String, double> parametersToUpdate, int[] units)
        {
            Dictionary<String, int> parametersToUnits = new Dictionary<String, int>();

            int count = 0;
            foreach (var parameter in parametersToUpdate)
            {
                parametersToUnits.Add(parameter.Key, units[count]);
                count++;
            }
            return parametersToUnits;
        }

        /// <summary>
        /// Records the master update state of every body, beam and mesh in the part and in all its
        /// child parts, the update state of each part's parent component, and the bodies that carry
        /// a volume extraction or an enclosure. The Contains checks keep only the first state
        /// recorded for an object reached more than once. The dictionaries must be created
        /// beforehand, as both UpdateParameters methods do.
        /// </summary>
        private void CacheBodyStates(IPart part)
        {
            List<IPart> children = GetAllChildParts(part);
            children.Add(part);

            foreach (IPart childPart in children)
            {
                foreach (IDesignBody designBody in childPart.Bodies)
                {
                    if (!_standardBodyStates.ContainsKey(designBody))
                    {
                        _standardBodyStates.Add(designBody, designBody.Master.UpdateState);
                    }

                    if (designBody.Master.VolumeExtraction != null && !_extractionBodies.Contains(designBody))
                    {
                        _extractionBodies.Add(designBody);
                    }

                    if (designBody.Master.Enclosure != null && !_enclosureBodies.Contains(designBody))
                    {
                        _enclosureBodies.Add(designBody);
                    }
                }

                foreach (IBeam beam in childPart.Beams)
                {
                    if (!_beamBodyStates.ContainsKey(beam))
                    {
                        _beamBodyStates.Add(beam, beam.Master.UpdateState);
                    }
                }

                foreach (IDesignMesh mesh in childPart.Meshes)
                {
                    if (!_meshBodyStates.ContainsKey(mesh))
                    {
                        _meshBodyStates.Add(mesh, mesh.Master.UpdateState);
                    }
                }

                IComponent component = childPart.Parent as IComponent;
                if (component != null && !_componentStates.ContainsKey(component))
                {
                    _componentStates.Add(component, component.Master.UpdateState);
                }
            }
        }

        /// <summary>
        /// Regenerates each recorded volume extraction whose inputs changed during the update. A
        /// source counts as changed when its master's update state differs from the snapshot, or
        /// when that of any component above it, up to its root, does. A suppressed body only gets a
        /// warning. A body that changed itself gets a warning before regeneration, and exceptions
        /// from Update are swallowed.
        /// </summary>
        private void ApplyVolumeExtractions()
        {
            foreach (IDesignBody body in _extractionBodies)
            {
                if (!body.IsDeleted)
                {
                    VolumeExtractionAspect extraction = body.Master.VolumeExtraction;
                    if (extraction != null)
                    {
                        if (body.IsSuppressed)
                        {
                            // the body can't be regenerated while it is suppressed
                            callback.PostSCWarningMessage(string.Format(Resources.VolumeSuppressedWarning, body.Name));
                        }
                        else
                        {
                            bool sourceModified = false;
                            if (extraction.SourceBodies == null || extraction.SourceBodies.Count == 0)
                            {
                                // no sources?!
                                return;
                            }

                            foreach (var source in extraction.SourceBodies)
                            {
                                // if one parent's parameters were updated (belonging to the design part),
                                // flag it. It matters only if the body has no parameters of its own
                                if (source != null)
                                {
                                    UpdateState state;
                                    if (_standardBodyStates.TryGetValue(source, out state) &&
                                        source.Master.UpdateState != state)
                                    {
                                        sourceModified = true;
                                        break;
                                    }

                                    // Walks up through the parent components, two Parent steps per
                                    // level, and stops at the root; components without a snapshot
                                    // are passed over.
                                    IComponent component = source.Parent.Parent as IComponent;
                                    while (component != null && component != source.Root)
                                    {
                                        UpdateState componentState;
                                        if (_componentStates.TryGetValue(component, out componentState) &&
                                            component.Master.UpdateState != componentState)
                                        {
                                            sourceModified = true;
                                            break;
                                        }

                                        component = component.Parent.Parent as IComponent;
                                    }

                                    if (sourceModified)
                                    {
                                        break;
                                    }
                                }
                            }

                            if (sourceModified)
                            {
                                UpdateState oldState;
                                if (_standardBodyStates.TryGetValue(body, out oldState))
                                {
                                    if (body.Master.UpdateState != oldState)
                                    {
                                        callback.PostSCWarningMessage(string.Format(Resources.VolumeParameterWarning));
                                    }
                                }

                                // This regenerates the results of the extraction (all at once)
                                try
                                {
                                    extraction.Update();
                                }
                                catch (System.Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same pass as ApplyVolumeExtractions for enclosure aspects, except that only the
        /// component directly above each source is checked, not every level up to the root.
        /// </summary>
        private void ApplyEnclosureAspects()
        {
            foreach (IDesignBody body in _enclosureBodies)
            {
                if (!body.IsDeleted)
                {
                    EnclosureAspect aspect = body.Master.Enclosure;
                    if (aspect != null)
                    {
                        if (body.IsSuppressed)
                        {
                            callback.PostSCWarningMessage(string.Format(Resources.EnclosureSuppressedWarning, body.Name));
                        }
                        else
                        {
                            bool sourceModified = false;
                            if (aspect.SourceBodies == null || aspect.SourceBodies.Count == 0)
                            {
                                // no sources?!
                                return;
                            }

                            foreach (var source in aspect.SourceBodies)
                            {
                                // if one parent's parameters were updated (belonging to the design part),
                                // flag it. It matters only if the body has no parameters of its own
                                if (source != null)
                                {
                                    UpdateState state;
                                    if (_standardBodyStates.TryGetValue(source, out state) &&
                                        source.Master.UpdateState != state)
                                    {
                                        sourceModified = true;
                                        break;
                                    }

                                    IComponent component = source.Parent.Parent as IComponent;
                                    UpdateState componentState;
                                    if (component != null && _componentStates.TryGetValue(component, out componentState) &&
                                        component.Master.UpdateState != componentState)
                                    {
                                        // its parent design part has changed?
                                        sourceModified = true;
                                        break;
                                    }
                                }
                            }

                            if (sourceModified)
                            {
                                UpdateState oldState;
                                if (_standardBodyStates.TryGetValue(body, out oldState))
                                {
                                    if (body.Master.UpdateState != oldState)
                                    {
                                        callback.PostSCWarningMessage(string.Format(Resources.EnclosureParameterWarning));
                                    }
                                }

                                // This regenerates the results of the enclosure (all at once)
                                try
                                {
                                    aspect.Update();
                                }
                                catch (System.Exception)
                                { }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first list of every part below part, skipping AsmRename parts together with
        /// everything beneath them. For A holding B, which holds C, followed by D, the result is B,
        /// C, D; A itself is not included.
        /// </summary>
        private static List<IPart> GetAllChildParts(IPart part)
        {
            var children = new List<IPart>();
            foreach (IComponent child in part.Components)
            {
                IPart childPart = child.Content;
                if (childPart != null && childPart.Type != PartType.AsmRename)
                {
                    children.Add(childPart);

                    children.AddRange(GetAllChildParts(childPart));
                }
            }
            return children;
        }

        private static double GetTolerance(double value)
        {
            return 0.0000000001;
        }

        private static bool EqualDoubles(double a, double b, double tolerance)
        {
            // A strict comparison: a difference equal to the tolerance counts as unequal.
            return Math.Abs(a - b) < tolerance;
        }

        
        /// <summary>
        /// Makes the document that this class is responsible for the active document in the application.
        /// </summary>
        private void ActivateDocument()
        {
            // if doc isn't already the active document bring it to the front.
            ICollection<Window> docWindows = Window.GetWindows(doc.MainPart);
            // Windows are looked up by the main part, and First throws when there are none, so the
            // method needs an attached document with at least one window.
            if (!docWindows.Contains(Window.ActiveWindow))
            {
                Window.ActiveWindow = docWindows.First();
            }
        }

        /// <summary>
        /// Not currently supported.
        /// </summary>
        public int UpdateCADParameters()
        {
            return -1;
        }

        public List<Dictionary<string, string>> GetTransferDataFeatures()
        {
            return new List<Dictionary<string, string>>();
        }

        public string GetPlugInInstance()
        {
            // Compared with the plugin name in AttachToGeometry to recognise a re-attach request.
            return $"OblaLio[{ConnectorAddIn222.GetPlugInId()}]";
        }

        public int GetModelerState()
        {
            return _lastFeatureTrackState.GetValueOrDefault();
        }

        /// <summary>
        /// Attaches to the document of the active window as a freshly created document.
        /// </summary>
        public int FileNew()
        {
            // newDoc forces the eSaved report even without a session change. modified is cleared
            // afterwards, so the fresh document is not saved on close unless it is edited.
            Window window = Window.ActiveWindow;
            SetDocument(window.Document);
            SetState((int)ModelerState.eSaved, true);
            modified = false;

            return 0;
        }

        public int SetNeedSaving(int flag)
        {
            // Any nonzero flag enables saving, so 2 counts the same as 1.
            saveChanges = (flag != 0);
            return 0;
        }

        public int GetNeedSaving()
        {
            return modified ? 1 : 0;
        }

        public int GetProcessId()
        {
            return System.Diagnostics.Process.GetCurrentProcess().Id;
        }

        public void RefreshImportFeature(String filePath, String projectFolder)
        {
        }

        public void ReplaceImportFeatureSource(String originalSource, String newSource, String projectFolder)
        {
        }

        public void RepairImportAttachFeatureFileSource(String originalSource, string newSource, bool fileRepaired)
        {
        }

        public void UnregisterImportedFiles()
        {
        }

        /// <summary>
        /// Returns the full filepath of the attached document
        /// </summary>
        public String GetModelFile()
        {
            // Requires an attached document.
            return doc.Path;
        }

        public bool SetModelPathAndFile(String path, String fileName)
        {
            // Exits the application and posts a warning instead of changing the path; always
            // returns true.
            ExitOblaLio();
            callback.PostSCWarningMessage(Resources.SetModelPathAndFileWarning);
            return true;
        }

        public bool IsModelingModeEnabled()
        {
            // Looks up the same command name that Command_OnCommandExecuted watches, and returns
            // false when no such command exists.
            Command command = Command.GetCommand("Ami.Connect");
            if (command == null)
            {
                return false;
            }

            return command.IsChecked;
        }

        // This exits both managed and unmanaged code
        public void ExitOblaLio()
        {
            // An abandoned script window would otherwise block the application from exiting.
            ToolMelmedexMethods.CloseAllScriptWindows();

            Application.Exit();
        }


        /// <summary>
        /// Closes the attached document's windows, or exits the application when no other windows remain.
        /// </summary>
        public bool ExitApplication()
        {
            try
            {
                var windows = Window.AllWindows;
                // Without a document this flag is false, so the application exits. With a
                // document, the flag becomes true when windows outside the document and its
                // referenced documents would remain; in that case only the document's windows are
                // deleted and false is returned. For example, with three windows of which two
                // belong to the document, those two are closed and the application stays open.
                // When every window belongs to the document, none are deleted and the application
                // exits.
                var oblaLioWindowIsCurrentlyOpen = windows.Count > 0 && doc != null;

                if (doc != null)
                {
                    // Workbench always closes the base doc and all of its children (components)
                    Set<Document> docsToClose = new Set<Document>(doc.GetReferencedDocuments(true)) { doc };
                    var windowsToClose = windows.Where(w => docsToClose.Contains(w.Document)).ToList();

                    // Other windows remain open after closing those of the document
                    oblaLioWindowIsCurrentlyOpen = windowsToClose.Count < windows.Count;

                    // Then close all of the windows
                    if (oblaLioWindowIsCurrentlyOpen)
                    {
                        WriteBlock.ExecuteTask("Close Workbench Document", new Task(() =>
                        {
                            foreach (var window in windowsToClose)
                            {
                                window.Delete();
                            }
                        }));
                    }
                }

                if (oblaLioWindowIsCurrentlyOpen)
                {
                    return false;
                }

                Unsupported.ClearStatus();  // if the "model is building" message hits, the program won't close

                // An abandoned script window would otherwise block the application from exiting.
                ToolMelmedexMethods.CloseAllScriptWindows();

                Application.Exit();
                return true;
            }
            catch
            {
                // Application.Exit() may throw when called from within a document event handler.
                return true;
            }
        }

        /// <summary>
        /// When an import fails, forwards the error and warning status messages to Workbench
        /// so that the user sees why no geometry was imported.
        /// </summary>
        private void ProcessImportStatusMessages()
        {
            List<string> errors = new List<string>();
            List<string> warnings = new List<string>();
            foreach (var statusItem in Unsupported.StatusItems)
            {
                if (statusItem.Type == StatusMessageType.Error)
                {
                    errors.Add(statusItem.Message);
                }
                else if (statusItem.Type == StatusMessageType.Warning)
                {
                    warnings.Add(statusItem.Message);
                }
            }

            // Duplicates are removed within the errors and within the warnings separately, and
            // every error is posted before any warning. Status items of other types are ignored.
            errors = errors.Distinct().ToList();
            warnings = warnings.Distinct().ToList();

            foreach (var errorMessage in errors)
            {
                callback.PostSCErrorMessage(errorMessage);
            }
            foreach (var warningMessage in warnings)
            {
                callback.PostSCWarningMessage(warningMessage);
            }
        }
    }
}
