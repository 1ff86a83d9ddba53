using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Api.V23.Unsupported.Internal;
namespace OblaLio.Api.V23.Unsupported.Internal
{
    using Edge = OblaLio.Api.V23.Modeler.Edge;
    using Face = OblaLio.Api.V23.Modeler.Face;

        /// <summary>
        /// Runs client code inside a command block on the session. Each entry point checks the
        /// command text, opens a block, runs the code and always closes the block, even when the
        /// code throws.
        /// </summary>
        internal class MelmedexWriteBlockStatic : RemoteStatic
        {
            private static MelmedexWriteBlockStatic instance;
            public static MelmedexWriteBlockStatic Instance
            {
                // Created on first access through SingleCall.Create and reused on every later
                // call.
                get { return instance ?? (instance = SingleCall.Create<MelmedexWriteBlockStatic>()); }
            }

            /// <summary>
            /// The command text is checked on the calling thread, before the work moves to the main
            /// thread. An empty or untrimmed text therefore throws to the caller, and no block is
            /// ever opened.
            /// </summary>
            public void ExecuteTaskOnMainThread(string commandText, TaskShim shim, bool addToLastCommand)
            {
                Argument.StringIsNotEmpty("commandText", commandText);
                Argument.StringIsNotTrimmable("commandText", commandText);
                // The whole block, from start to end, runs as one unit on the main thread. The
                // session is therefore only touched from that thread.
                OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(delegate
                {
                    // StartBlock sits outside the try. If starting fails, EndBlock is not called
                    // for a block that never opened.
                    StartBlock(null, commandText);
                    try
                    {
                        // ExecuteClientCode swallows lock, command and cancellation exceptions.
                        // Any other exception leaves this method, but only after the finally has
                        // closed the block.
                        ExecuteClientCode(new Task(shim.Execute));
                    }
                    finally
                    {
                        // The finally closes the block even when the client code throws an
                        // exception that is not swallowed. This keeps every StartCommand paired
                        // with an EndCommand.
                        EndBlock(null, addToLastCommand);
                    }
                }));
            }

            /// <summary>
            /// Same as ExecuteTaskOnMainThread, but runs on the current thread and opens the block
            /// with tracking ignored.
            /// </summary>
            public void ExecuteWithoutTracking(string commandText, TaskShim shim, bool addToLastCommand)
            {
                Argument.StringIsNotEmpty("commandText", commandText);
                Argument.StringIsNotTrimmable("commandText", commandText);
                // The third argument true sets ignoreTracking, which is the only difference from a
                // tracked block.
                StartBlock(null, commandText, true);
                try
                {
                    ExecuteClientCode(new Task(shim.Execute));
                }
                finally
                {
                    EndBlock(null, addToLastCommand);
                }
            }

            /// <summary>
            /// Main-thread variant of ExecuteWithoutTracking. The text checks still run on the
            /// calling thread.
            /// </summary>
            public void ExecuteWithoutTrackingMainThread(string commandText, TaskShim shim, bool addToLastCommand)
            {
                Argument.StringIsNotEmpty("commandText", commandText);
                Argument.StringIsNotTrimmable("commandText", commandText);

                OblaLio.UserInterface.ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(delegate
                {
                    StartBlock(null, commandText, true);

                    try
                    {
                        ExecuteClientCode(new Task(shim.Execute));
                    }
                    finally
                    {
                        EndBlock(null, addToLastCommand);
                    }
                }));
            }

            /// <summary>
            /// The command may be null, as every caller in this class passes. The three other flags
            /// passed to StartCommand are fixed here.
            /// </summary>
            public void StartBlock(Command command, string commandText, bool ignoreTracking = false)
            {
                // Command.Unwrap takes the parameter name, so a failure can name "command".
                OblaLio.UserInterface.Session.Current.StartCommand(Command.Unwrap("command", command), commandText, true, ignoreTracking, false);
            }

            /// <summary>
            /// Cleanup runs while the block is still open, before the update state is created and
            /// the command ends. Bodies and documents deleted here are handled inside the same
            /// block.
            /// </summary>
            public void EndBlock(Command command, bool addToLastCommand)
            {
                // Discards new bodies that ended up unused before the block is closed.
                NewBodies.DeleteUnusedBodies();
                NewDocuments.DeleteUnusedDocuments();
                // The session update state is created before EndCommand, so it is in place when
                // the command ends.
                OblaLio.UserInterface.Session.Current.CreateSessionUpdateState();
                // addToLastCommand is passed through to EndCommand unchanged.
                OblaLio.UserInterface.Session.Current.EndCommand(Command.Unwrap("command", command), addToLastCommand, false);
            }

            /// <summary>
            /// Runs the task and turns known failures into status messages instead of exceptions.
            /// Exceptions of any other type still propagate to the caller.
            /// </summary>
            public static void ExecuteClientCode(Task task)
            {
                try
                {
                    task.Invoke();
                }
                catch (LockedException e)
                {
                    // A locked-item failure reports its OriginalMessage to the session status
                    // queue. A null or empty message is dropped silently.
                    string message = e.OriginalMessage;
                    if (!string.IsNullOrEmpty(message))
                        OblaLio.UserInterface.Session.Current.StatusQueue.ReportStatus(message);
                }
                catch (CommandException e)
                {
                    // A command failure is reported through the application together with its
                    // message type and shim. A null or empty message produces no report.
                    string message = e.Message;
                    if (!string.IsNullOrEmpty(message))
                        ApplicationStatic.Instance.ReportStatus(message, e.MessageType, e.TaskShim);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is ignored.
                }
            }

        }
}
namespace OblaLio.Api.V23.Unsupported.Internal
{
    using Edge = OblaLio.Api.V23.Modeler.Edge;
    using Face = OblaLio.Api.V23.Modeler.Face;

    /// <summary>
    /// An attribute used to flag a Stride face selection.
    /// </summary>
    public class StrideFaceSelectionAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StrideFaceSelectionAttribute"/> class.
        /// </summary>
        public StrideFaceSelectionAttribute()
        {
        }
    }
    /// <summary>
    /// Maps the internal feature-track message type to the public one.
    /// </summary>
    internal static class FeatureTrackMessageHelper
    {
        /// <summary>
        /// Only Error and Warning have a public counterpart. Any other value throws
        /// ArgumentOutOfRangeException that names the type argument.
        /// </summary>
        public static FeatureTrackMessageType ToExternal(this Commands.Scripting.Helpers.APIHelper.FeatureTrackMessageType type)
        {
            switch (type)
            {
                case Commands.Scripting.Helpers.APIHelper.FeatureTrackMessageType.Error:
                    return FeatureTrackMessageType.Error;
                case Commands.Scripting.Helpers.APIHelper.FeatureTrackMessageType.Warning:
                    return FeatureTrackMessageType.Warning;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
    /// <summary>
    /// This event is raised after a command is complete.
    /// </summary>
    [Serializable]
    public class FeatureTrackCommandCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// Event arguments for when a FeatureTrack command has been run.
        /// </summary>
        public FeatureTrackCommandCompleteEventArgs()
        {
            
        }
    }

    /// <summary>
    /// Contains information about a selection change event.
    /// </summary>
    public class SelectedGroupChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedGroupChangedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedGroups">The selected groups.</param>
        public SelectedGroupChangedEventArgs(ICollection<Group> selectedGroups)
        {
            // The collection is stored as given, so later changes by the raiser would show through
            // this property.
            SelectedGroups = selectedGroups;
        }


        /// <summary>
        /// Gets the selected groups.
        /// </summary>
        /// <value>The selected groups.</value>
        public ICollection<Group> SelectedGroups { get; }
    }

    
    /// <summary>
    /// This event is raised when a script is generated.
    /// </summary>
    [Serializable]
    public class ScriptGeneratedEventArgs : EventArgs
    {
        private readonly string _script;

        /// <summary>
        /// Initializes a new instance of the <see cref="ScriptGeneratedEventArgs"/> class.
        /// </summary>
        /// <param name="script">The script.</param>
        public ScriptGeneratedEventArgs(string script)
        {
            _script = script;
        }

        /// <summary>
        /// Gets the script.
        /// </summary>
        /// <value>The script.</value>
        public string Script
        {
            get { return _script; }
        }

    }

    /// <summary>
    /// Class FeatureTrackMessageEventArgs.
    /// </summary>
    [Serializable]
    public class FeatureTrackMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>The type.</value>
        public FeatureTrackMessageType Type { get; }

        /// <summary>
        /// The Message associated with the event.
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// Feature track message event args
        /// </summary>
        /// <param name="script">Feature track message to display.</param>
        /// <param name="type">Message type.</param>
        public FeatureTrackMessageEventArgs(string script, FeatureTrackMessageType type)
        {
            // The constructor parameter named script holds the message text. It is stored as
            // Message.
            Type = type;
            Message = script;
        }
    }
    /// <summary>
    /// Methods specific for Melmedex's additional API
    /// </summary>
    public class MelmedexMethods
    {
        /// <summary>
        /// Cached on first use by the Static property and shared by every static member of this
        /// class.
        /// </summary>
        private static MelmedexMethodsStatic factory;

        private static MelmedexMethodsStatic Static
        {
            // Created on first access through SingleCall.Create and reused on every later call.
            get { return factory ?? (factory = SingleCall.Create<MelmedexMethodsStatic>()); }
        }
        /// <summary>
        /// Gets the named item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>System.String.</returns>
        public static string GetPName(Topology item)
        {
            return Static.GetPName(item);
        }

        /// <summary>
        /// Determines whether [is body contained] [the specified desbody a].
        /// </summary>
        /// <param name="desBodyA">The desbody a.</param>
        /// <param name="desBodyB">The desbody b.</param>
        /// <returns><c>true</c> if [is body contained] [the specified desbody a]; otherwise, <c>false</c>.</returns>
        public static bool IsBodyContained(DesignBody desBodyA, DesignBody desBodyB)
        {
            return Static.IsBodyContained(desBodyA, desBodyB);
        }

    /// <summary>
    /// Determines whether [is body contained] [the specified desbody a].
    /// </summary>
    /// <param name="desBodyA">The desbody a.</param>
    /// <param name="desBodyB">The desbody b.</param>
    /// <returns><c>true</c> if [is body contained] [the specified desbody a]; otherwise, <c>false</c>.</returns>
    public static bool IsBodyContained(IDesignBody desBodyA, IDesignBody desBodyB)
        {
            return Static.IsBodyContained(desBodyA, desBodyB);
        }

    /// <summary>
    /// Function to find and repair vertices that are very close (+/- cutoffTol) to the XY plane.
    /// </summary>
    /// <param name="desBodyA">The design body to repair (consumed).</param>
    /// <param name="transform">
    /// Transformation matrix for body location in global coordinates. Pass Identity to obtain local operations.
    /// </param>
    /// <param name="cutoffTol">Defines how close to the XY plane the vertices will be repaired.</param>
    public static void RepairBodyVerticesInXYPlane(DesignBody desBodyA, OblaLio.Api.V23.Geometry.Matrix transform, double cutoffTol)
        {
            Static.RepairBodyVerticesInXYPlane(desBodyA, transform, cutoffTol);
        }

    /// <summary>
    /// Gets the Id of the body.  This id is used by the meshing application for Named Selections
    /// </summary>
    /// <param name="body">The body to query.</param>
    /// <returns>Id of body.</returns>
    public static int GetBodyID(OblaLio.Api.V23.Modeler.Body body)
        {
            return Static.GetBodyID(body);
        }

    /// <summary>
    /// Sets the name of the system.
    /// </summary>
    /// <param name="systemName">Name of the system.</param>
    public static void SetSystemName(string systemName)
        {
            Static.SetSystemName(systemName);
        }

    /// <summary>
    /// Sets the default tab.
    /// </summary>
    /// <param name="commandName">Name of the command.</param>
    public static void SetDefaultTab(string commandName)
        {
            Static.SetDefaultTab(commandName);
        }

    /// <summary>
    /// Closes all script windows.
    /// </summary>
    public static void CloseAllScriptWindows()
        {
            Static.CloseAllScriptWindows();
        }

    /// <summary>
    /// Scripts the is running.
    /// </summary>
    /// <returns><c>true</c> if this instance is script running; otherwise, <c>false</c>.</returns>
    public static bool IsScriptRunning()
        {
            return Static.IsScriptRunning();
        }

    /// <summary>
    /// Tries to convert a "localized" command name to an "invariant" command name
    /// </summary>
    /// <param name="commandName">
    /// The string that may be localized
    /// </param>
    /// <param name="invariantCommandName">
    /// Output locale-invariant command name
    /// </param>
    /// <returns>
    /// True if the localized name was found, false otherwise
    /// </returns>
    public static bool TryGetInvariantCommandName(string commandName, out string invariantCommandName)
        {
            return Static.TryGetInvariantCommandName(commandName, out invariantCommandName);
        }

    /// <summary>
    /// Enables the import stride.
    /// </summary>
    /// <value>The enable import stride.</value>
    public static bool EnableStrideImport
    {
            // The getter and setter must use the same option name, or the setter would write a
            // different option than the getter reads.
            get { return IncubatorOptions.IsEnabled("Enable Stride"); }
            set { IncubatorOptions.SetOption("Enable Stride", value); }
        }

    #region LightWeight Representation Methods

    /// <summary>
    /// Determines whether the specified body is lightweight.
    /// </summary>
    /// <param name="body">The body.</param>
    /// <returns><c>true</c> if the specified body is lightweight; otherwise, <c>false</c>.</returns>
    public static bool IsBodyLightweight(IDesignBody body)
        {
            return Static.IsBodyLightweight(body);
        }

    /// <summary>
    /// Labels faces of a LightWeight body.
    /// </summary>
    /// <param name="body">The body.</param>
    /// <returns><c>true</c> if successfully labeled, <c>false</c> otherwise.</returns>
    [Obsolete]
    public static bool LabelLightweightFaces(IDesignBody body)
        {
            return Static.LabelLightweightFaces(body);
        }

    /// <summary>
    /// Labels edges of a LightWeight Face
    /// </summary>
    /// <param name="face">The face.</param>
    /// <returns><c>true</c> if successfully labeled, <c>false</c> otherwise.</returns>
    [Obsolete]
    public static bool LabelLightweightEdges(IDesignFace face)
        {
            return Static.LabelLightweightEdges(face);
        }


    /// <summary>
    /// Toggles Heavyweight.
    /// </summary>
    /// <param name="body">The body.</param>
    /// <returns><c>true</c> if toggled successfully, <c>false</c> otherwise.</returns>
    public static bool ToggleHeavyweight(IDesignBody body)
    {
      return Static.ToggleHeavyweight(body);
    }

    /// <summary>
    /// Toggles heavyweight representation for a body.
    /// </summary>
    /// <param name="body">Body to toggle.</param>
    /// <remarks>The body must be parented</remarks>
    /// <returns>If the given body becomes lightweight, returns the set of new heavyweight bodies created. Else, returns an empty collection.</returns>
    public static ICollection<Body> ToggleHeavyweight(Body body)
    {
      return Static.ToggleHeavyweight(body);
    }

    #endregion

    #region ReplaceBody Methods

    /// <summary>
    /// Starts the replace.
    /// </summary>
    /// <param name="items">The items.</param>
    /// <returns>Guid.</returns>
    public static Guid StartReplace(IList<IDocObject> items)
    {
      return Static.StartReplace(items);
            
    }
        
    /// <summary>
    /// Ends the replace.
    /// </summary>
    /// <param name="id">The id.</param>
    /// <param name="items">The items.</param>
    public static void EndReplace(Guid id, IList<IDocObject> items)
        {
            Static.EndReplace(id, items);
        }
        #endregion

        #region Enable Drag/Drop pre-selection

        /// <summary>
        /// Enables the drag drop pre selection.
        /// </summary>
        /// <param name="filter">The filter.</param>
        public static void EnableDragDropPreSelection(string filter)
        {
            Static.EnableFileDragDropPresSelection(filter);
        }

        #endregion

        #region New Document Options

        /// <summary>
        /// Gets options for new document metric units.
        /// </summary>
        /// <returns>One of the MetricUnits values.</returns>
        public static MetricUnits GetNewDocumentMetricUnits()
        {
            return Static.GetNewDocumentMetricUnits();
        }

        /// <summary>
        /// Sets the new document metric unit setting for the given measurement type.
        /// </summary>
        /// <param name="units">The type of units to modify (length or angle).</param>
        /// <param name="metricUnits">The metric unit to set.</param>
        public static void SetNewDocumentMetricUnits(Units units, MetricUnits metricUnits)
        {
            Static.SetNewDocumentMetricUnits(units, metricUnits);
        }

        /// <summary>
        /// Gets option for New Document Imperial Units.
        /// </summary>
        /// <returns>One of the ImperialUnits values.</returns>
        public static ImperialUnits GetNewDocumentImperialUnits()
        {
            return Static.GetNewDocumentImperialUnits();
        }

        /// <summary>
        /// Sets the new document imperial unit setting for the given measurement type.
        /// </summary>
        /// <param name="units">The type of units to modify (length or angle).</param>
        /// <param name="imperialUnits">The imperial unit to set.</param>
        public static void SetNewDocumentImperialUnits(Units units, ImperialUnits imperialUnits)
        {
            Static.SetNewDocumentImperialUnits(units, imperialUnits);
        }

        /// <summary>
        /// Gets one of the UnitsSystemType options for new document units system.
        /// </summary>
        /// <returns>A UnitsSystemType option which specifies if the new document uses either Metric or Imperial units.</returns>
        public static UnitsSystemType GetNewDocumentUnitsSystem()
        {
            return Static.GetNewDocumentUnitsSystem();
        }

        /// <summary>
        /// Sets the new document units system (measurement system type) for the given units type.
        /// </summary>
        /// <param name="units">The type of units to modify (length or angle).</param>
        /// <param name="unitsSystem">The units system (Metric or Imperial) to use.</param>
        public static void SetNewDocumentUnitsSystem(Units units, UnitsSystemType unitsSystem)
        {
            Static.SetNewDocumentUnitsSystem(units, unitsSystem);
        }

        #endregion

        /// <summary>
        /// Determines whether [is partmanager required] [the specified path].
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns><c>true</c> if [is partmanager required] [the specified path]; otherwise, <c>false</c>.</returns>
        public static bool DoesFileRequiresPartManagerImportDueToSpecialChars(string path)
        {
            return Static.DoesFileRequiresPartManagerImportDueToSpecialChars(path);
        }

        /// <summary>
        /// Gets the state of the total update.
        /// </summary>
        /// <param name="docObject">The doc object.</param>
        /// <returns>TotalUpdateState.</returns>
        public static TotalUpdateState GetTotalUpdateState(IDocObject docObject)
        {
            return Static.GetTotalUpdateState(docObject);
        }

        #region Get/Set RenderQuality

        /// <summary>
        /// The OblaLio's RenderQuality option.
        /// </summary>
        /// <value>The render quality.</value>
        public static RenderQuality RenderQuality
        {
            get { return Static.RenderQuality; }
        }

        #endregion
        #region CAD Facet Quality

        /// <summary>
        /// Gets CAD-level RenderQuality for individual body.
        /// </summary>
        /// <param name="desBody">The body to query.</param>
        /// <returns>RenderQuality for desBody.</returns>
        public static RenderQuality GetRenderQuality(DesignBody desBody)
        {
            return Static.GetRenderQuality(desBody);
        }


        /// <summary>
        /// Sets CAD-level RenderQuality for individual body.
        /// </summary>
        /// <param name="desBody">The body to set.</param>
        /// <param name="renderQuality">The quality to use for desBody.</param>
        public static void SetRenderQuality(DesignBody desBody, RenderQuality renderQuality)
        {
            Static.SetRenderQuality(desBody, renderQuality);
        }
        #endregion



        #region ScriptRecord

        /// <summary>
        /// Starts recording a script.
        /// </summary>
        /// <param name="withMetadata">If true the script will be written 
        /// with metadata.</param>
        public static void StartScriptRecord(bool withMetadata)
        {
            Static.StartScriptRecord(withMetadata);
        }

        /// <summary>
        /// Stops recording a script.
        /// </summary>
        public static void EndScriptRecord()
        {
            Static.EndScriptRecord();
        }
        #endregion

        #region Associative Synch

        /// <summary>
        /// Imports a cad file part, maintaining "associative links" with the original file.
        /// </summary>
        /// <param name="part">The part to import into.</param>
        /// <param name="fileName">The CAD file.  Requires CAD Import be enabled.</param>
        /// <param name="table">The transform table from old to new.</param>
        /// <returns>The resulting imported part.</returns>
        public static IPart AssociativeImport(IPart part, string fileName, ref byte[] table)
        {
            // Passes an empty forceId list and discards the heuristicResolved output, which
            // callers of this overload never see.
            IList<IDocObject> ignore;
            // The table is passed by ref, so the caller's array can be replaced by the call.
            return Static.AssociativeImport(part, fileName, ref table, new List<IDocObject>(), out ignore);
        }

        /// <summary>
        /// Imports a cad file part, maintaining "associative links" with the original file.
        /// </summary>
        /// <param name="part">The part to import into.</param>
        /// <param name="fileName">The CAD file.  Requires CAD Import be enabled.</param>
        /// <param name="ignoreUnmodified">True to allow reselection of unmodified design objects to the same design object.</param>
        /// <param name="table">The transform table from old to new.</param>
        /// <returns>The resulting imported part.</returns>
        public static IPart AssociativeImport(IPart part, string fileName, bool ignoreUnmodified, ref byte[] table)
        {
            // Same as the shorter overload, with ignoreUnmodified passed through.
            IList<IDocObject> ignore;
            return Static.AssociativeImport(part, fileName, ignoreUnmodified, ref table, new List<IDocObject>(), out ignore);
        }

        /// <summary>
        /// Imports a cad file part, maintaining "associative links" with the original file.
        /// </summary>
        /// <param name="part">The part to import into.</param>
        /// <param name="fileName">The CAD file.  Requires CAD Import be enabled.</param>
        /// <param name="table">The transform table from old to new.</param>
        /// <param name="forceId">The list of objects to use specific values for when new IDs are generated.</param>
        /// <param name="heuristicResolved">A list of objects that were reselected to a different reselection point, in Test only.</param>
        /// <returns>The resulting imported part.</returns>
        public static IPart AssociativeImport(IPart part, string fileName, ref byte[] table, IList<IDocObject> forceId, out IList<IDocObject> heuristicResolved)
        {
            return Static.AssociativeImport(part, fileName, ref table, forceId, out heuristicResolved);
        }

        /// <summary>
        /// Imports a cad file part, maintaining "associative links" with the original file.
        /// </summary>
        /// <param name="part">The part to import into.</param>
        /// <param name="fileName">The CAD file.  Requires CAD Import be enabled.</param>
        /// <param name="ignoreUnmodified">True to allow reselection of unmodified design objects to the other unmodified design objects.</param>
        /// <param name="table">The transform table from old to new.</param>
        /// <param name="forceId">The list of objects to use specific values for when new IDs are generated.</param>
        /// <param name="heuristicResolved">A list of objects that were reselected to a different reselection point, in Test only.</param>
        /// <returns>The resulting imported part.</returns>
        public static IPart AssociativeImport(IPart part, string fileName, bool ignoreUnmodified, ref byte[] table, IList<IDocObject> forceId, out IList<IDocObject> heuristicResolved)
        {
            return Static.AssociativeImport(part, fileName, ignoreUnmodified, ref table, forceId, out heuristicResolved);
        }

        /// <summary>
        /// Records the script.
        /// </summary>
        /// <param name="script">The script.</param>
        /// <param name="comment">The comment.</param>
        public static void RecordScript(string script, string comment)
        {
            Static.RecordScript(script, comment);
        }

        /// <summary>
        /// Occurs when [script document open].
        /// </summary>
        public static event EventHandler<SubjectEventArgs<Document>> ScriptDocumentOpen
        {
            add
            {
                // Each add wraps the handler in a new EventHandlerShim before handing it on.
                Static.Add_ScriptFileOpened(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
            remove
            {
                // Removal wraps the handler in a new shim as well, rather than reusing the one
                // created on add.
                Static.Remove_ScriptFileOpened(new EventHandlerShim<SubjectEventArgs<Document>>(value));
            }
        }
        #endregion

        #region Group Events
        /// <summary>
        /// Event raised when a group is selected.
        /// </summary>
        public static event EventHandler<SelectedGroupChangedEventArgs> SelectedGroupChanged
        {
            add
            {
                Static.Add_SelectedGroupChanged(new EventHandlerShim<SelectedGroupChangedEventArgs>(value));
            }
            remove
            {
                Static.Remove_SelectedGroupChanged(new EventHandlerShim<SelectedGroupChangedEventArgs>(value));
            }
        }
        #endregion

        #region ScriptGenerator

       

        /// <summary>
        /// Occurs when [script generated].
        /// </summary>
        public static event EventHandler<ScriptGeneratedEventArgs> ScriptGenerated
        {
            add
            {
                Static.Add_ScriptGenerated(new EventHandlerShim<ScriptGeneratedEventArgs>(value));
            }
            remove
            {
                Static.Remove_ScriptGenerated(new EventHandlerShim<ScriptGeneratedEventArgs>(value));
            }
        }
        #endregion

        #region FeatureTrackMessages

        /// <summary>
        /// Occurs when a FeatureTrack message is raised
        /// </summary>
        public static event EventHandler<FeatureTrackMessageEventArgs> FeatureTrackMessage
        {
            // Each add and remove creates its own shim around the handler.
            add { Static.Add_FeatureTrackMessage(new EventHandlerShim<FeatureTrackMessageEventArgs>(value)); }
            remove { Static.Remove_FeatureTrackMessage(new EventHandlerShim<FeatureTrackMessageEventArgs>(value)); }
        }

        /// <summary>
        /// Occurs when a FeatureTrack command is complete
        /// </summary>
        public static event EventHandler<FeatureTrackCommandCompleteEventArgs> FeatureTrackCommandComplete
        {
            add { Static.Add_FeatureTrackCommandComplete(new EventHandlerShim<FeatureTrackCommandCompleteEventArgs>(value)); }
            remove { Static.Remove_FeatureTrackCommandComplete(new EventHandlerShim<FeatureTrackCommandCompleteEventArgs>(value)); }
        }
        #endregion

        #region Object Delete Events

        /// <summary>
        /// This event is raised after docObjects have been deleted.
        /// </summary>
        /// <example>
        /// <code language="CS">
        /// public void Connect()
        /// {
        ///     MelmedexMethods.ObjectsDeleteComplete += MelmedexMethods_ObjectsDeleteComplete;
        /// }
        /// 
        /// void MelmedexMethods_ObjectsDeleteComplete(object sender, SubjectEventArgs&lt;ICollection&lt;IDocObject&gt;&gt; e)
        /// {
        ///     foreach (var id in e.Subject)
        ///     {
        ///          RemoveSelectionHandling(id as DesignBody);
        ///     }
        /// }
        /// </code>
        /// </example>
        public static event EventHandler<SubjectEventArgs<ICollection<IDocObject>>> ObjectsDeleteComplete
        {
            add
            {
                Static.Add_ObjectsDeleted(new EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value));
            }
            remove
            {
                Static.Remove_ObjectsDeleted(new EventHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value));
            }
        }

        /// <summary>
        /// This event is raised prior to deletion of a set of DocObjects.
        /// Cancel affects all deletions initiated from the interface, command script and API.
        /// </summary>
        /// <example>
        /// <code language="CS">
        /// public void Connect()
        /// {
        ///     MelmedexMethods.AllowDelete += MelmedexMethods_AllowDelete;
        /// }
        ///
        /// void MelmedexMethods_AllowDelete(object sender, CancelEventArgs&lt;SubjectEventArgs&lt;ICollection&lt;IDocObject&gt;&gt;&gt; e)
        /// {
        ///      //display a warning and cancel the delete when trying to a delete design bodies
        ///      foreach (var id in e.Subject.Subject)
        ///      {
        ///          if (id is DesignBody)
        ///          {
        ///              e.Cancel = true;
        ///              MessageBox.Show("Computations are dependent on ALL the design bodies. Deletion is not allowed.", "Delete Design Bodies", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        ///              break;
        ///          }
        ///      }
        ///   }
        ///}
        /// </code>
        /// </example>
        public static event CancelHandler<SubjectEventArgs<ICollection<IDocObject>>> AllowDelete
        {
            add
            {
                // CancelHandlerShim is used here, unlike the other events, so a handler can cancel
                // the deletion.
                Static.Add_ObjectsDeleting(new CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value));
            }
            remove
            {
                Static.Remove_ObjectsDeleting(new CancelHandlerShim<SubjectEventArgs<ICollection<IDocObject>>>(value));
            }
        }

        #endregion
        #region Replace Monikers

        /// <summary>
        /// Adds the replacement.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="document">The document.</param>
        /// <param name="original">The original.</param>
        /// <param name="replacement">The replacement.</param>
        public static void AddReplacement<T>(Document document, Moniker<T> original, Moniker<T> replacement) where T : class, IDocObject
        {
            Static.AddReplacement<T>(document, original, replacement);
        }
        #endregion

        #region IHasMoniker

        /// <summary>
        /// Tries the convert API.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if [try convert API] [the specified object]; otherwise, <c>false</c>.</returns>
        public static bool TryConvertAPI<T>(object obj, out T value)
        {
            return Static.TryConvertAPI<T>(obj, out value);
        }
        #endregion

        #region Get Document and Id

        /// <summary>
        /// Gets all documents.
        /// </summary>
        /// <returns>List of documents in this session.</returns>
        public static ICollection<Document> GetAllDocuments()
        {
            return Static.GetAllDocuments();
        }

        /// <summary>
        /// Gets the document id.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The document's unique Guid.</returns>
        public static Guid GetDocumentId(Document doc)
        {
            return Static.GetDocumentId(doc);
        }

        /// <summary>
        /// Gets the document id.
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns>The document's runtime </returns>
        public static int GetDocumentRuntimeId(Document doc)
        {
            return Static.GetDocumentRuntimeId(doc);
        }

        /// <summary>
        /// Finds the document object belonging to this document id.
        /// </summary>
        /// <param name="id">The document id.</param>
        /// <returns>The document, if this id belongs to a document in this session, Null otherwise.</returns>
        public static Document GetDocument(Guid id)
        {
            return Static.GetDocument(id);
        }

        /// <summary>
        /// Finds the document object belonging to this document id.
        /// </summary>
        /// <param name="runtimeKey">The document runtime key.</param>
        /// <returns>The document, if the runtimeKey belongs to a document in this session, Null otherwise.</returns>
        public static Document GetDocument(int runtimeKey)
        {
            return Static.GetDocument(runtimeKey);
        }
        #endregion

        #region Geometry Methods

        /// <summary>
        /// Creates a patch sheet from the supplied proper trimmed curves.
        /// </summary>
        /// <param name="curves">The Curves to use as the path.</param>
        /// <returns>A Body with the patch sheet.</returns>
        public static OblaLio.Api.V23.Modeler.Body CreatePatchSheet(ICollection<ITrimmedCurve> curves)
        {
            return Static.CreatePatchSheet(curves);
        }

        /// <summary>
        /// Creates the offset loops.
        /// </summary>
        /// <param name="edges">The Edges to use as the path.  They must be coedge and against the from node.</param>
        /// <param name="distance">The offset distance.  Negative to be inside.</param>
        /// <param name="face">The owning Face.</param>
        /// <returns>System.Collections.Generic.ICollection&lt;OblaLio.Api.V23.Geometry.ITrimmedCurve&gt;.</returns>
        public static ICollection<ITrimmedCurve> OffsetLoops(ICollection<Edge> edges, double distance, Face face)
        {
            return Static.OffsetLoops(edges, distance, face);
        }

        /// <summary>
        /// An alternative to WeakMerge that takes a collection of edges on the same face and offsets 
        /// them the given distance with a conical blend at sharp corners.
        /// </summary>
        /// <param name="face">Face to copy the edges on and merge offset curves back onto.</param>
        /// <param name="edges">Edges to offset.</param>
        /// <param name="distance">Distance to offset edges.</param>
        /// <returns>List of trimmed curves created from offsetting the edges.</returns>
        public static ICollection<ITrimmedCurve> CopyEdge(Face face, ICollection<Edge> edges, double distance)
        {
            return Static.CopyEdge(face, edges, distance);
        }
        #endregion
        #region Invoke Open/Export/Import

        /// <summary>
        /// Open the specified file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="configFilePath">The config file path for CAD imports.</param>
        public static void OpenDocument(string filePath, string configFilePath)
        {
            Static.OpenDocument(filePath, configFilePath);
        }

        /// <summary>
        /// Exports the document.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="configFilePath">The config file path for CAD imports.</param>
        public static void ExportDocument(string filePath, string configFilePath)
        {
            Static.ExportDocument(filePath, configFilePath);
        }

        /// <summary>
        /// Inserts the document.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="configFilePath">The config file path for CAD imports.</param>
        public static void InsertDocument(string filePath, string configFilePath)
        {
            Static.InsertDocument(filePath, configFilePath);
        }
        #endregion

        /// <summary>
        /// Splits the open bodies.
        /// </summary>
        /// <param name="targetBody">The target body.</param>
        /// <param name="toolBodies">The tool bodies.</param>
        /// <param name="toolPlanes">The tool planes.</param>
        /// <param name="extendIntersections">if set to <c>true</c> [extend intersections].</param>
        /// <returns><c>true</c> if [split open bodies] [the specified target body]; otherwise, <c>false</c>.</returns>
        public static bool SplitOpenBodies(OblaLio.Api.V23.Modeler.Body targetBody, ICollection<OblaLio.Api.V23.Modeler.Body> toolBodies, ICollection<Plane> toolPlanes, bool extendIntersections)
        {
            return Static.SplitOpenBodies(targetBody, toolBodies, toolPlanes, extendIntersections);
        }

        /// <summary>
        /// Registers the custom object post update.
        /// </summary>
        /// <param name="wrapper">The wrapper.</param>
        public static void RegisterCustomObjectPostUpdate(CustomWrapper wrapper)
        {
            Static.RegisterCustomObjectPostUpdate(wrapper);
        }

        /// <summary>
        /// Determines whether [is wrapper post updating] [the specified wrapper].
        /// </summary>
        /// <param name="wrapper">The wrapper.</param>
        /// <returns><c>true</c> if [is wrapper post updating] [the specified wrapper]; otherwise, <c>false</c>.</returns>
        public static bool IsWrapperPostUpdating(ICustomWrapperPostUpdate wrapper)
        {
            return Static.IsCustomObjectPostUpdating(wrapper);
        }

        #region Workbench

        /// <summary>
        /// Attaches the workbench to the document.
        /// </summary>
        /// <param name="doc">The document.</param>
        public static void AttachWorkbenchToDocument(Document doc)
        {
            Static.AttachWorkbenchToDocument(doc);
        }

        /// <summary>
        /// De-attaches the workbench to the document.
        /// </summary>
        /// <param name="doc">The document.</param>
        public static void DeAttachWorkbenchToDocument(Document doc)
        {
            Static.DeAttachWorkbenchToDocument(doc);
        }
        #endregion

        #region FeatureTrack

        /// <summary>
        /// Query whether the document was run to the end by FeatureTrack
        /// </summary>
        /// <param name="doc">The document.</param>
        /// <returns></returns>
        public static bool FeatureTrackRunToEnd(Document doc)
        {
            return Static.FeatureTrackRunToEnd(doc);
        }

        /// <summary>
        /// Runs the after command.
        /// </summary>
        /// <param name="action">The action.</param>
        public static void RunAfterCommand(Action action)
        {
            Static.RunAfterCommand(action);
        }

        /// <summary>
        /// Logs the update parameter command.
        /// </summary>
        /// <param name="command">The command.</param>
        public static void LogUpdateParameterCommand(Command command)
        {
            Static.LogUpdateParameterCommand(command);
        }


        #endregion

        #region Ray-Fire

        /// <summary>
        /// Casts a ray from a point.
        /// </summary>
        /// <param name="body">The body to cast rays on.</param>
        /// <param name="ray">The ray to cast.</param>
        /// <param name="maxDistance">The maximum distance to search.</param>
        /// <returns>System.Collections.Generic.IList&lt;System.Collections.Generic.KeyValuePair&lt;OblaLio.Api.V23.Modeler.Topology, OblaLio.Api.V23.Geometry.Point&gt;&gt;.</returns>
        public static IList<KeyValuePair<Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, Line ray, double maxDistance)
        {
            return Static.RayFire(body, ray, maxDistance);
        }

        /// <summary>
        /// Rays the fire.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="points">The points.</param>
        /// <param name="maxDistance">The maximum distance.</param>
        /// <returns>System.Collections.Generic.IList&lt;System.Collections.Generic.KeyValuePair&lt;OblaLio.Api.V23.Modeler.Topology, OblaLio.Api.V23.Geometry.Point&gt;&gt;.</returns>
        public static IList<KeyValuePair<Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, Direction direction, ICollection<Point> points, double maxDistance)
        {
            // Fires one ray per point and flattens all hits into one list. The points that
            // produced the hits cannot be recovered. An empty points collection gives an empty
            // list.
            var results = new List<KeyValuePair<Topology, Point>>();

            foreach (var point in points)
            {
                // The ray starts at each point and runs in the shared direction.
                var ray = Line.Create(point, direction);
                results.AddRange(Static.RayFire(body, ray, maxDistance));
            }

            return results;
        }


        /// <summary>
        /// Casts rays in the given direction from the given points.
        /// </summary>
        /// <param name="body">The body is the body that the ray is cast on.</param>
        /// <param name="direction">The direction to cast the rays in.</param>
        /// <param name="points">The points to cast the rays from.</param>
        /// <param name="maxDistance">The distance to traverse. Negative is missing by definition.</param>
        /// <returns>
        /// Returns an IList of IList(KeyValuePairs of Topology and Points)
        /// The order of the ray hits in the inner IList are from the cast point outward.
        /// The order of the origin points in the outer IList is same as the IList of points supplied in the function parameters.
        /// If you need to track the points that cause hits, you should use the regular RayFire algorithm.
        /// The result will contain a collection index for each point. If it is not hit,
        /// it will contain an index (null/Nothing) for that point.
        /// </returns>
        public static IList<IList<KeyValuePair<Topology, Point>>> RayFireOrdered(OblaLio.Api.V23.Modeler.Body body, Direction direction, ICollection<Point> points, double maxDistance)
        {
            // Passes null faces and a default ray radius of twice Accuracy.LinearResolution. For
            // example, a resolution of 1e-8 gives a radius of 2e-8. Tight tolerance is off.
            return Static.RayFireOrdered(body, null, direction, 2 * Accuracy.LinearResolution, points, maxDistance, false);
        }

        /// <summary>
        /// Casts rays in the given direction from the given points.
        /// </summary>
        /// <param name="body">The body is the body that the ray is cast on.</param>
        /// <param name="direction">The direction to cast the rays in.</param>
        /// <param name="rayRadius">The radius of the cone the ray will be cast into.</param>
        /// <param name="points">The points to cast the rays from.</param>
        /// <param name="maxDistance">The distance to traverse. Negative is missing by definition.</param>
        /// <param name="tightTolerance">tightens up the ray tolerance, less topology hits</param>
        /// <returns>
        /// Returns an IList of IList(KeyValuePairs of Topology and Points)
        /// The order of the ray hits in the inner IList are from the cast point outward.
        /// The order of the origin points in the outer IList is same as the IList of points supplied in the function parameters.
        /// If you need to track the points that cause hits, you should use the regular RayFire algorithm.
        /// The result will contain a collection index for each point. If it is not hit,
        /// it will contain an index (null/Nothing) for that point.
        /// </returns>
        public static IList<IList<KeyValuePair<Topology, Point>>> RayFireOrdered(OblaLio.Api.V23.Modeler.Body body, Direction direction, double rayRadius, ICollection<Point> points, double maxDistance, bool tightTolerance)
        {
            // Same as the overload above, but with caller-chosen radius and tolerance, and still
            // no face subset.
            return Static.RayFireOrdered(body, null, direction, rayRadius, points, maxDistance, tightTolerance);
        }

        /// <summary>
        /// Use this version of RayFire if you want to specify a subset of Topology to target.
        /// </summary>
        /// <param name="body">The Body to search on. Required.</param>
        /// <param name="faces">The Faces to find hits on. Optional.</param>
        /// <param name="ray">The Ray to cast.</param>
        /// <param name="maxDistance">The maximum search distance.</param>
        /// <returns>System.Collections.Generic.IList&lt;System.Collections.Generic.KeyValuePair&lt;OblaLio.Api.V23.Modeler.Topology, OblaLio.Api.V23.Geometry.Point&gt;&gt;.</returns>
        public static IList<KeyValuePair<Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> faces, Line ray, double maxDistance)
        {
            return Static.RayFire(body, faces, ray, maxDistance);
        }

        /// <summary>
        /// Rays the fire.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="faces">The faces.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="points">The points.</param>
        /// <param name="maxDistance">The maximum distance.</param>
        /// <returns>IList&lt;KeyValuePair&lt;Topology, Point&gt;&gt;.</returns>
        public static IList<KeyValuePair<Topology, Point>> RayFire(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> faces, Direction direction, ICollection<Point> points, double maxDistance)
        {
            // Same flattening as the body-only overload, limited to the given faces.
            var results = new List<KeyValuePair<Topology, Point>>();

            foreach (var point in points)
            {
                var ray = Line.Create(point, direction);
                results.AddRange(Static.RayFire(body, faces, ray, maxDistance));
            }

            return results;
        }

        /// <summary>
        /// Casts rays in the given direction from the given points.
        /// </summary>
        /// <param name="body">The body is the body that the ray is cast on.</param>
        /// <param name="topology">The faces to check for hits</param>
        /// <param name="direction">The direction to cast the rays in.</param>
        /// <param name="points">The points to cast the rays from.</param>
        /// <param name="maxDistance">The distance to traverse. Negative is missing by definition.</param>
        /// <param name="tightTolerance">tightens up the ray tolerance, less topology hits</param>
        /// <returns>
        /// Returns an IList of IList(KeyValuePairs of Topology and Points)
        /// The order of the ray hits in the inner IList are from the cast point outward.
        /// The order of the origin points in the outer IList is same as the IList of points supplied in the function parameters.
        /// If you need to track the points that cause hits, you should use the regular RayFire algorithm.
        /// The result will contain a collection index for each point. If it is not hit,
        /// it will contain an index (null/Nothing) for that point.
        /// </returns>
        public static IList<IList<KeyValuePair<Topology, Point>>> RayFireOrdered(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> topology, Direction direction, ICollection<Point> points, double maxDistance, bool tightTolerance = false)
        {
            // Uses the same default radius of twice Accuracy.LinearResolution as the overload
            // without faces.
            return Static.RayFireOrdered(body, topology, direction, 2 * Accuracy.LinearResolution, points, maxDistance, tightTolerance);
        }

        /// <summary>
        /// Casts rays in the given direction from the given points.
        /// </summary>
        /// <param name="body">The body is the body that the ray is cast on.</param>
        /// <param name="faces">The faces to target.</param>
        /// <param name="direction">The direction to cast the rays in.</param>
        /// <param name="rayRadius">The radius of the cone the ray will be cast into.</param>
        /// <param name="points">The points to cast the rays from.</param>
        /// <param name="maxDistance">The distance to traverse. Negative is missing by definition.</param>
        /// <param name="tightTolerance">tightens up the ray tolerance, less topology hits</param>
        /// <returns>
        /// Returns an IList of IList(KeyValuePairs of Topology and Points)
        /// The order of the ray hits in the inner IList are from the cast point outward.
        /// The order of the origin points in the outer IList is same as the IList of points supplied in the function parameters.
        /// If you need to track the points that cause hits, you should use the regular RayFire algorithm.
        /// The result will contain a collection index for each point. If it is not hit,
        /// it will contain an index (null/Nothing) for that point.
        /// </returns>
        public static IList<IList<KeyValuePair<Topology, Point>>> RayFireOrdered(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> faces, Direction direction, double rayRadius, ICollection<Point> points, double maxDistance, bool tightTolerance = false)
        {
            return Static.RayFireOrdered(body, faces, direction, rayRadius, points, maxDistance, tightTolerance);
        }

        /// <summary>
        /// Rays the fire ordered uv.
        /// </summary>
        /// <param name="body">The body.</param>
        /// <param name="faces">The faces.</param>
        /// <param name="direction">The direction.</param>
        /// <param name="rayRadius">The ray radius.</param>
        /// <param name="points">The points.</param>
        /// <param name="maxDistance">The maximum distance.</param>
        /// <param name="tightTolerance">if set to <c>true</c> [tight tolerance].</param>
        /// <returns>IList&lt;IList&lt;Tuple&lt;Topology, Point, PointUV?&gt;&gt;&gt;.</returns>
        public static IList<IList<Tuple<Topology, Point, PointUV?>>> RayFireOrderedUV(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> faces, Direction direction, double rayRadius, ICollection<Point> points, double maxDistance, bool tightTolerance = false)
        {
            return Static.RayFireOrderedUV(body, faces, direction, rayRadius, points, maxDistance, tightTolerance);
        }

        /// <summary>
        /// Warps the body by mesh new.
        /// </summary>
        /// <param name="originalCAD">The original cad.</param>
        /// <param name="originalMesh">The original mesh.</param>
        /// <param name="deformedMesh">The deformed mesh.</param>
        /// <param name="faceMapOut">The face map out.</param>
        /// <param name="negateDeformation">if set to <c>true</c> [negate deformation].</param>
        /// <param name="fitTol">The fit tol.</param>
        /// <returns>System.Collections.Generic.IList&lt;OblaLio.Api.V23.IDesignBody&gt;.</returns>
        public static IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh, IDesignMesh deformedMesh, out IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMapOut, bool negateDeformation = false, double fitTol = -1)
        {
            // The default fitTol is -1. It is passed through unchanged.
            return Static.WarpBodyByMeshNew(originalCAD, originalMesh, deformedMesh, out faceMapOut, negateDeformation, fitTol);
        }

        /// <summary>
        /// Warps the body by mesh new.
        /// </summary>
        /// <param name="originalCAD">The original cad.</param>
        /// <param name="originalMesh">The original mesh.</param>
        /// <param name="faceMapOut">The face map out.</param>
        /// <param name="negateDeformation">if set to <c>true</c> [negate deformation].</param>
        /// <param name="fitTol">The fit tol.</param>
        /// <returns>System.Collections.Generic.IList&lt;OblaLio.Api.V23.IDesignBody&gt;.</returns>
        public static IList<IDesignBody> WarpBodyByMeshNew(IDesignBody originalCAD, IDesignMesh originalMesh, out IDictionary<OblaLio.Modeler.IFace, OblaLio.Modeler.IFace> faceMapOut, bool negateDeformation = false, double fitTol = -1)
        {
            return Static.WarpBodyByMeshNew(originalCAD, originalMesh, out faceMapOut, negateDeformation, fitTol);
        }

        /// <summary>
        /// Casts rays in the given direction from the given points.
        /// </summary>
        /// <param name="body">The body is the body that the ray is cast on.</param>
        /// <param name="faces">The topology to check for hits in.</param>
        /// <param name="direction">The direction to cast the rays in.</param>
        /// <param name="points">The points to cast the rays from.</param>
        /// <param name="maxDistance">The distance to traverse. Negative is missing by definition.</param>
        /// <returns>
        /// Returns an IList of IList(KeyValuePairs of Topology and Points)
        /// The order of the ray hits in the inner IList are from the cast point outward.
        /// The order of the origin points in the outer IList is same as the IList of points supplied in the function parameters.
        /// If you need to track the points that cause hits, you should use the regular RayFire algorithm.
        /// The result will contain a collection index for each point. If it is not hit,
        /// it will contain an index (null/Nothing) for that point.
        /// </returns>
        public static IList<IList<Tuple<Topology, Point, PointUV?>>> RayFireOrderedUV(OblaLio.Api.V23.Modeler.Body body, ICollection<Face> faces, Direction direction, ICollection<Point> points, double maxDistance)
        {
            // Builds one inner list per point, in the order the points are enumerated. Each entry
            // is whatever RayFireUV returns for that point's ray, so positions line up with the
            // inputs.
            var results = new List<IList<Tuple<Topology, Point, PointUV?>>>();

            foreach (var point in points)
            {
                var ray = Line.Create(point, direction);
                var tempresults = Static.RayFireUV(body, faces, ray, maxDistance);
                results.Add(tempresults);
            }

            return results;
        }


        #endregion

        /// <summary>
        /// Creates the non manifold design body.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="name">The name.</param>
        /// <param name="body">The body.</param>
        /// <returns>DesignBody.</returns>
        public static DesignBody CreateNonManifoldDesignBody(
            Part parent, string name, OblaLio.Api.V23.Modeler.Body body)
        {
            // Calls DesignBody.CreateNonManifold directly rather than going through Static.
            return DesignBody.CreateNonManifold(parent, name, body);
        }

        /// <summary>
        /// Gets a value indicating whether the progress tracker is enabled.
        /// </summary>
        public static bool IsProgressTrackerEnabled
        {
            get
            {
                return Static.IsProgressTrackerEnabled;
            }
        }

        #region CommandInterface
        /// <summary>
        /// Gets the find the add in instance.
        /// </summary>
        /// <param name="typeName">Name of the type.</param>
        /// <returns>OblaLio.Api.V23.Extensibility.AddIn.</returns>
        public static Extensibility.AddIn GetAddInInstance(string typeName)
        {
            return Static.GetAddInInstance(typeName);
        }
    #endregion

    }
}
