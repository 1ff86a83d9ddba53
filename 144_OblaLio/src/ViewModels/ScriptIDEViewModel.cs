/*
 * Runs the scripting editor panel as a single shared view model. The Instance getter builds it,
 * syncs the Record check with its environment and registers that environment with the session. The
 * constructor finds or registers named UI commands and attaches handlers to them. The execute
 * handlers set shared state (_isDebug, _stepState, _publishedType, the record manager's modes),
 * and the update handlers mirror that state into check marks, so sibling commands behave like
 * radio buttons. Publishing turns the active document into a tool button or a script group and
 * keeps its environment in _publishedScripts, so that closing the tab, resetting or unpublishing
 * can detach it. Tab, API, save and publish changes are written to the journal as actions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using InterpreterContracts.Results;
using Microsoft.Scripting.Utils;
using ScriptFoundation.Commands;
using ScriptFoundation.Source;
using ScriptingContext;
using ScriptingContext.Api;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Journal.Validation;
using OblaLio.Scripting;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using ScriptEditorControls.HelperTypes;
using RuntimeHelper = OblaLio.RuntimeHelper;
using ScriptEditorViewModels.ViewModels;
using ScriptAPIContextManager = OblaLio.ViewModels.Script.ScriptAPIContextManager;

namespace OblaLio.ViewModels
{
    /// <summary>
    /// Events.
    /// </summary>
    public sealed partial class ScriptIDEViewModel : ScriptViewModelBase, IOblaLioScriptEditorViewModel, IScriptJournalExecutable, IScriptIDEViewModelBase, IScriptEditorViewModel, IHasScripting, IScriptJournal, IScriptIdeViewModel
    {
        /// <summary>
        /// Fires when a batch of scripting instructions has been run.
        /// </summary>
        public event EventHandler ScriptExecuteComplete;
    }

    /// <summary>
    /// Command pointer.
    /// </summary>
    public sealed partial class ScriptIDEViewModel
    {
        /// <summary>
        /// A command to step over a batch of instructions like a function.
        /// Use <see cref="StepCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel OblaLioStep { get; private set; }

        /// <summary>
        /// A command to step over a batch of instructions like a function.
        /// Use <see cref="OblaLioStep"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand StepCommand { get { return OblaLioStep; } }

        /// <summary>
        /// A command to continue runingn the script
        /// Use <see cref="ContinueCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel Continue { get; private set; }

        /// <summary>
        /// A command to continue runingn the script
        /// Use <see cref="Continue"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand ContinueCommand { get { return Continue; } }

        /// <summary>
        /// A command to run the script without debugging
        /// Use <see cref="RunCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel Run { get; private set; }

        /// <summary>
        /// A command to run the script without debugging
        /// Use <see cref="Run"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand RunCommand { get { return Run; } }

        /// <summary>
        /// A command to enable/disable debugging
        /// Use <see cref="DebugCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel Debug { get; private set; }

        /// <summary>
        /// A command to enable/disable debugging
        /// Use <see cref="Debug"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand DebugCommand { get { return Debug; } }

        /// <summary>
        /// A command to enable/disable journal recording.
        /// Use <see cref="RecordCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel Record { get; private set; }

        /// <summary>
        /// A command to enable/disable journal recording.
        /// Use <see cref="Record"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand RecordCommand { get { return Record; } }

        /// <summary>
        /// A command to cycle through script selection modes.
        /// Use <see cref="SelectionCommand"/> to bind to the command in xaml.
        /// </summary>
        public ICommandViewModel Selection { get; private set; }

        /// <summary>
        /// A command to cycle through script selection modes.
        /// Use <see cref="Selection"/> to access the underlying command to be able to interact directly with its properties.
        /// </summary>
        public ICommand SelectionCommand { get { return Selection; } }

        /// <summary>
        /// A command to toggle between using smart variables or manually generated ids for selections.
        /// </summary>
        public ICommand SmartVariableCommand { get; private set; }

        /// <summary>
        /// A command to use index based selections.
        /// </summary>
        public ICommand IndexCommand { get; private set; }

        /// <summary>
        /// A command to use ray based selections.
        /// </summary>
        public ICommand RayCommand { get; private set; }

        /// <summary>
        /// A command to show help
        /// </summary>
        public ICommandViewModel Help { get; private set; }

        /// <summary>
        /// A command to promote the script
        /// </summary>
        public ICommandViewModel Promote { get; private set; }
    }

    /// <summary>
    /// Construction and properties.
    /// </summary>
    public sealed partial class ScriptIDEViewModel 
    {
        /// <summary>
        /// Used as DefaultExt for both file dialogs. SmartVariable_Update and
        /// DoSmartVariableExecute also compare it with a file's extension to refuse smart variables
        /// for plain Python files.
        /// </summary>
        private const string PythonFileDefaultExtension = ".py";
        /// <summary>
        /// Each filter is a sequence of description|pattern pairs. The open filter ends with an
        /// all-files entry. The Save filter offers only the script file type, while Save As also
        /// allows .py. These are used when ApplicationHelper.Instance.IsDisco is false.
        /// </summary>
        private const string PythonOpenFileFilter = "OblaLio Script File (*.scscript)|*.scscript|Python File (*.py)|*.py|All files (*.*)|*.*";
        private const string PythonSaveAsFileFilter = "OblaLio Script File (*.scscript)|*.scscript|Python File (*.py)|*.py";
        private const string PythonSaveFileFilter = "OblaLio Script File|*.scscript";

        /// <summary>
        /// These are the variants picked when ApplicationHelper.Instance.IsDisco is true. The first
        /// open entry combines all three script patterns, separated by ';' in the pattern half.
        /// </summary>
        private const string DiscoPythonOpenFileFilter = "All supported (*.dscript,*.scscript, *.py)|*.dscript;*.scscript;*.py|Discovery Script File (*.dscript)|*.dscript|OblaLio Script File (*.scscript)|*.scscript|Python File (*.py)|*.py|All files (*.*)|*.*";
        private const string DiscoPythonSaveAsFileFilter = "Discovery Script File (*.dscript)|*.dscript|Python File (*.py)|*.py";
        private const string DiscoPythonSaveFileFilter = "Discovery Script File|*.dscript";
        #region members
        /// <summary>
        /// Backing field for the Instance getter, which fills it on first read and returns it on
        /// every later read.
        /// </summary>
        private static ScriptIDEViewModel _instance;
        /// <summary>
        /// Chooses what Promote_Execute publishes. DoButtonExecute and DoGroupExecute set it, and
        /// their update handlers show which one is current.
        /// </summary>
        private PublishedScriptType _publishedType;
        /// <summary>
        /// Published environments that are attached to an editor tab. CloseTab, Reset and UnPublish
        /// look here for a document's environment, and SetPromote is driven by whether any entry
        /// points at the active document. As a set, adding the same environment twice keeps one
        /// entry.
        /// </summary>
        private readonly HashSet<IOblaLioBackgroundScriptEnvironment> _publishedScripts;

        /// <summary>
        /// These three commands are kept as fields because SetPromote, UpdateRecord and
        /// OpenPublishedScript change their Checked or Enabled state after construction.
        /// </summary>
        private UICommand _promote;
        private UICommand _save;
        private UICommand _record;

        private bool _isVisible;
        /// <summary>
        /// True after the Debug command and false after Run. ContOnExecute uses it to choose
        /// between debugging and plain play, and the Run and Debug update handlers show opposite
        /// checks from it.
        /// </summary>
        private bool _isDebug;

        /// <summary>
        /// Which kind of step the main Step command performs. The three step sub-commands set it.
        /// The constructor starts it at Over.
        /// </summary>
        private StepState _stepState;
        #endregion

        /// <summary>
        /// Made once, through Instance: the editor's environment is made over this view model, and
        /// the panel's commands are wired to their handlers. A command no ribbon has registered is
        /// registered here under its name.
        /// </summary>
        private ScriptIDEViewModel(IScriptingContext context) : base(context)
        {
            // The set and the environment must exist before anything reads them: the Instance
            // getter reads ScriptEnvironment right after construction.
            _publishedScripts = new HashSet<IOblaLioBackgroundScriptEnvironment>();
            _stepState = StepState.Over;
            ScriptEnvironment = new ScriptEditorEnvironment(this);

            // Each call reuses the command already registered under that name, or registers a new
            // one, then attaches the handlers. A null update handler means no update logic: Step,
            // Continue, Selection and Help have none, while Record and Promote flip their own
            // Checked in the execute handler.
            UICommand ucStep = GetScriptCommand("ScriptEditorStep_0", StepOnExecute, null);
            UICommand ucStepOver = GetScriptCommand("ScriptEditorStepOver_0", StepOverOnExecute, StepOverOnUpdate);
            UICommand ucStepInto = GetScriptCommand("ScriptEditorStepInto_0", StepIntoOnExecute, StepIntoOnUpdate);
            UICommand ucStepOut = GetScriptCommand("ScriptEditorStepOut_0", StepOutOnExecute, StepOutOnUpdate);
            UICommand ucContinue = GetScriptCommand("ScriptEditorContinue_0", ContOnExecute, null);
            UICommand ucRun = GetScriptCommand("ScriptEditorRun_0", RunOnExecute, RunOnUpdate);
            UICommand ucDebug = GetScriptCommand("ScriptEditorDebug_0", DebugOnExecute, DebugOnUpdate);
            _record = GetScriptCommand("ScriptEditorRecord_0", DoRecordExecute, null);
            UICommand ucVerboseRecord = GetScriptCommand("ScriptEditorVerboseRecord_0", VerboseRecord_Execute, VerboseRecord_Update);
            UICommand ucNormalRecord = GetScriptCommand("ScriptEditorNormalRecord_0", NormalRecord_Execute, NormalRecord_Update);
            UICommand ucSelection = GetScriptCommand("ScriptEditorSelection_0", DoInsertSelection, null);
            UICommand ucSelSmart = GetScriptCommand("ScriptEditorSelectionSmartVariables_0", DoSmartVariableExecute, SmartVariable_Update);
            UICommand ucSelIndex = GetScriptCommand("ScriptEditorSelectionIndex_0", DoIndexExecute, DoIndexUpdate);
            UICommand ucSelRay = GetScriptCommand("ScriptEditorSelectionRay_0", DoRayExecute, DoRayUpdate);
            UICommand ucHelp = GetScriptCommand("ScriptingHelp_0", DoHelpExecute, null);
            _promote = GetScriptCommand("ScriptEditorPromote_0", Promote_Execute, null);
            UICommand ucTool = GetScriptCommand("ScriptEditorPromoteTool_0", DoButtonExecute, DoButtonUpdate);
            UICommand ucGroup = GetScriptCommand("ScriptEditorPromoteGroup_0", DoGroupExecute, DoGroupUpdate);
            // The lambda reads ActiveDocument when the command fires, so Save always acts on the
            // document that is active at click time.
            _save = GetScriptCommand("ScriptEditorSave_0", (sender, args) => SaveDocument(ActiveDocument), null);
            // These two commands are not kept in fields. They stay reachable through
            // UICommandManager by their names, and their handlers stay attached.
            GetScriptCommand("ScriptEditorCopyWithMetaData_0", (sender, args) => DoCopyWithMetaData(), null);
            GetScriptCommand("ScriptEditorCreateParameter_0", (sender, args) => DoCreateScriptParameter(), null);

            // Step is a split command. Its main action performs the step kind held in _stepState,
            // and its children select that kind.
            OblaLioStep = CommandViewModel.Create(ucStep, new[]
            {
                CommandViewModel.Create(ucStepOver), CommandViewModel.Create(ucStepInto), CommandViewModel.Create(ucStepOut)
            });
            Continue = CommandViewModel.Create(ucContinue);
            Run = CommandViewModel.Create(ucRun);
            Debug = CommandViewModel.Create(ucDebug);
            // Record's children pick normal or verbose recording, which sets the record manager's
            // VerboseRecord flag.
            Record = CommandViewModel.Create(_record, new[]
            {
                CommandViewModel.Create(ucNormalRecord), CommandViewModel.Create(ucVerboseRecord)
            });
            SmartVariableCommand = CommandViewModel.Create(ucSelSmart);
            IndexCommand = CommandViewModel.Create(ucSelIndex);
            RayCommand = CommandViewModel.Create(ucSelRay);
            // The three selection properties are typed ICommand, so they are cast back to
            // ICommandViewModel to form the child list of the Selection split command.
            Selection = CommandViewModel.Create(ucSelection, new[]
            {
                (ICommandViewModel)SmartVariableCommand, (ICommandViewModel)IndexCommand, (ICommandViewModel)RayCommand
            });
            Help = CommandViewModel.Create(ucHelp);
            // Promote's children pick whether the main action publishes a tool or a group.
            Promote = CommandViewModel.Create(_promote, new[]
            {
                CommandViewModel.Create(ucTool), CommandViewModel.Create(ucGroup)
            });
        }

        /// <summary>
        /// The command of that name, registered with the command manager when no ribbon did, with
        /// the handlers attached.
        /// </summary>
        private static UICommand GetScriptCommand(string commandName, UICommandEventHandler execute, EventHandler update)
        {
            // Ribbon definitions may already have registered a command under this name. In that
            // case that same instance receives the handlers.
            var command = UICommandManager.Instance.GetUICommand(commandName);
            if (command == null)
            {
                // A newly made command is added to the manager's list, so later lookups by the
                // same name return it.
                command = new UICommand();
                command.CommandName = commandName;
                UICommandManager.Instance.UICommands.Add(command);
            }

            // Handlers are added with +=, so calling this twice for one name would attach the
            // handler twice and run it twice per click.
            if (execute != null)
                command.Execute += execute;
            if (update != null)
                command.Update += update;
            return command;
        }

        public static ScriptIDEViewModel Instance
        {
            get
            {
                // The view model is created lazily on first read and then reused.
                if (_instance != null)
                {
                    return _instance;
                }

                // These startup steps run only once, right before the first construction.
                ScriptEditorControls.HelperTypes.ApplicationHelper.OnStartup();
                ScriptFoundation.Services.LoadManager.Instance.FastLoad = false;

                _instance = new ScriptIDEViewModel(ScriptAPIContextManager.Instance.Context);
                // Record has no update handler, so its check is set here from the environment's
                // current RecordEnabled value.
                _instance.Record.Checked = _instance.ScriptEnvironment.RecordEnabled;
                // Registers this editor's environment with the session, as showing the panel
                // through IsVisible does again later.
                Session.Current.ScriptingContext.ScriptingEnvironment = _instance.ScriptEnvironment;
                return _instance;
            }
        }

        /// <inheritdoc />
        public override string ActiveApiVersion
        {
            get { return base.ActiveApiVersion;}
            set
            {
                // When the value is unchanged, nothing is set and no journal action is written.
                if (base.ActiveApiVersion == value)
                {
                    return;
                }

                base.ActiveApiVersion = value;
                // The journal stores the version string after the base has switched to it.
                ScriptApiChangedAction.Instance.Record(value);
            }
        }

        /// <inheritdoc />
        public override ITabItemWrapperViewModel ActiveConsoleTab
        {
            get { return base.ActiveConsoleTab; }
            set
            {
                if (base.ActiveConsoleTab == value)
                {
                    return;
                }

                base.ActiveConsoleTab = value;

                // The journal stores the tab's position rather than the tab object, so replay can
                // reselect it by index.
                var index = ConsoleTabs.FindIndex(c => c == value);

                ScriptActiveConsoleChangedAction.Instance.Record(index);
            }
        }

        /// <inheritdoc />
        public override ITabItemWrapperViewModel ActiveDocumentTab
        {
            get { return base.ActiveDocumentTab; }
            set
            {
                if (ActiveDocumentTab == value)
                {
                    return;
                }

                // The base is updated before the filters. Switching to the "+" tab, or switching
                // while a script runs, still changes the tab; only the journal entry is skipped.
                base.ActiveDocumentTab = value;

                //If the tab was set to the plus tab we don't need to record anything
                if (value?.Name == "+" || ScriptHelper.IsScriptRunning)
                {
                    return;
                }

                //Record the event
                var index = DocumentTabs.FindIndex(c => c == value);
                // Stores the new tab's position in DocumentTabs as a journal action.
                ScriptActiveDocChangedAction.Instance.Record(index);
            }
        }

        /// <summary>
        /// This overload and the next accept any environment but act only on background
        /// environments of the OblaLio type; other environments are ignored.
        /// </summary>
        public void OpenPublishedScript(IScriptEnvironment environment)
        {
            if (!(environment is IOblaLioBackgroundScriptEnvironment oblaLioEnv))
            {
                return;
            }

            OpenPublishedScript(oblaLioEnv);
        }

        public void RemovePublishedScript(IScriptEnvironment environment)
        {
            if (!(environment is IOblaLioBackgroundScriptEnvironment oblaLioEnv))
            {
                return;
            }

            RemovePublishedScript(oblaLioEnv);
        }

        public bool IsVisible
        {
            get { return _isVisible; }
            set
            {
                _isVisible = value;
                // Showing makes this editor's environment both the scripting and the active
                // environment of the session. Hiding runs Reset, which restores the active
                // environment and, with journal feature-track versions below 4, closes every tab.
                if (value)
                {
                    Session.Current.ScriptingContext.ScriptingEnvironment = ScriptEnvironment;
                    Session.Current.ScriptingContext.ActiveEnvironment = ScriptEnvironment;
                    return;
                }
                Reset();
            }
        }

        public bool PromptSaveAll()
        {
            // Only script editors with unsaved changes are handed to MainForm.SaveHandler,
            // together with an empty document list. Its out value is discarded and its result is
            // returned.
            var unsavedDocs = DocumentTabs.Select(t => t.DataObject).OfType<IDocumentEditorViewModel>().Where(d => d.IsModified).ToList();
            return MainForm.SaveHandler(new List<IDocument>(), out _, unsavedDocs);
        }

        /// <inheritdoc />
        public override void CloseTab(ITabItemWrapperViewModel tab, bool promptSave = true)
        {
            // A published document is unpublished before its tab closes. That releases the
            // environment's link to the editor and, for unprotected tools, saves the tool.
            var document = tab.DataObject as IDocumentEditorViewModel;
            if (document != null)
            {
                var publishedDoc =
                    _publishedScripts?.FirstOrDefault(s => (s as IStoredScriptEnvironment)?.DocumentEditor == document);

                if (publishedDoc != null)
                {
                    RemovePublishedScript(publishedDoc);
                }
            }

            // The journal entry is written before the base close, so it holds the tab's position
            // while the tab is still in its list. It is written even if the base then leaves the
            // tab open.
            if (document != null)
            {
                TabChangeAction.Instance.Record(DocumentTabs.IndexOf(tab), true);
            }
            else
            {
                TabChangeAction.Instance.Record(ConsoleTabs.IndexOf(tab), false);
            }
            
            // The count is taken before the close. For example, with one script plus the "+" tab
            // the count is 2, so closing that script hides the editor dock. With two scripts it is
            // 3, and the dock stays.
            var totalTabs = DocumentTabs.Count;

            base.CloseTab(tab, promptSave);

            //If it wasn't removed then just return
            if (!tab.IsClosed)
            {
                return;
            }

            //If the last tab is being closed then we need to close the window
            if (totalTabs <= 2 && tab.DataObject is IDocumentEditorViewModel)
            {
                MainForm.Instance?.HideScriptEditorDockItem();
            }
        }

        /// <summary>
        /// After the group is made, the document is marked saved and autosaving. SetPromote then
        /// checks Promote and disables Save.
        /// </summary>
        public void CreateGroup(string name, bool replace)
        {
            CreateGroup(name, replace, null);
            ActiveDocument.IsModified = false;
            ActiveDocument.IsAutoSave = true;
            SetPromote(true);
        }

        /// <summary>
        /// Forwards with no attributes to the overload that takes them.
        /// </summary>
        public IScriptButton CreateTool(string name, string description, string iconPath, bool replace)
        {
            return CreateTool(name, description, iconPath, replace, null);
        }

        public IScriptButton CreateTool(string name, string description, string iconPath, bool replace,
            Dictionary<string, object> attributes = null)
        {
            // The inner overload is called with a null button. The active document is then marked
            // autosaving and unmodified, and Promote is checked with Save disabled.
            var btn = CreateTool(name, description, iconPath, replace, null, attributes);
            ActiveDocument.IsAutoSave = true;
            ActiveDocument.IsModified = false;
            SetPromote(true);
            return btn;
        }

        public IScriptButton CreateTool(string name, string description, string iconPath, bool replace,
            IScriptButton button, Dictionary<string, object> attributes = null)
        {
            // The journal action is written first, before either branch and before any early
            // return.
            ScriptToolSaveAction.Instance.Record(0, name, description, iconPath, replace);

            //creating a button
            if (!replace)
            {
                // An empty name is replaced by the button manager's unique name for the new
                // button. The tab title further down is still built from name as passed.
                var uniqueName = name;
                if (string.IsNullOrEmpty(uniqueName))
                {
                    uniqueName = ScriptButtonManager.Instance.UniqueName;
                }

                //Upsize the icon
                System.Drawing.Image image = null;
                // The icon is read only if the file exists. Any failure while loading or cropping
                // is swallowed, and the button gets whatever image was reached: null if loading
                // itself failed.
                if (File.Exists(iconPath))
                {
                    try
                    {
                        image = System.Drawing.Image.FromFile(iconPath);

                        // Source and destination rectangles are the same size, so this crops
                        // rather than scales. For example, a 48×20 icon becomes a 32×20 bitmap of
                        // its top-left corner, while a 16×16 icon is copied whole.
                        var r = new System.Drawing.Rectangle(0, 0, Math.Min(image.Width, 32), Math.Min(image.Height, 32));
                        var dest = new System.Drawing.Bitmap(r.Width, r.Height);
                        using (var g = System.Drawing.Graphics.FromImage(dest))
                        {
                            g.DrawImage(image, new System.Drawing.Rectangle(0, 0, dest.Width, dest.Height), r, System.Drawing.GraphicsUnit.Pixel);
                        }

                        // The loaded image is disposed once its pixels are copied into dest, which
                        // becomes the button's image.
                        image.Dispose();
                        image = dest;
                    }
                    catch
                    {
                    }
                }

                // The document text passes through ProcessCopy before it is stored as the button's
                // script.
                var newButton = Session.Current.ScriptingContext.ScriptButtonManager.CreateScriptButton(
                    uniqueName, ScriptEnvironment.ProcessCopy(ActiveDocument.Text),
                    description, image, attributes: attributes);

                // A button whose environment is not a published OblaLio environment yields null,
                // although the button itself has already been created.
                if (!(newButton.ScriptEnvironment is IOblaLioPublishedScriptEnvironment publishedEnv))
                {
                    return null;
                }
                
                // Links the button's environment to this editor's document manager, the open
                // document and a console getter. The getter is a delegate, so it always returns
                // the console that is active when it is called.
                publishedEnv.SetManager(ScriptEnvironment.Document.Manager);
                publishedEnv.ActiveConsoleGetter = GetActiveConsole;
                publishedEnv.DocumentEditor = ActiveDocument;

                //Add to published scripts to capture close
                _publishedScripts.Add(publishedEnv);

                // The tab title marks the document as a tool. CloseTab and
                // OnActiveDocumentTabChanged later find it through _publishedScripts.
                ActiveDocument.Name = "Tool: " + name;

                return newButton;
            }
            //Updating a button
            if (button == null)
            {
                // In the update path, a button not passed in is looked up by exact name among the
                // manager's buttons; no match returns null.
                button = ScriptButtonManager.Instance.GetScriptButtons().FirstOrDefault(g => g.Name == name);
            }

            if (button == null)
            {
                return null;
            }

            if (!(button.ScriptEnvironment is IOblaLioPublishedScriptEnvironment buttonEnv))
            {
                return null;
            }

            // The text goes through ProcessCopy and then ProcessPaste of the session's active
            // environment before the button is updated.
            button.Update((Session.Current.ScriptingContext.ActiveEnvironment
                .ProcessPaste(Session.Current.ScriptingContext.ActiveEnvironment.ProcessCopy(ActiveDocument.Text))));
            buttonEnv.DocumentEditor = ActiveDocument;
            
            buttonEnv.ActiveConsoleGetter = GetActiveConsole;
            // Makes this editor's environment use the button's document for the active editor, so
            // edits go to the published script.
            ScriptEnvironment.SetDocument(buttonEnv.Document, ActiveDocument);

            //Add to published scripts to capture close
            _publishedScripts.Add(buttonEnv);
            return button;
        }

        public void ExecuteLine()
        {
            DoExecuteLine();
        }

        public IConsoleViewModel GetCurrentConsole()
        {
            return ActiveConsole;
        }

        public IDocumentEditorViewModel GetCurrentDocument()
        {
            return ActiveDocument;
        }

        public bool IsDebug { get { return _isDebug; } }

        public void OpenDocumentTab()
        {
            // The new tab is opened first. Recording is then switched off while a journal runs, so
            // replayed actions are not recorded into the new script.
            DoNewDocument();

            // Turn off record if a journal is running
            if (JournalManager.Instance.IsJournalRunning)
            {
                ScriptEnvironment.RecordEnabled = false;
            }
        }

        public string OpenNewFile(string fileName, out Dictionary<string, object> attributes)
        {
            // Uses the active console's API context, or the context's default when there is none.
            var apiContext = GetActiveApiContext()
                             ?? Context.DefaultApiContext;
            CreateNewDocument(fileName, apiContext);
            // The file manager loads the file into this editor's environment and returns the
            // file's stored attributes. The loaded script text is returned.
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(fileName, out attributes, ScriptEnvironment);
            return ScriptEnvironment.GetScript();
        }

        public void OpenPublishedScript(IOblaLioBackgroundScriptEnvironment environment)
        {
            //If the script is already open then just switch to it
            if (environment.DocumentEditor != null)
            {
                // If the environment already has an editor with a matching tab, that tab is
                // selected and nothing is reloaded. An editor with no matching tab falls through
                // to open a fresh one.
                var docTab =
                    DocumentTabs.FirstOrDefault(d => d.DataObject == environment.DocumentEditor);

                if (docTab != null)
                {
                    ActiveDocumentTab = docTab;
                    return;
                }
            }
            
            // With exactly one untouched, untitled script plus the "+" tab, that tab (and a lone
            // console tab) is replaced. The old tabs are closed only after the new document
            // exists, so CloseTab sees a count of 3 and keeps the dock open.
            ITabItemWrapperViewModel replaceTab = null;
            ITabItemWrapperViewModel replaceConsoleTab = null;

            //Check to see if you can replace the contents of the current editor or if you need to open a new document
            if (!ActiveDocument.IsModified && ActiveDocument.Path == null && DocumentTabs.Count == 2)
            {
                replaceTab = ActiveDocumentTab;

                if (ConsoleTabs.Count == 2)
                {
                    replaceConsoleTab = ActiveConsoleTab;
                }
            }


            //Load the script into the document
            var apiContext = ScriptAPIContextManager.GetContext(environment.ApiVersion);
            // The new document uses the API version stored with the published script.
            CreateNewDocument(null, apiContext);

            // Tool buttons get the "Tool: " prefix. Any other script gets "Group: ", except when
            // RuntimeHelper.IsDisco, where the bare name is used.
            var prefix = "";
            if (environment.Script is IScriptButton)
            {
                prefix = "Tool: ";
            }
            //Check for discovery
            else if (!RuntimeHelper.IsDisco)
            {
                prefix = "Group: ";
            }

            ActiveDocument.Name = prefix + environment.Script.Name;

            environment.DocumentEditor = ActiveDocument;

            // A console is created on the same API context as the document, so the published
            // script's console matches its API.
            CreateConsole(apiContext);

            environment.DocumentEditor = ActiveDocument;
            environment.ActiveConsoleGetter = GetActiveConsole;
            // The editor text comes from the stored script code.
            ActiveDocument.Text = environment.Script.Code;

            _publishedScripts.Add(environment);

            // The replaced tabs are closed after loading. Each goes through this class's CloseTab,
            // so each one's close is journaled.
            if (replaceTab != null)
            {
                CloseTab(replaceTab);
            }

            if (replaceConsoleTab != null)
            {
                CloseTab(replaceConsoleTab);
            }

            // Recording is switched off and Record is unchecked directly, without the journal
            // action UpdateRecord would write. Promote is checked, Save is disabled, and the
            // document autosaves.
            ScriptEnvironment.SetDocument(environment.Document, ActiveDocument);
            ScriptEnvironment.RecordEnabled = false;
            _record.Checked = false;
            SetPromote(true);
            ActiveDocument.IsAutoSave = true;
        }

        public void RemovePublishedScript(IOblaLioBackgroundScriptEnvironment environment)
        {
            // A null environment only refreshes Promote and Save from whether the active document
            // is still published.
            if (environment == null)
            {
                SetPromote(_publishedScripts.Any(p => (p as IOblaLioBackgroundScriptEnvironment)?.DocumentEditor == ActiveDocument));
                return;
            }

            // The environment is detached from the set, the console and the editor, so it no
            // longer points at the closing tab.
            _publishedScripts.Remove(environment);
            environment.ActiveConsoleGetter = null;
            environment.DocumentEditor = null;

            //For tools we can just save it in the close
            if (environment.Script is IScriptButton button)
            {
                // Only unprotected tool buttons are saved at this point. Groups and protected
                // tools are not saved here.
                if (button.IsProtected == false)
                {
                    environment.Script.Save(false);
                }
            }

            // Promote stays checked only if another published environment still uses the active
            // document.
            SetPromote(_publishedScripts.Any(p => (p as IOblaLioBackgroundScriptEnvironment)?.DocumentEditor == ActiveDocument));
        }

        public void Reset()
        {
            // With journal feature-track versions below 4, every tab is closed without save
            // prompts through base.CloseTab. That skips this class's journaling and dock hiding.
            // Each published document is unpublished first, and the scripting environment is
            // cleared. Later versions keep the tabs.
            if (Session.Current.ScriptingContext.JournalFeatureTrackVersion < 4)
            {
                //Remove active environments in time for the next IsVisible to be correct
                foreach (var doc in DocumentTabs.ToList())
                {
                    if (doc.DataObject is IDocumentEditorViewModel document)
                    {
                        var publishedDoc =
                            _publishedScripts?.FirstOrDefault(s => (s as IStoredScriptEnvironment)?.DocumentEditor == document);

                        if (publishedDoc != null)
                        {
                            RemovePublishedScript(publishedDoc);
                        }
                    }
                    base.CloseTab(doc, false);
                }

                // As with documents, this iterates a copy because closing removes tabs from the
                // live collection.
                foreach (var con in ConsoleTabs.ToList())
                {
                    base.CloseTab(con, false);
                }

                Session.Current.ScriptingContext.ScriptingEnvironment = null;
            }

            // Every reset hands the active environment to the feature-track environment, or to the
            // standalone environment when there is none.
            Session.Current.ScriptingContext.ActiveEnvironment =
                (IScriptEnvironment)Session.Current.ScriptingContext.FeatureTrackEnvironment ?? Session.Current.ScriptingContext.StandAloneEnvironment;
        }

        public void UnPublish()
        {
            // When the active document is not published, this method does nothing.
            var editor = _publishedScripts.FirstOrDefault(d => d?.DocumentEditor == ActiveDocument);

            if (editor == null)
            {
                return;
            }

            RemovePublishedScript(editor);

            // After unpublishing, the document becomes an ordinary unsaved script. For example,
            // with open tabs "New Script (1)" and "New Script (3)" it is renamed "New Script (4)"
            // and marked modified, with autosave off.
            ActiveDocument.Name = $"New Script ({GetNextDocumentIndex()})";
            ActiveDocument.IsAutoSave = false;
            ActiveDocument.IsModified = true;
        }

        public void UpdateRecord()
        {
            // Does nothing while no Record command is held.
            if (_record == null)
            {
                return;
            }

            // Copies the environment's current recording flag into Record's check and writes that
            // flag to the journal.
            _record.Checked = ScriptEnvironment.RecordEnabled;

            ScriptSetRecordAction.Instance.Record(ScriptEnvironment.RecordEnabled);
        }

        protected override void OnActiveDocumentTabChanged(ITabItemWrapperViewModel newDocument)
        {
            base.OnActiveDocumentTabChanged(newDocument);
            // After the base switches tabs, Promote and Save follow whether the newly active
            // document is published, and the environment reloads its script objects.
            SetPromote(_publishedScripts.Any(p => (p as IOblaLioBackgroundScriptEnvironment)?.DocumentEditor == ActiveDocument));

            ScriptEnvironment.LoadScriptObjects();
        }

        /// <inheritdoc />
        public override bool SaveDocument(IDocumentEditorViewModel doc, bool saveAs = false)
        {
            // Every path through the body returns during the first pass.
            while (true)
            {
                // The dialog appears when the document has no path, or always for Save As.
                // Cancelling returns false and leaves the path unchanged.
                if (string.IsNullOrEmpty(doc.Path) || saveAs)
                {
                    using (var saveDialog = new SaveFileDialog())
                    {
                        saveDialog.FileName = doc.Name ?? string.Empty;
                        if (ApplicationHelper.Instance.IsDisco)
                        {
                            // Plain Save offers only the native script type. Save As also allows a
                            // .py file.
                            saveDialog.Filter = saveAs ? DiscoPythonSaveAsFileFilter : DiscoPythonSaveFileFilter;
                        }
                        else
                        {
                            saveDialog.Filter = saveAs ? PythonSaveAsFileFilter : PythonSaveFileFilter;
                        }
                        saveDialog.DefaultExt = PythonFileDefaultExtension;
                        if (saveDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The chosen path is stored before the write, so it stays on the
                            // document even if SaveFile then fails.
                            doc.Path = saveDialog.FileName;
                            // Only a .scscript file renames the tab after the file, compared
                            // case-insensitively. Other extensions keep the current name.
                            if (string.Equals(Path.GetExtension(doc.Path), ".scscript",
                                StringComparison.InvariantCultureIgnoreCase))
                            {
                                doc.Name = Path.GetFileNameWithoutExtension(saveDialog.FileName);
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // A successful write clears the modified flag and journals the saved path. A
                // failed write returns false with the document still modified.
                if (Session.Current.ScriptingContext.ScriptFileManager.SaveFile(doc.Path, doc.Text))
                {
                    doc.IsModified = false;
                    ScriptSaveAction.Instance.Record(doc.Path);
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Debug the selected script
        /// </summary>
        protected override void DoDebugScript()
        {
            // After the base starts debugging, the interpreter is made to wait for the journal
            // when a script is running and the script selection tool is not active.
            base.DoDebugScript();

            // Check to see if there is an embedded application making a script call live
            if (ScriptHelper.IsScriptRunning && !ScriptHelper.InScriptSelectionTool)
            {
                ScriptEnvironment.Interpreter.JournalWait();
            }
        }
            
        protected override System.Threading.Tasks.Task<IScriptResult> DoDebugScript(TypeDerivationContracts.Namespace.IDocumentScope scope)
        {
            // This overload does the same as the one above without the selection-tool check, and
            // hands back the base task unchanged.
            var task = base.DoDebugScript(scope);

            // Check to see if there is an embedded application making a script call live
            if (ScriptHelper.IsScriptRunning)
            {
                ScriptEnvironment.Interpreter.JournalWait();
            }

            return task;
        }

        protected override void DoOpenFile()
        {
            // The filter depends on the IsDisco flag. The initial folder is the active document's
            // folder. An invalid path throws and is ignored, and a null path gives no folder, so
            // the dialog uses its default.
            var openFile = ApplicationHelper.Instance.IsDisco ? DiscoPythonOpenFileFilter : PythonOpenFileFilter;
            var openDialog = new OpenFileDialog {Filter = openFile, DefaultExt = PythonFileDefaultExtension};

            string activeDirectory = null;
            try
            {
                activeDirectory = Path.GetDirectoryName(ActiveDocument.Path);
            }
            catch
            {
                //Catch the issue if it's not valid
            }
            if (!string.IsNullOrEmpty(activeDirectory))
            {
                openDialog.InitialDirectory = activeDirectory;
            }

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                //Don't overwrite the active document if it has text or is already set
                if (ActiveDocument.IsModified || ActiveDocument.Path != null)
                {
                    // An untouched, untitled document is reused. Otherwise a new one is created on
                    // the active console's API context.
                    CreateNewDocument(null, GetActiveApiContext());
                }

                //Convert it observable command which is replayable
                var fileName = openDialog.FileName;
                // The file is opened through a session command, so replay performs the same open.
                var command = new OpenScriptCommand(fileName);
                Session.Current.ExecuteCommand(command);

                //Need to set it after the # of api is retrieved by executing it
                ActiveDocument.Path = fileName;
                // As in SaveDocument, only a .scscript file names the tab after the file.
                if (string.Equals(Path.GetExtension(ActiveDocument.Path), ".scscript",
                    StringComparison.InvariantCultureIgnoreCase))
                {
                    ActiveDocument.Name = Path.GetFileNameWithoutExtension(fileName);
                }
            }
            openDialog.Dispose();
        }

        protected override void OnScriptFinished(IScriptResult result)
        {
            base.OnScriptFinished(result);
            // The script's exception, taken from the inner exception of its error, is handed to
            // the interpreter when it is a journal validation failure or when the ScriptThrow
            // option is on. Otherwise the interpreter's JournalException is not set.
            var exception = result?.Error?.Exception?.InnerException;
            if (exception is JournalValidationException ||
                (exception != null && IncubatorOptions.ScriptThrow))
            {
                ScriptEnvironment.Interpreter.JournalException = exception;
            }

            // The completion event is raised from a task run through ScriptHelper on the main
            // thread.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
            {
                ScriptExecuteComplete?.Invoke(this, EventArgs.Empty);
            }));
        }

        /// <summary>
        /// Keep the run state checked while not debugging
        /// </summary>
        private void RunOnUpdate(object sender, EventArgs e)
        {
            // Run is shown checked exactly when not debugging, and the check is written only when
            // it differs.
            var check = (UICommand)sender;

            //Ensure that this is active if the model makes it checked is debug is false
            if (check.Checked == !_isDebug)
            {
                return;
            }
            check.Checked = !_isDebug;
        }

        /// <summary>
        /// Switch to the run state
        /// </summary>
        private void RunOnExecute(object sender, UICommandEventArgs e)
        {
            // Leaves debug mode and tells the editor to turn its breakpoints off.
            _isDebug = false;
            ActiveDocument.RunCommand("SetBreakPoints", false);
        }

        /// <summary>
        /// Reflect the debug state
        /// </summary>
        private void DebugOnUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = _isDebug;
        }

        /// <summary>
        /// The editor copies its selection to the clipboard. The clipboard text is then rewritten
        /// by ProcessCopy and put back, so what is pasted elsewhere carries the environment's
        /// additions.
        /// </summary>
        private void DoCopyWithMetaData()
        {
            ActiveDocument.RunCommand("CopyToClipboard", null);
            var clipboardText = Clipboard.GetText();
            clipboardText = ScriptEnvironment.ProcessCopy(clipboardText);
            Clipboard.SetText(clipboardText);
        }

        private void DoCreateScriptParameter()
        {
            string name;
            double value;
            OptionValueType? type;
            TypeDerivationContracts.Expressions.INode node;
            var dummyVar = false;

            // With no selection, or an empty one (start and end on the same line and offset), a
            // new parameter is added at the top instead of replacing selected text.
            if (ActiveDocument.CurrentSelection == null ||
                (ActiveDocument.CurrentSelection.Start.Line == ActiveDocument.CurrentSelection.End.Line) &&
                (ActiveDocument.CurrentSelection.Start.LineOffset == ActiveDocument.CurrentSelection.End.LineOffset))
            {
                // Picks the lowest N whose text "parameterN" appears nowhere in the document. It
                // matches substrings, so a document containing "parameter1" and "parameter12"
                // gives "parameter2".
                var count = 1;
                while (ActiveDocument.Text.Contains($"parameter{count}"))
                {
                    count++;
                }

                name = $"parameter{count}";
                type = null;
                node = null;
                value = 0;
                dummyVar = true;

            }
            else if (!TryGetSelectedParameterInfo(out value, out type, out name, out node))
            {
                // A selection that TryGetSelectedParameterInfo rejects ends the command with no
                // changes.
                return;
            }

            // The work runs as a session command named "Create Script Parameter" that is not
            // replayed. The captured name may be changed inside it.
            Session.Current.ExecuteNoReplayCommand("Create Script Parameter", new Task(() =>
            {
                var rootContext = OblaLio.UserInterface.InteractionWindow.ActiveWindow.RootContext;
                var table = StoredSelectionHelper.DemandStoredSelectionTable(rootContext.Object);
                // A null name, or one already used by a parameter in the root's stored selection
                // table, is replaced by a unique caption based on the name, or on "Parameter" when
                // the name is null.
                if (name == null || table.GetChildren<INamedScriptParameter>().Any(c => c.Name == name))
                {
                    name = CaptionHelper.GetUniqueName(table.GetChildren<INamedScriptParameter>(), name ?? "Parameter");
                }
                // The parameter is created in that table with the root context's bucket
                // selections, gets a proxy, and takes the selected value (0 for a new parameter).
                var parameter = NamedScriptParameter.Create(table, rootContext.BucketSelections, name);
                ScriptParameterProxy.Create(parameter);
                parameter.Value = value;

                if (type.HasValue)
                {
                    // Only Angle and Length map to unit types. Any other option type, or no type
                    // at all, gives None.
                    switch (type.Value)
                    {
                        case OptionValueType.Angle:
                            parameter.UnitType = NamedScriptParameterUnitType.Angle;
                            break;
                        case OptionValueType.Length:
                            parameter.UnitType = NamedScriptParameterUnitType.Length;
                            break;
                        default:
                            parameter.UnitType = NamedScriptParameterUnitType.None;
                            break;
                    }
                }
                else
                {
                    parameter.UnitType = NamedScriptParameterUnitType.None;
                }

                // A new parameter gets a line "name = Parameters.name" after the imports. A
                // selected value has its node's source span replaced by "Parameters.name".
                if (dummyVar)
                {
                    ScriptEnvironment.DocumentViewModel.RunCommand("MoveToImportEnd", null);
                    var command = new InsertText(new NullLocation(), name + " = Parameters." + name + "\n",
                        InsertTextType.Beginning);
                    ScriptEnvironment.DocumentViewModel.RunCommand("TextChange", command);
                } 
                else
                {
                    ScriptEnvironment.DocumentViewModel.RunCommand("TextChange",
                        new ReplaceText(node.SourceSpan, "Parameters." + name));
                }
            }));
        }

        private void DebugOnExecute(object sender, UICommandEventArgs e)
        {
            // Enters debug mode and tells the editor to turn its breakpoints on.
            _isDebug = true;
            ActiveDocument.RunCommand("SetBreakPoints", true);
        }

        /// <summary>
        /// The three step update handlers check only the sub-command that matches _stepState, so
        /// exactly one is checked.
        /// </summary>
        private void StepOutOnUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (_stepState == StepState.Out);
        }

        private void StepOutOnExecute(object sender, UICommandEventArgs e)
        {
            _stepState = StepState.Out;
        }

        private void StepIntoOnUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (_stepState == StepState.In);
        }

        private void StepOverOnUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (_stepState == StepState.Over);
        }

        private void StepIntoOnExecute(object sender, UICommandEventArgs e)
        {
            _stepState = StepState.In;
        }

        private void StepOverOnExecute(object sender, UICommandEventArgs e)
        {
            _stepState = StepState.Over;
        }

        private void ContOnExecute(object sender, UICommandEventArgs e)
        {
            // Continue resumes in whichever mode Run or Debug last selected.
            if ( _isDebug )
            {
                DoDebugScript();
            }
            else
            {
                DoPlayScript();
            }
        }

        /// <inheritdoc />
        protected override void DoPlayScript()
        {
            base.DoPlayScript();
            // The event is raised on the calling thread right after the base play returns.
            ScriptExecuteComplete?.Invoke(this, EventArgs.Empty);
        }

        private void StepOnExecute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // A click while a script runs and is not paused is ignored. Otherwise the step
                // kind chosen in _stepState is performed.
                if (ScriptHelper.IsScriptRunning && !ScriptEnvironment.Interpreter.IsScriptPaused)
                {
                    return;
                }

                switch (_stepState)
                {
                    case StepState.Over:
                        DoStep();
                        return;
                    case StepState.In:
                        DoStepIn();
                        return;
                    case StepState.Out:
                        DoStepOut();
                        return;
                    // Only the three enum values are handled; any other value throws.
                    default: throw new ArgumentOutOfRangeException();
                }
            }
        }

        private void DoInsertSelection(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                string snippet;
                // The text to insert comes from the record manager in its current selection mode.
                // An unknown mode throws ArgumentException.
                switch (Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode)
                {
                    case ScriptSelectionMode.SelectionId:
                        snippet = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionId();
                        break;
                    case ScriptSelectionMode.SelectionIndex:
                        snippet = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionIndex();
                        break;
                    case ScriptSelectionMode.SelectionRay:
                        snippet = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionRay();
                        break;
                    case ScriptSelectionMode.SelectionObject:
                        snippet = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
                        break;
                    default:
                        throw new ArgumentException();
                }

                //If there is selected text delete it
                if (ActiveDocument.CurrentSelection != null &&
                    !Equals(ActiveDocument.CurrentSelection.Start, ActiveDocument.CurrentSelection.End))
                {
                    // A non-empty selection is deleted first, so the snippet replaces it.
                    ActiveDocument.RunCommand("Delete", null);
                }
                // The snippet is inserted at the caret position.
                var command = new InsertText(new NullLocation(), snippet, InsertTextType.LineOffset);
                ActiveDocument.RunCommand("TextChange", command);
                return;
            }
        }

        private void DoIndexUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode ==
                                          ScriptSelectionMode.SelectionIndex;
        }

        private void DoIndexExecute(object sender, UICommandEventArgs e)
        {
            // Index and ray selections turn off the environment's metadata use. Only the
            // smart-variable mode turns it on.
            Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode = ScriptSelectionMode.SelectionIndex;
            ScriptEnvironment.CanUseMetaData = false;
        }

        private void DoRayUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode ==
                                          ScriptSelectionMode.SelectionRay;
        }

        private void DoRayExecute(object sender, UICommandEventArgs e)
        {
            Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode = ScriptSelectionMode.SelectionRay;
            ScriptEnvironment.CanUseMetaData = false;
        }

        private void SmartVariable_Update(object sender, EventArgs e)
        {
            while (true)
            {
                var button = (UICommand)sender;
                // Smart variables are checked in SelectionObject mode. They are enabled unless the
                // environment's file path has the default Python extension; a null path enables
                // them.
                button.Checked = Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode ==
                                 ScriptSelectionMode.SelectionObject;
                button.Enabled = ScriptEnvironment.FilePath == null ||
                                 Path.GetExtension(ScriptEnvironment.FilePath) != PythonFileDefaultExtension;
                return;
            }
        }

        private void DoSmartVariableExecute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                // A .py active document refuses smart variables. A missing document or path is
                // treated as an empty extension and allowed. This reads ActiveDocument.Path, while
                // the update handler reads ScriptEnvironment.FilePath.
                if (Path.GetExtension(ActiveDocument?.Path ?? string.Empty) == PythonFileDefaultExtension)
                {
                    return;
                }

                Session.Current.ScriptingContext.ScriptRecordManager.SelectionMode =
                    ScriptSelectionMode.SelectionObject;
                ScriptEnvironment.CanUseMetaData = true;
                return;
            }
        }

        private void DoRecordExecute(object sender, UICommandEventArgs e)
        {
            // Record flips its own check and pushes the new state to the environment. No journal
            // action is written here, unlike UpdateRecord.
            var command = (UICommand)sender;
            command.Checked = !command.Checked;
            ScriptEnvironment.RecordEnabled = command.Checked;
        }

        private void DoHelpExecute(object sender, UICommandEventArgs e)
        {
            // Opens the help topic for scripting.
            MainForm.ShowHelp("Scripting");
        }

        private void VerboseRecord_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord;
        }

        private void VerboseRecord_Execute(object sender, UICommandEventArgs e)
        {
            Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord = true;
        }

        private void NormalRecord_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = !Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord;
        }

        private void NormalRecord_Execute(object sender, UICommandEventArgs e)
        {
            Session.Current.ScriptingContext.ScriptRecordManager.VerboseRecord = false;
        }

        private void DoButtonUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (_publishedType == PublishedScriptType.Tool);
        }

        private void DoButtonExecute(object sender, UICommandEventArgs e)
        {
            _publishedType = PublishedScriptType.Tool;
        }

        private void DoGroupUpdate(object sender, EventArgs e)
        {
            ((UICommand)sender).Checked = (_publishedType == PublishedScriptType.Group);
        }

        private void DoGroupExecute(object sender, UICommandEventArgs e)
        {
            _publishedType = PublishedScriptType.Group;
        }

        private void Promote_Execute(object sender, UICommandEventArgs e)
        {
            while (true)
            {
                var command = (UICommand) sender;
                // Promote flips its own check. Unchecking journals a clear and unpublishes the
                // active document.
                command.Checked = !command.Checked;

                if (!command.Checked)
                {
                    ScriptPublishedClearAction.Instance.Record(0);
                    UnPublish();
                    return;
                }

                switch (_publishedType)
                {
                    case PublishedScriptType.Group:
                        using (var dlg = new PublishedGroupDialog())
                        {
                            // A cancelled dialog reverts the check, journals a clear and calls
                            // UnPublish, which does nothing when the active document was not
                            // published.
                            if (dlg.ShowDialog(MainForm.Instance) != DialogResult.OK)
                            {
                                ScriptPublishedClearAction.Instance.Record(0);
                                command.Checked = false;
                                UnPublish();
                                return;
                            }

                            // When replacing, the existing group's name is used, so the lookup in
                            // CreateGroup finds that group. Otherwise the entered name is used.
                            CreateGroup(dlg.DoReplace ? dlg.ReplaceGroup.Name : dlg.GroupName, dlg.DoReplace);
                        }

                        break;

                    case PublishedScriptType.Tool:
                        using (var dlg = new PublishedToolDialog())
                        {
                            if (dlg.ShowDialog(MainForm.Instance) != DialogResult.OK)
                            {
                                ScriptPublishedClearAction.Instance.Record(0);
                                command.Checked = false;
                                UnPublish();
                                return;
                            }

                            // Tools from this dialog are always created new, never replaced. The
                            // public overload then checks Promote and disables Save.
                            CreateTool(dlg.ButtonName, dlg.Description, dlg.IconPath, false);
                        }

                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                return;
            }
        }

        private void CreateGroup(string name, bool replace, IScriptGroup group)
        {
            // The journal entry comes first. An empty name lets the group manager choose one, and
            // the processed document text is stored with this editor's API context.
            ScriptGroupSaveAction.Instance.Record(0, name, replace);

            //creating a group
            if (!replace)
            {
                var groupManager = Session.Current.ScriptingContext.ScriptGroupManager;
                var newGroup = string.IsNullOrEmpty(name)
                    ? groupManager.CreateScriptGroup(ScriptEnvironment.ProcessCopy(ActiveDocument.Text), ScriptEnvironment.ApiContext)
                    : groupManager.CreateScriptGroup(name, ScriptEnvironment.ProcessCopy(ActiveDocument.Text), ScriptEnvironment.ApiContext, true);

                // If the group's environment is not a published OblaLio environment, nothing is
                // linked or renamed.
                if (!(newGroup.ScriptEnvironment is IOblaLioPublishedScriptEnvironment publishedEnv))
                {
                    return;
                }

                publishedEnv.DocumentEditor = ActiveDocument;
                publishedEnv.SetManager(ScriptEnvironment.Document.Manager);
                publishedEnv.ActiveConsoleGetter = GetActiveConsole;

                //Check for discovery
                if (RuntimeHelper.IsDisco)
                {
                    // With IsDisco the tab shows the bare group name; otherwise it is prefixed
                    // "Group: ".
                    ActiveDocument.Name = newGroup.Name;
                }
                else
                {
                    ActiveDocument.Name = "Group: " + newGroup.Name;
                }

                //Add to published scripts to capture close
                _publishedScripts.Add(publishedEnv);
                return;
            }
            //Updating a group
            if (group == null)
            {
                // In the update path, a missing group is looked up by exact name through
                // ScriptGroupManager.Instance. No match ends the call.
                group = ScriptGroupManager.Instance.GetScriptGroups().FirstOrDefault(g => g.Name == name);
            }

            if (group == null)
            {
                return;
            }

            if (!(group.ScriptEnvironment is IOblaLioPublishedScriptEnvironment groupEnv))
            {
                return;
            }

            // As for tools, the text is round-tripped through ProcessCopy and ProcessPaste before
            // the group is updated, and the environment is linked to this editor.
            group.Update(Session.Current.ScriptingContext.ActiveEnvironment
                .ProcessPaste(Session.Current.ScriptingContext.ActiveEnvironment.ProcessCopy(ActiveDocument.Text)));
            groupEnv.DocumentEditor = ActiveDocument;
            groupEnv.ActiveConsoleGetter = GetActiveConsole;

            //Add to published scripts to capture close
            _publishedScripts.Add(groupEnv);
        }

        private IConsoleViewModel GetActiveConsole()
        {
            // Handed to published environments as a delegate, so they always read the console that
            // is active at call time.
            return ActiveConsole;
        }

        private void SetPromote(bool value)
        {
            // A published document is saved through its publish path, so while Promote is checked
            // the Save command is disabled.
            _promote.Checked = value;
            _save.Enabled = !value;
        }

        private enum StepState
        {
            Over,
            In,
            Out
        }

        /// <summary>
        /// Opens a new untitled script in its own tab, as the editor's New command does, on the API of the
        /// active console.
        /// </summary>
        private void DoNewDocument()
        {
            // The new document uses the active console's API context.
            CreateNewDocument(null, GetActiveApiContext());
        }

        /// <summary>
        /// The number for an untitled script's name: one more than the highest n of the open tabs named
        /// "New Script (n)", so no two tabs show the same name.
        /// </summary>
        private int GetNextDocumentIndex()
        {
            int highest = 0;
            foreach (var document in DocumentTabs.Select(t => t.DataObject).OfType<IDocumentEditorViewModel>())
            {
                // Only names that are exactly "New Script (n)" count. For example, tabs named "New
                // Script (2)", "New Script (5)" and "Tool: A" give 6, and no matching tab gives 1.
                var match = System.Text.RegularExpressions.Regex.Match(document.Name ?? string.Empty, @"^New Script \((\d+)\)$");
                if (match.Success)
                {
                    highest = Math.Max(highest, int.Parse(match.Groups[1].Value));
                }
            }
            return highest + 1;
        }
    }
}
