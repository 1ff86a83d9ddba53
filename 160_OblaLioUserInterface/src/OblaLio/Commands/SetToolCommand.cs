/*
 * A replayable command that changes a window's active tool: Set replaces it, Push stacks a tool on
 * top, and Pop goes back to the previous tool. Execute raises the static BeforeExecute event,
 * cancels a running click operation of the current tool, and then hands a new command to the
 * session to run. Apply performs the switch; Set and Push also broadcast the tool's type name when
 * the websocket client is connected. Two static flags block re-entry into FinishCurrentTool and
 * Apply. For script recording, GetExecutableCommand compares the initializer's saved section mode
 * with the window's current one and picks a method id for that transition.
 */
using OblaLio.SessionCore;
using OblaLio.Tools.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Diagnostics;

namespace OblaLio.Commands
{
    public sealed class SetToolCommand : WindowCommand, ICommand, ICommandBase, ICommandReplayable, ICommandWithNominalBodyTracking, IModeCommand
    {
        /// <summary>
        /// For Pop, tool, toolType, toolDisplayName and mode all stay null, and Apply then uses
        /// only the window's tool stack.
        /// </summary>
        IInteractionTool tool;
        readonly Type toolType;
        readonly string toolDisplayName;
        public readonly SetToolOperation Operation;
        private readonly object mode;
        /// <summary>
        /// Raised at the start of every Execute, before the current tool is finished, with a null
        /// sender.
        /// </summary>
        public static event EventHandler BeforeExecute;

        public static bool Execute(IInteractionWindow window, IInteractionTool tool, string toolDisplayName = null, SetToolOperation operation = SetToolOperation.Set)
        {
            EventHandler beforeExecute = BeforeExecute;
            if (beforeExecute != null)
                beforeExecute(null, new EventArgs());
            Trace.WriteLine(string.Format("SetToolCommand::Execute for '{0}'", toolDisplayName ?? "none"));
            // Runs before the new command is built, so a pending click operation is cancelled
            // before the tool changes.
            FinishCurrentTool(window);
            return Session.Current.ExecuteCommand(new SetToolCommand(window, tool, operation, toolDisplayName, (object)null));
        }

        private static void FinishCurrentTool(IInteractionWindow window)
        {
            // A nested call made while a finish is already in progress returns at once.
            if (SetToolCommand.inFinishCurrentTool)
                return;
            using (new SetFlag(SetToolCommand.inFinishCurrentTool, true, true))
            {
                IInteractionTool activeTool = ((IHostWindow)window).ActiveTool;
                if (activeTool == null)
                    return;
                // Only click handlers in the middle of a mouse operation are cancelled. Other
                // tools, and click tools with no operation running, are left as they are.
                if (((IHandleSite)activeTool).InteractionHandler is IClickInteractionHandler && ((IHostWindow)window).MouseOperation != MouseOperation.None)
                    window.CancelInteraction(false);
            }
        }

        private SetToolCommand(IInteractionWindow window, IInteractionTool tool, SetToolOperation operation, string toolDisplayName = null, object mode = null)
          : base(window)
        {
            // While a script tool is active, both Set and Push become Set, so the script tool is
            // replaced rather than kept below the new tool.
            if (operation != SetToolOperation.Pop)
            {
                if (((IHostWindow)((WindowCommand)this).Window).ActiveTool is IScriptTool)
                    operation = SetToolOperation.Set;
                this.tool = tool;
                this.toolType = tool.GetType();
                // Without a display name, the tool's type name is shown in Name and in the trace
                // output.
                this.toolDisplayName = toolDisplayName == null ? tool.GetType().Name : toolDisplayName;
                this.mode = mode;
            }
            else
            {
                this.tool = (IInteractionTool)null;
                this.toolType = (Type)null;
                this.toolDisplayName = (string)null;
                this.mode = (object)null;
            }
            this.Operation = operation;
        }

        public INominalBodyTracker NominalBodyTracker { get; set; }

        public string Name
        {
            get
            {
                // Pop uses a fixed resource string; Set and Push format the display name into the
                // SetToolCommandName resource.
                if (this.Operation == SetToolOperation.Pop)
                    return Resources.PopToolCommandName;
                return string.Format(Resources.SetToolCommandName, (object)this.toolDisplayName);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Trace.WriteLine(string.Format("SetToolCommand::Apply for '{0}'", this.toolDisplayName ?? "none"));
            // An Apply that starts while another Apply is running returns without switching tools.
            if (SetToolCommand.inSetToolCommand)
                return;
            using (new SetFlag(SetToolCommand.inSetToolCommand, true, true))
            {
                IInteractionWindow window = ((WindowCommand)this).Window;
                switch (this.Operation)
                {
                    case SetToolOperation.Set:
                        ((IHostWindow)window).ActiveTool = this.tool;

                        // Only Set and Push broadcast, using the tool's type name; Pop sends no
                        // broadcast.
                        if(Connect.OblaLioWebSocketClient.IsConnected()) { 
                            Connect.OblaLioWebSocketClient.GetInstance().BroadcastCurrentTool(this.toolType.Name);
                        }

                        break;
                    case SetToolOperation.Push:
                        window.PushTool(this.tool);

                        if (Connect.OblaLioWebSocketClient.IsConnected())
                        {
                            Connect.OblaLioWebSocketClient.GetInstance().BroadcastCurrentTool(this.toolType.Name);
                        }

                        break;
                    case SetToolOperation.Pop:
                        window.PopTool();
                        break;
                }
            }
        }

        public void Complete()
        {
        }

        /// <summary>
        /// Both flags are static, so each guard covers every SetToolCommand instance, not only the
        /// current one.
        /// </summary>
        private static readonly Flag inSetToolCommand = (Flag)false;
        private static readonly Flag inFinishCurrentTool = (Flag)false;
        private SetToolCommandInitializer _initializer;

        public void Finally(bool succeeded)
        {
            Trace.WriteLine(string.Format("SetToolCommand::Finally for '{0}', succeeded = {1}", this.toolDisplayName ?? "none", (object)succeeded));
        }

        public IHasExecutableCommand StartExecutableCommand()
        {
            // Starts recording by building an initializer for the active window with that window's
            // current section mode. The initializer is kept in _initializer for
            // GetExecutableCommand to use.
            return (IHasExecutableCommand)(this._initializer = new SetToolCommandInitializer((IInteractionWindow)InteractionWindow.ActiveWindow, new SectionMode?(((IHostWindow)InteractionWindow.ActiveWindow).SectionMode), true, (Commands.Script.ICommandInfo)null));
        }

        public IHasExecutableCommand GetExecutableCommand()
        {
            if (this._initializer != null)
            {
                // The window's current section mode becomes Mode and is compared with the saved
                // _oldMode in three checks in turn. The first matching transition sets MethodId
                // and returns the initializer. If _oldMode has no value, all three checks are
                // skipped.
                this._initializer.Mode = new SectionMode?(((IHostWindow)InteractionWindow.ActiveWindow).SectionMode);
                SectionMode? oldMode;
                SectionMode? newMode;
                if (this._initializer._oldMode.HasValue)
                {
                    oldMode = this._initializer._oldMode;
                    newMode = this._initializer.Mode;
                    // Change into Add: with selection variables and an old mode other than None,
                    // method 3; from None, method 4; otherwise, with a section site, method 6 with
                    // its plane. For example, Source to Add with no selection and a site gives 6.
                    // With no site, MethodId is left unchanged.
                    if (oldMode != newMode && newMode == SectionMode.Add)
                    {
                        if (this._initializer.Selection != null && this._initializer.Selection.Variables != null)
                        {
                            if (oldMode != SectionMode.None)
                            {
                                this._initializer.MethodId = 3;
                                // Methods 3, 6, 13 and 14 mark the document as holding a recorded
                                // sketch; method 4 never does.
                                Session.Current.ScriptingContext.ActiveEnvironment.Document.HasRecordedSketch = true;
                                return (IHasExecutableCommand)this._initializer;
                            }
                        }
                        if (oldMode == SectionMode.None)
                        {
                            this._initializer.MethodId = 4;
                            return (IHasExecutableCommand)this._initializer;
                        }
                        if (((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).GetSectionSite() == null)
                            return (IHasExecutableCommand)this._initializer;
                        this._initializer.SectionPlane = ((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).GetSectionSite().Plane as Geometry.Plane;
                        this._initializer.MethodId = 6;
                        Session.Current.ScriptingContext.ActiveEnvironment.Document.HasRecordedSketch = true;
                        return (IHasExecutableCommand)this._initializer;
                    }
                }
                if (this._initializer._oldMode.HasValue)
                {
                    oldMode = this._initializer._oldMode;
                    newMode = this._initializer.Mode;
                    // Change into None is the mirror case. With selection variables and an old
                    // mode other than Add it gives 14, from Add it gives 4, and otherwise with a
                    // site it gives 13 with the plane. For example, Source to None with no
                    // selection and a site gives 13.
                    if (oldMode != newMode && newMode == SectionMode.None)
                    {
                        if (this._initializer.Selection != null && this._initializer.Selection.Variables != null)
                        {
                            if (oldMode != SectionMode.Add)
                            {
                                this._initializer.MethodId = 14;
                                Session.Current.ScriptingContext.ActiveEnvironment.Document.HasRecordedSketch = true;
                                return (IHasExecutableCommand)this._initializer;
                            }
                        }
                        if (oldMode == SectionMode.Add)
                        {
                            this._initializer.MethodId = 4;
                            return (IHasExecutableCommand)this._initializer;
                        }
                        if (((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).GetSectionSite() == null)
                            return (IHasExecutableCommand)this._initializer;
                        this._initializer.SectionPlane = ((IHasSectionSiteReadOnly)InteractionWindow.ActiveWindow).GetSectionSite().Plane as Geometry.Plane;
                        this._initializer.MethodId = 13;
                        Session.Current.ScriptingContext.ActiveEnvironment.Document.HasRecordedSketch = true;
                        return (IHasExecutableCommand)this._initializer;
                    }
                }
                if (this._initializer._oldMode.HasValue)
                {
                    oldMode = this._initializer._oldMode;
                    newMode = this._initializer.Mode;
                    // Any change into Source gives method 4, whatever the selection.
                    if (oldMode != newMode && newMode == SectionMode.Source)
                    {
                        this._initializer.MethodId = 4;
                        return (IHasExecutableCommand)this._initializer;
                    }
                }
                // When no transition matches, a feature-track environment gets an empty
                // initializer wrapping this command, and any other environment gets null.
                return Session.Current.ScriptingContext.ActiveEnvironment is IFeatureTrackEnvironment ? (IHasExecutableCommand)new EmptyCommandInitializer((ICommand)this) : (IHasExecutableCommand)null;
            }
            else
                return (IHasExecutableCommand)this._initializer;
        }
    }
}
