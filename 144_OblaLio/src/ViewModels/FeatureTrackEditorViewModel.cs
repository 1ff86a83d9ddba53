/*
 * Drives the feature-track script editor. It wires named UI commands to handlers, keeps one
 * feature-track environment per open document keyed by document id, and swaps the active console,
 * editor document and block collections when the active window changes. Editing starts in
 * SetOpenScript or SetOpenParameter, which pick one of the environment's editor documents and load
 * the text. The text-changed handler then tracks HasScriptChange, and AcceptChange checks the text
 * and records it through commands. Console and parameter-line input goes through TryAddVariable,
 * which updates an existing block or creates a variable block. A stack of overrides can pin
 * ScriptEnvironment regardless of which window is active.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using InterpreterContracts.Events;
using InterpreterContracts.Results;
using Unity;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.ViewModels;
using ScriptEditorViewModels.ViewModels;
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using ScriptingContext.Api;
using OblaLio.Commands;
using OblaLio.Commands.FeatureTracking;
using OblaLio.Commands.Interpreters;
using OblaLio.Commands.Scripting;
using OblaLio.Core;
using OblaLio.Foundation;
using OblaLio.Scripting;
using OblaLio.Scripting.Command;
using OblaLio.Scripting.Managers;
using OblaLio.Scripting.Objects;
using OblaLio.Scripting.Replay;
using OblaLio.Scripting.Replay.Commands;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.UserInterface.Undo;
using OblaLio.ViewModels.Script;
using OblaLio.ViewModels.ScriptViewModels;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;
using InterfaceExtensions = OblaLio.ViewModels.ScriptViewModels.InterfaceExtensions;

namespace OblaLio.ViewModels
{
  public sealed partial class FeatureTrackEditorViewModel : ScriptViewModelBase, IHistoryTrackViewModel, RalvoLio.ViewModels.IFeatureTrackViewModel
  {
    /// <summary>
    /// Chooses the text format DoInsertSelection produces. The index, ray and smart-variable
    /// commands set it; until one of them runs it holds the enum's default value.
    /// </summary>
    private ScriptSelectionMode _selectionMode;

    public ICommandViewModel Ok { get; private set; }

    public ICommandViewModel Cancel { get; private set; }

    public ICommandViewModel Selection { get; private set; }

    public ICommandViewModel Help { get; private set; }

    public ICommandViewModel Continue { get; private set; }

    public ICommandViewModel ScriptContinue { get; private set; }

    public ICommandViewModel ScriptStep { get; private set; }

    /// <summary>
    /// Looks up each UI command by id in the shared UICommandManager, attaches handlers, wraps the
    /// commands as command view models and rewrites the CommandMap entries inherited from the base
    /// editor. Handlers are attached with +=, so calling this more than once attaches each handler
    /// again.
    /// </summary>
    private void InitializeCommands()
    {
      UICommand ucStepScript = UICommandManager.Instance.GetUICommand("FeatureTrackScriptStep");
      UICommand ucDebugScript = UICommandManager.Instance.GetUICommand("FeatureTrackScriptDebug");
      UICommand ucStepInto = UICommandManager.Instance.GetUICommand("ScriptEditorStep_1000");
      UICommand ucContinue = UICommandManager.Instance.GetUICommand("ScriptEditorContinue_1000");

      ucStepScript.Execute += StepScriptOnExecute;
      ucDebugScript.Execute += ContScriptOnExecute;
      // Step-into regenerates up to the first block, in forward order, that is undone or needs
      // regeneration. The target is first moved to a visible block, then widened to the end of its
      // group. Example: the first pending block is a child of a collapsed group G. The climb stops
      // at G, because G's parent is expanded or null. G has children and is collapsed, so the
      // target becomes G's last descendant.
      ucStepInto.Execute += (s, a) =>
      {
        var rb = FeatureTrackManager.StartBlock
          ?.GetForwardFlattened()
          ?.FirstOrDefault(b => b.State == UndoState.UnDone || b.RegenerateRequired);

        // Climbs while the parent is collapsed and stops at the first block whose parent is
        // expanded or missing, which is the block shown in the tree.
        while (rb?.Parent != null && !rb.Parent.Expanded)
          rb = rb.Parent;

        if (rb?.Children != null && rb.Children.Count > 0)
        {
          // Sketch blocks always regenerate through their last descendant, even when expanded;
          // other blocks do so only when collapsed.
          if (!rb.Expanded || rb is IFeatureTrackSketchBlockViewModel)
            rb = rb.GetLastDescendant() ?? rb;
        }

        // Null when there is no start block or no block is pending, so there is nothing to
        // regenerate.
        if (rb == null)
          return;

        (FeatureTrackManager?.RunManager as IReplayBlockExecutor)
          ?.Regenerate(rb as IFeatureTrackUpdateable, true, true);
      };

        // Continue regenerates through the last block in forward order, which covers the whole
        // track. It does nothing when the run manager is not an IReplayBlockExecutor.
        ucContinue.Execute += (s, a) =>
        {
          if (!(FeatureTrackManager?.RunManager is IReplayBlockExecutor em))
            return;

          (em)
            .Regenerate(
            FeatureTrackManager.StartBlock
              ?.GetForwardFlattened()
              ?.LastOrDefault() as IFeatureTrackUpdateable, true, true);
        };

      UICommand ucOpen = UICommandManager.Instance.GetUICommand("ScriptEditorOpen_1000");
      UICommand ucSave = UICommandManager.Instance.GetUICommand("ScriptEditorSave_1000");
      UICommand ucSaveAs = UICommandManager.Instance.GetUICommand("ScriptEditorSaveAs_1000");
      UICommand ucClear = UICommandManager.Instance.GetUICommand("ScriptEditorClear_1000");
      UICommand ucFind = UICommandManager.Instance.GetUICommand("ScriptEditorFindReplace_1000");
      UICommand ucSnippets = UICommandManager.Instance.GetUICommand("ScriptEditorSnippet_1000");

      UICommand ucOk = UICommandManager.Instance.GetUICommand("ReplayEditorOk");
      UICommand ucCancel = UICommandManager.Instance.GetUICommand("ReplayEditorCancel");
      UICommand ucHelp = UICommandManager.Instance.GetUICommand("ScriptingHelp_0");
      UICommand ucSelection = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelection");
      UICommand ucSelRay = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionRay");
      UICommand ucSelIndex = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionIndex");
      UICommand ucSelSmart = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionSmartVariables");

      // OK applies the edit and closes the editor.
      ucOk.Execute += (sender, args) => AcceptChange(true);

      // Cancel acts only on script blocks. It clears the change flag and closes whichever editor
      // is open, parameter or script. The edited text stays in the document until SetOpenScript or
      // SetOpenParameter next loads text.
      ucCancel.Execute += (sender, args) =>
        {
          if (_editBlock is IScriptBlockViewModel)
          {
            _editBlock.HasScriptChange = false;

            if (_editParameter != null)
              OblaLioFeatureTrackManger.OpenParameter(null);
            else
              FeatureTrackManager
                .OpenScript(null);
          }
        };

      ucClear.Execute += (s, a) => DoClearAll();

      ucFind.Execute += (s, a) => DoFind();

      ucSnippets.Execute += (s, a) => DoOpenSnippets();

      ucHelp.Execute += DoHelpExecute;

      ucSelection.Execute += DoInsertSelection;

      ucSelIndex.Execute += DoIndexExecute;
      ucSelIndex.Update += DoIndexUpdate;
      ucSelRay.Execute += DoRayExecute;
      ucSelRay.Update += DoRayUpdate;
      ucSelSmart.Execute += DoSmartVariableExecute;
      ucSelSmart.Update += SmartVariable_Update;

      // Selection carries the smart-variable, index and ray mode commands as its children. Their
      // Update handlers set the check marks.
      Help = CommandViewModel.Create(ucHelp);
      Selection = CommandViewModel.Create(ucSelection);
      Selection.Children.Add(CommandViewModel.Create(ucSelSmart));
      Selection.Children.Add(CommandViewModel.Create(ucSelIndex));
      Selection.Children.Add(CommandViewModel.Create(ucSelRay));

      ScriptContinue = CommandViewModel.Create(ucDebugScript);

      ScriptStep = CommandViewModel.Create(ucStepScript);

      Continue = CommandViewModel.Create(ucContinue);

      Step = CommandViewModel.Create(ucStepInto);

      // Commands built here have a can-execute test that always returns true.
      Stop = new ScriptCommand(DoStop, o => true);
      NewDocument = new ScriptCommand(DoNewDocument, o => true);
      CloseDocument = new ScriptCommand(DoCloseDocument, o => true);
      NewConsole = new ScriptCommand(DoNewConsole, o => true);
      CloseConsole = new ScriptCommand(DoCloseConsole, o => true);
      OpenFile = CommandViewModel.Create(ucOpen);
      Save = CommandViewModel.Create(ucSave);
      SaveAll = new ScriptCommand(DoSaveAll, o => true);
      SaveAs = CommandViewModel.Create(ucSaveAs);
      ClearAll = CommandViewModel.Create(ucClear);
      Find = CommandViewModel.Create(ucFind);
      Replace = new ScriptCommand(DoReplace, o => true);
      OpenSnippets = CommandViewModel.Create(ucSnippets);
      ExecuteSnippet = new ScriptParameterCommand(DoExecuteSnippets, o => true);
      Ok = CommandViewModel.Create(ucOk);
      Cancel = CommandViewModel.Create(ucCancel);
      var executeLine = new ScriptCommand(DoExecuteLine, o => true);
      var previousLine = new ScriptCommand(() => ActiveConsole.ShowPreviousLine(), o => true);
      var nextLine = new ScriptCommand(() => ActiveConsole.ShowNextLine(), o => true);

      // Keys set here replace what the base editor stored under the same key. The removals run
      // afterwards and drop keys this editor does not offer. Because removal comes last, it wins
      // over an assignment to the same key.
      CommandMap["DebugScript"] = ScriptContinue;
      CommandMap["StepInto"] = ScriptStep;
      CommandMap["Clear"] = ClearAll;
      CommandMap["Find"] = Find;
      CommandMap["Replace"] = Replace;
      CommandMap["OpenSnippets"] = OpenSnippets;
      CommandMap["ExecuteLine"] = executeLine;
      CommandMap["PreviousLine"] = previousLine;
      CommandMap["NextLine"] = nextLine;
      CommandMap.Remove("PlayScript");
      CommandMap.Remove("Step");
      CommandMap.Remove("StepInto");
      CommandMap.Remove("StepOutOf");
      CommandMap.Remove("NewDocument");
      CommandMap.Remove("CloseDocument");
      CommandMap.Remove("NewConsole");
      CommandMap.Remove("CloseConsole");
      CommandMap.Remove("OpenFile");
      CommandMap.Remove("Save");
      CommandMap.Remove("SaveAll");
      CommandMap.Remove("SaveAs");
    }

    /// <summary>
    /// Does nothing without an edit block. Unchanged text only closes the editor when asked.
    /// Changed text is checked by the context's CheckForErrors, and a non-empty result is an error
    /// message. On any failure the method reports status and returns with HasScriptChange still
    /// set, so the editor stays open with the edit. After success it clears the flag, closes if
    /// asked, notifies the start block for parameter blocks and refreshes the manager.
    /// </summary>
    public void AcceptChange(bool close)
    {
      if (_editBlock == null)
        return;

      if (!_editBlock.HasScriptChange)
      {
        if (close)
        {
          if (_editParameter != null)
            OblaLioFeatureTrackManger.OpenParameter(null);
          else
            FeatureTrackManager.OpenScript(null);
        }

        return;
      }

      var script = ActiveDocument.Text;
      // With no feature-track manager the result is null, which counts as no error.
      var result = OblaLioFeatureTrackManger
        ?.Context
        .CheckForErrors(script);

      if (!string.IsNullOrEmpty(result))
      {
        ApplicationManager
          .Application.ReportStatus($@"Update Failed: {result}");
        return;
      }

      if (_editParameter != null)
      {
        var factory = ExpressionValueFactory.Instance;
        // The parameter's value is built in the scope of the block that owns it, found from the
        // parameter's moniker.
        var block = ScriptBlockHelper.GetBlock(_editParameter.Moniker, OblaLioFeatureTrackManger?.Context);
        // A value that cannot be built is reported as an invalid script and nothing is recorded.
        if (!factory.TryCreate(_editParameter, ActiveDocument.Text, block.Scope, out var value))
        {
          ApplicationManager
            .Application.ReportStatus($@"Update Failed: invalid script");
          return;
        }

        ChangeParameterValueCommand.Execute(_editParameter, value);
      }
      else
      {
        // Make sure script is really changed by temporarily executing it
        var block = (_editBlock as IOblaLioFeatureTrackBlockViewModel)?.Block;
        if (block == null)
          return;

        // The original script is kept so the second TrySetScript can put the block back. The real
        // change is then applied once, through ChangeBlockScriptCommand.
        var originalScript = block.Script;

        // If the block rejects the new script, nothing is recorded and the change flag stays set.
        if (!block.TrySetScript(script, false, true, OblaLioFeatureTrackManger.Context))
          return;

        // If the original script cannot be set back, the method stops before recording the
        // command.
        if (!block.TrySetScript(originalScript, false, context: OblaLioFeatureTrackManger.Context))
          return;

        ChangeBlockScriptCommand.ExecuteCommand(_editBlock, script);
      }

      _editBlock.HasScriptChange = false;

      if (close)
      {
        if (_editParameter != null)
          OblaLioFeatureTrackManger.OpenParameter(null);
        else
          FeatureTrackManager.OpenScript(null);
      }

      // Only parameter blocks notify the track's start block with OnStateChange(true). The manager
      // refresh that follows runs for every accepted change.
      if (_editBlock is IFeatureTrackBlockParameterViewModel)
      {
        FeatureTrackManager
          .StartBlock
          .OnStateChange(true);
      }

      OblaLioFeatureTrackManger.Refresh();
    }

    /// <summary>
    /// Saves the editor text without closing it, then asks the manager to enter debug mode for the
    /// edited block. The base debug run starts only if the manager agrees; otherwise the status bar
    /// explains why.
    /// </summary>
    private void ContScriptOnExecute(object sender, UICommandEventArgs e)
    {
      AcceptChange(false);

      if (FeatureTrackManager.StartScriptDebug(_editBlock))
      {
        DoDebugScript();
      }
      else
      {
        ApplicationManager.Application.ReportStatus("Unable to debug block in current state");
      }
    }

    /// <summary>
    /// Works like ContScriptOnExecute but starts with a single step into the script instead of a
    /// full debug run.
    /// </summary>
    private void StepScriptOnExecute(object sender, UICommandEventArgs e)
    {
      AcceptChange(false);

      if (FeatureTrackManager.StartScriptDebug(_editBlock))
      {
        DoStepIn();
      }
      else
      {
        ApplicationManager.Application.ReportStatus("Unable to debug block in current state");
      }
    }

    private void DoHelpExecute(object sender, UICommandEventArgs e)
    {
      MainForm.ShowHelp("Scripting");
    }

    /// <summary>
    /// Inserts a selection reference in the format of this panel's selection mode. A
    /// non-empty editor selection is deleted first, so the text replaces it. An unknown mode
    /// throws.
    /// </summary>
    private void DoInsertSelection(object sender, UICommandEventArgs e)
    {
      string text;

      // The smart-variable command sets ReferenceObject, not Smart. Smart is used here only when
      // the field gets that value some other way.
      switch (_selectionMode)
      {
        case ScriptSelectionMode.Smart:
          text = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionId();
          break;
        case ScriptSelectionMode.Index:
          text = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionIndex();
          break;
        case ScriptSelectionMode.Ray:
          text = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionRay();
          break;
        case ScriptSelectionMode.ReferenceObject:
          text = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
          break;
        default:
          throw new ArgumentException();
      }

      if (!ActiveDocument.CurrentSelection.Start.Equals(ActiveDocument.CurrentSelection.End))
      {
        ActiveDocument.RunCommand("Delete");
      }

      ActiveDocument.RunCommand("TextChange", new InsertText(new NullLocation(), text, InsertTextType.CaretRight));
    }

    /// <summary>
    /// The check marks reflect this panel's own mode field, which is also used when inserting.
    /// </summary>
    private void DoIndexUpdate(object sender, EventArgs e)
    {
      ((UICommand) sender).Checked = _selectionMode == ScriptSelectionMode.Index;
    }

    /// <summary>
    /// Selects index format for later insertions; DoIndexUpdate reflects it as a check mark.
    /// </summary>
    private void DoIndexExecute(object sender, UICommandEventArgs e)
    {
      _selectionMode = ScriptSelectionMode.Index;
    }

    /// <summary>
    /// Checks the ray entry only while ray format is selected.
    /// </summary>
    private void DoRayUpdate(object sender, EventArgs e)
    {
      ((UICommand) sender).Checked = _selectionMode == ScriptSelectionMode.Ray;
    }

    private void DoRayExecute(object sender, UICommandEventArgs e)
    {
      _selectionMode = ScriptSelectionMode.Ray;
    }

    /// <summary>
    /// Checks the smart-variable entry for ReferenceObject mode, the value DoSmartVariableExecute
    /// sets.
    /// </summary>
    private void SmartVariable_Update(object sender, EventArgs e)
    {
      ((UICommand) sender).Checked = _selectionMode == ScriptSelectionMode.ReferenceObject;
    }

    private void DoSmartVariableExecute(object sender, UICommandEventArgs e)
    {
      _selectionMode = ScriptSelectionMode.ReferenceObject;
    }

    /// <summary>
    /// If a script is still running when the base call returns, the interpreter's JournalWait is
    /// called before this method returns.
    /// </summary>
    protected override void DoDebugScript()
    {
      base.DoDebugScript();

      if (ScriptHelper.IsScriptRunning)
        ScriptEnvironment.Interpreter.JournalWait();
    }

    /// <summary>
    /// The Task from the base call is returned as it is. JournalWait runs right after the debug run
    /// is started, not after the task completes.
    /// </summary>
    protected override Task<IScriptResult> DoDebugScript(IDocumentScope scope)
    {
      var result = base.DoDebugScript(scope);

      if (ScriptHelper.IsScriptRunning)
        ScriptEnvironment.Interpreter.JournalWait();

      return result;
    }

    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static bool LegacyBehavior { get; set; } = false;

    /// <summary>
    /// Takes the journal manager's IsJournalRunning value once, when the type is initialized, and
    /// keeps it until it is set again.
    /// </summary>
    public static bool LegacyDocBehavior { get; set; } = OblaLio.Journal.JournalManager.Instance.IsJournalRunning;

    /// <summary>
    /// The shared editor, created by Instance or InitializeForDocumentOpen, whichever runs first.
    /// </summary>
    private static FeatureTrackEditorViewModel _instance;

    /// <summary>
    /// Environments keyed by document id. Entries are removed for closed documents on window
    /// change, by RemoveEnvironment and when toggled off, and UpdateDocumentMaps moves them to a
    /// new id.
    /// </summary>
    private readonly Dictionary<Guid, IFeatureTrackEnvironment> _scriptEnvironments = new Dictionary<Guid, IFeatureTrackEnvironment>();

    /// <summary>
    /// While this stack is non-empty, its top is returned as ScriptEnvironment. Each
    /// SetEnvironmentOverride needs a matching RemoveEnvironmentOverride, and a Pop on an empty
    /// stack throws InvalidOperationException.
    /// </summary>
    private readonly Stack<IFeatureTrackEnvironment> _environmentOverride = new Stack<IFeatureTrackEnvironment>();

    /// <summary>
    /// The first call constructs the shared instance with the flag true. Later calls replace the
    /// active document's environment with a new one created with onDocOpen set. They skip this when
    /// there is no active window or the current manager is loading a file.
    /// </summary>
    public static void InitializeForDocumentOpen()
    {
      if (_instance != null)
      {
        if (InteractionWindow.ActiveWindow == null)
          return;

        if (_instance.OblaLioFeatureTrackManger?.FileLoading ?? false)
          return;

        _instance._scriptEnvironments.Remove((InteractionWindow.ActiveWindow as IHostWindow).Document.Id);
        _instance.CreateEnvironment(true);
        return;
      }

      _instance = new FeatureTrackEditorViewModel(ScriptAPIContextManager.Instance.Context, true);
    }

    /// <summary>
    /// Deactivates and unmaps the active document's environment; with no environment or no active
    /// document nothing changes.
    /// </summary>
    public void RemoveEnvironment()
    {
      var document = (InteractionWindow.ActiveWindow as IHostWindow)?.Document;
      if (document == null)
        return;

      if (FeatureTrackEnvironment != null)
      {
        FeatureTrackEnvironment.IsActive = false;
        _scriptEnvironments.Remove(document.Id);
      }
    }

    /// <summary>
    /// Creates the instance lazily with the flag false, and completes the tool manager's
    /// initialization only on that first creation.
    /// </summary>
    public static FeatureTrackEditorViewModel Instance
    {
      get
      {
        if (_instance != null)
          return _instance;

        _instance = new FeatureTrackEditorViewModel(ScriptAPIContextManager.Instance.Context, false);

        FeatureTrackToolManager
          .Instance
          .CompleteInitialization();

        return _instance;
      }
    }

    private ScriptEditorContracts.ViewModels.ILineEditorViewModel _parameterExpressionLine;
    private ObservableCollection<IFeatureTrackBlockViewModel> _replayBlocks;
    private ObservableCollection<IFeatureTrackBlockViewModel> _parameterBlocks;
    private ObservableCollection<IFeatureTrackBlockViewModel> _variableBlocks;
    private bool _ignoreWindowChange;

    /// <summary>
    /// Reads true while the manager is loading a file, whatever was last set, so setting false does
    /// not end ignoring during a load.
    /// </summary>
    public bool IgnoreWindowChange
    {
      get => _ignoreWindowChange || (OblaLioFeatureTrackManger?.FileLoading ?? false);
      set => _ignoreWindowChange = value;
    }

    public ScriptEditorContracts.ViewModels.ILineEditorViewModel ParameterExpressionLine
    {
      get => _parameterExpressionLine;
      private set
      {
        _parameterExpressionLine = value;
        OnPropertyChanged(nameof(ParameterExpressionLine));
      }
    }

    /// <summary>
    /// Raises the change for ActiveConsole, not for ActiveConsoleTab.
    /// </summary>
    public override ITabItemWrapperViewModel ActiveConsoleTab
    {
      get => base.ActiveConsoleTab;
      set
      {
        base.ActiveConsoleTab = value;
        OnPropertyChanged(nameof(ActiveConsole));
      }
    }

    public override ScriptEditorContracts.ViewModels.IConsoleViewModel ActiveConsole
    {
      get => base.ActiveConsole;
      set
      {
        base.ActiveConsole = value;
        OnPropertyChanged(nameof(ActiveConsole));
      }
    }

    public override IDocumentEditorViewModel ActiveDocument
    {
      get => base.ActiveDocument;
      set
      {
        base.ActiveDocument = value;
        OnPropertyChanged(nameof(ActiveDocument));
      }
    }

    private bool _isVisible;

    /// <summary>
    /// When shown, this editor's environment becomes the context's feature-track environment; when
    /// hidden, that slot is cleared. The context's active environment changes only if it currently
    /// is this editor's environment, so hiding leaves another active environment alone.
    /// </summary>
    public bool IsVisible
    {
      get => _isVisible;
      set
      {
        _isVisible = value;

        Session.Current.ScriptingContext.FeatureTrackEnvironment = value ? ScriptEnvironment as IFeatureTrackEnvironment : null;

        if (Session.Current.ScriptingContext.ActiveEnvironment == ScriptEnvironment)
          Session.Current.ScriptingContext.ActiveEnvironment = value ? ScriptEnvironment : null;
      }
    }

    public ObservableCollection<IFeatureTrackBlockViewModel> ReplayBlocks
    {
      get => _replayBlocks;
      private set
      {
        _replayBlocks = value;
        OnPropertyChanged(nameof(ReplayBlocks));
      }
    }

    public ObservableCollection<IFeatureTrackBlockViewModel> ParameterBlocks
    {
      get => _parameterBlocks;
      private set
      {
        _parameterBlocks = value;
        OnPropertyChanged(nameof(ParameterBlocks));
      }
    }

    /// <summary>
    /// Comes straight from the tool manager singleton, not from the current environment.
    /// </summary>
    public ObservableCollection<IFeatureTrackBlockViewModel> ToolBlocks => FeatureTrackToolManager.Instance.Tools;

    /// <summary>
    /// The block, toolbox and block-line documents belong to the current environment, and each
    /// reads null when there is none.
    /// </summary>
    public IDocumentEditorViewModel BlockDocument
      => FeatureTrackEnvironment
        ?.DocumentViewModel;

    public IDocumentEditorViewModel ToolboxDocument
      => FeatureTrackEnvironment
        ?.ToolboxDocumentViewModel;

    public IDocumentEditorViewModel BlockLineDocument
      => FeatureTrackEnvironment
        ?.BlockLineDocumentViewModel;

    public IOblaLioFeatureTrackManger OblaLioFeatureTrackManger
      => FeatureTrackManager as IOblaLioFeatureTrackManger;

    public IFeatureTrackManager ToolTrackManager =>
      FeatureTrackToolManager.Instance;

    /// <summary>
    /// Null when the active document has no environment. Members that use it without ?. need an
    /// environment to exist.
    /// </summary>
    public IFeatureTrackManager FeatureTrackManager
      => (ScriptEnvironment as IFeatureTrackEnvironment)
        ?.FeatureTrackManager as IFeatureTrackManager;

    private bool _hasSelection;

    public bool HasSelection
    {
      get => _hasSelection;
      set
      {
        _hasSelection = value;
        OnPropertyChanged(nameof(HasSelection));
      }
    }

    public bool HasScriptChange { get; private set; }

    private bool _regenerateRequired;
    /// <summary>
    /// Raises a change notification only when the value actually changes.
    /// </summary>
    public bool RegenerateRequired
    {
      get => _regenerateRequired;
      set
      {
        if (_regenerateRequired == value)
          return;

        _regenerateRequired = value;
        OnPropertyChanged(nameof(RegenerateRequired));
      }
    }

    /// <summary>
    /// Set together by SetOpenScript and SetOpenParameter. A non-null _editParameter means the
    /// single-line parameter editor is open, which decides whether closing calls OpenParameter or
    /// OpenScript.
    /// </summary>
    private IFeatureTrackBlockViewModel _editBlock;
    private IScriptParameter _editParameter;
    /// <summary>
    /// True while the Script setter pushes text into the editor, so
    /// ActiveDocumentOnTextChangedEvent ignores that text.
    /// </summary>
    private bool _ignoreScriptChange;

    public string Script
    {
      get => ActiveDocument.Text;
      set
      {
        // The previous flag value is restored in finally, so nested sets and exceptions leave it
        // as it was.
        var ignore = _ignoreScriptChange;
        try
        {
          _ignoreScriptChange = true;

          // This updates the editor
          ActiveDocument.Text = value;
        }
        finally
        {
          _ignoreScriptChange = ignore;
        }
      }
    }

    /// <summary>
    /// The console line becomes a block through the manager. The line is cleared only when the
    /// result has no error, so a failed line stays for correction.
    /// </summary>
    protected override void DoExecuteLine()
    {
      var code = ActiveConsole.Line.Text;
      FeatureTrackManager.TryCreateBlock(code, out var result);

      if (!result.HasError)
        ActiveConsole.Line.Clear();
    }

    public IFeatureTrackEnvironment FeatureTrackEnvironment =>
      ScriptEnvironment as IFeatureTrackEnvironment;

    /// <summary>
    /// An override wins. Otherwise this returns the environment mapped to the active host window's
    /// document, or null when there is no such window or no mapping. The setter ignores its value,
    /// so assignments from the base class have no effect.
    /// </summary>
    public override IScriptEditorEnvironment ScriptEnvironment
    {
      get
      {
        if (_environmentOverride.Count > 0)
          return _environmentOverride.Peek();

        var document = (InteractionWindow.ActiveWindow as IHostWindow)?.Document;
        if (document == null)
          return null;

        _scriptEnvironments.TryGetValue(document.Id, out var replayEnvironment);
        return replayEnvironment;
      }
      protected set { }
    }

    public ICollection BuildParameterContextMenu()
    {
      return FeatureTrackManager.BuildParameterContextMenu();
    }

    public ICollection BuildContextMenu()
    {
      return FeatureTrackManager.BuildContextMenu();
    }

    /// <summary>
    /// Writes the line editor directly and raises no property change.
    /// </summary>
    public void SetParameterLine(string code)
    {
      _parameterExpressionLine.Text = code;
    }

    public IFeatureTrackBlockViewModel CreateReplayBlock(object type)
    {
      if (!(type is ICommandViewModel comType))
        return null;

      var com = UICommandManager.Instance.GetUICommand(comType.Id);
      if (!(com?.Tag is ReplayBlockType))
        return null;

      var vm = FeatureTrackManager;
      return null;
    }

    /// <summary>
    /// Needs an active document. It builds fresh block collections, a console, and an editor that
    /// shares the console's interpreter. It passes them to the toolbox environment in the same
    /// argument order CreateEnvironment uses, with no parameter or block document and onDocOpen
    /// false.
    /// </summary>
    public void InitializeToolboxEnvironment(FeatureTrackToolEnvironment environment)
    {
      if ((InteractionWindow.ActiveWindow as IHostWindow)?.Document == null)
        return;

      var replayCollection = new ObservableCollection<IFeatureTrackBlockViewModel>();
      var undoCollection = new ObservableCollection<IFeatureTrackBlockViewModel>();
      var apiContext = GetActiveApiContext();

      var consoleVm = new ConsoleViewModel(this, Context, apiContext);
      var editorVm = new DocumentEditorViewModel(consoleVm.Interpreter, this, apiContext);

      environment.Initialize(replayCollection, undoCollection, consoleVm, editorVm, null, null, false);
    }

    /// <summary>
    /// For a block that is not a script block, this only shows the block document and leaves the
    /// edit state as it was. For a script block, toolbox tool blocks use the toolbox document and
    /// other blocks use the block document. ActiveDocument is chosen before Script is set because
    /// Script writes to it. The text is loaded with change handling suppressed. The interpreter's
    /// "self" variable is bound to the underlying block, or to null for blocks that are not
    /// IOblaLioFeatureTrackBlockViewModel.
    /// </summary>
    public void SetOpenScript(IFeatureTrackBlockViewModel block)
    {
      if (!(block is IScriptBlockViewModel viewModel))
      {
        // replay block
        ActiveDocument = BlockDocument;
        return;
      }

      ActiveDocument =
        block is IOblaLioFeatureTrackToolBlockViewModel fc && fc.FromToolbox
          ? ToolboxDocument
          : BlockDocument;

      Script = viewModel.Script;
      block.HasScriptChange = false;
      HasScriptChange = false;
      _editBlock = block;
      _editParameter = null;
      ActiveDocument
        .Interpreter
        .Scope
        .SetVariable(
          "self",
          (block as IOblaLioFeatureTrackBlockViewModel)?.Block);
    }

    /// <summary>
    /// A null parameter ends parameter editing and shows the block document, keeping _editBlock.
    /// Otherwise the code is flattened onto one line for the single-line document. Example: "a
    /// +\r\n\tb" gives "a +\r \tb" after '\n' becomes a space, then "a + \tb" with "\r" removed,
    /// then "a + b" with tabs removed.
    /// </summary>
    public void SetOpenParameter(IFeatureTrackBlockViewModel block, IScriptParameter parameter)
    {
      if (parameter == null)
      {
        _editParameter = null;
        ActiveDocument = BlockDocument;
        return;
      }

      ActiveDocument = BlockLineDocument;
      Script = parameter.Value.Code.Replace('\n', ' ').Replace("\r", "").Replace("\t", "");
      block.HasScriptChange = false;
      HasScriptChange = false;
      _editBlock = block;
      _editParameter = parameter;
    }

    /// <summary>
    /// Moves an environment from one document id to another and overwrites any entry already under
    /// the new id. An unknown old id leaves the map unchanged.
    /// </summary>
    public void UpdateDocumentMaps(Guid start, Guid end)
    {
      if (!_scriptEnvironments.TryGetValue(start, out var environment))
        return;

      _scriptEnvironments.Remove(start);
      _scriptEnvironments[end] = environment;
    }

    /// <summary>
    /// Pins whatever environment is current, which may itself be an override. If there is none,
    /// null is pushed and ScriptEnvironment stays null until the matching pop.
    /// </summary>
    public void SetEnvironmentOverride()
    {
      _environmentOverride.Push(FeatureTrackEnvironment);
    }

    public void RemoveEnvironmentOverride()
    {
      _environmentOverride.Pop();
    }

    public void ExecuteLine()
    {
      DoExecuteLine();
    }

    public IDocumentEditorViewModel GetCurrentDocument()
    {
      return ActiveDocument;
    }

    public ScriptEditorContracts.ViewModels.IConsoleViewModel GetCurrentConsole()
    {
      return ActiveConsole;
    }

    public void InitializeFeatureTracking()
    {
      IgnoreWindowChange = false;
    }

    /// <summary>
    /// Closes the manager's open script in both cases, opening or closing.
    /// </summary>
    public void OnReplayOpenClose(bool open)
    {
      FeatureTrackManager?.OpenScript(null);
    }

    /// <summary>
    /// The line text and the add action are recorded before the attempt. The line is cleared only
    /// when the block was created.
    /// </summary>
    public void AddParameterFromLine()
    {
      ParameterLineChangeAction.Instance.Record(ParameterExpressionLine.Text);
      ParameterLineAddAction.Instance.Record();

      if (TryAddVariable(ParameterExpressionLine.Text))
        ParameterExpressionLine.Text = string.Empty;
    }

    /// <summary>
    /// Builds a selection expression from the active design context's selection points. If the
    /// trimmed text contains whitespace, it is wrapped as an assignment to Selection1; otherwise it
    /// is passed as it is. Example: "x y" becomes "Selection1 = x y", while "s1" is passed
    /// unchanged. A null selection gives an empty line, which TryAddVariable rejects.
    /// </summary>
    public void CreateSelectionParameter()
    {
      SelectionLineAddAction.Instance.Record();
      var selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(
        ((IEnumerable<ISelectionPoint>) InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>()
          .SelectionPoints).Cast<ISelectionPoint>().ToList())?.GenerateSelection(false);

      if (Regex.Match(selection?.Trim() ?? "", "\\s").Success)
        TryAddVariable($"Selection1 = {selection}");
      else
        TryAddVariable($"{selection}");
    }

    /// <summary>
    /// Text set through Script is ignored. Otherwise the manager sees the edited text before base
    /// handling runs. For script blocks the change flag is recomputed from the block's saved
    /// script, so typing the text back to the original clears it again.
    /// </summary>
    protected override void ActiveDocumentOnTextChangedEvent(object sender, IScriptSnapshot e)
    {
      if (_ignoreScriptChange)
        return;

      FeatureTrackManager.OnBlockScriptEdit(e.GetText());

      base.ActiveDocumentOnTextChangedEvent(sender, e);

      if (!(_editBlock is IScriptBlockViewModel vm))
        return;

      _editBlock.HasScriptChange = vm.Script != Script;
      HasScriptChange = _editBlock.HasScriptChange;
    }

    /// <summary>
    /// Applies the show/hide toggle at once and registers it with the undo manager.
    /// </summary>
    public void ToggleShowHide()
    {
      ToggleFeatureTrackUndoAction.ApplyAndAdd(this);
    }

    public void UpdateRecord()
    {
    }

    /// <summary>
    /// Names of script objects in the environment document's manager are smart variables or
    /// globals; other names fall back to the base rules. An environment must exist.
    /// </summary>
    public override IdentifierType GetIdentifierType(string name)
    {
      var scriptObject = ScriptEnvironment.Document.Manager
        .GetScriptObject(name);

      if (scriptObject != null)
        return scriptObject is IScriptSmartVariable
          ? IdentifierType.SmartVariable
          : IdentifierType.Global;

      return base.GetIdentifierType(name);
    }

    /// <summary>
    /// True while the active design context has at least one selected item.
    /// </summary>
    private void ActiveWindowOnSelectionChanged(object o, SelectionEventArgs args)
    {
      HasSelection = (InteractionWindow.ActiveWindow as IHostWindow).GetActiveContext<IDesignContext>().Selection.Count > 0;
    }

    /// <summary>
    /// The editor is disabled while a script tool is the active tool.
    /// </summary>
    private void ActiveWindowOnActiveToolChanged(object o, ToolChangedEventArgs toolChangedEventArgs)
    {
      Enabled = !(toolChangedEventArgs.NewValue is IScriptTool);
    }

    /// <summary>
    /// On start-up the current environment is reused and left unmapped. Otherwise the current
    /// environment is deactivated and a new one is mapped to the active document. Because the
    /// mapping happens first, ScriptEnvironment already returns the new environment in the steps
    /// below. The API context comes from the console that is active before any new console is
    /// created.
    /// </summary>
    private void CreateEnvironment(bool onDocOpen = false, bool onStartUp = false, bool createConsole = true)
    {
      var document = (InteractionWindow.ActiveWindow as IHostWindow)?.Document;
      if (document == null)
        return;

      if (FeatureTrackEnvironment != null && !onStartUp)
        FeatureTrackEnvironment.IsActive = false;

      var context = ActiveConsole.ApiContext;
      ReplayBlocks = new ObservableCollection<IFeatureTrackBlockViewModel>();
      ParameterBlocks = new ObservableCollection<IFeatureTrackBlockViewModel>();

      var environment = onStartUp
        ? ScriptEnvironment as FeatureTrackEnvironment
        : new FeatureTrackEnvironment(this);

      if (!onStartUp)
      {
        _scriptEnvironments[(InteractionWindow.ActiveWindow as IHostWindow).Document.Id] = environment;
      }

      Session.Current.ScriptingContext.ActiveEnvironment = environment;
      Session.Current.ScriptingContext.FeatureTrackEnvironment = environment;

      // base.CreateConsole is called directly, so the override's SetActiveConsole step is skipped.
      // The console reaches the environment through Initialize instead.
      if (createConsole)
      {
        base.CreateConsole(context);
        ActiveConsole.OutputCode = false;
      }

      var c = ActiveConsole;
      
      // ActiveDocument is read after each CreateNewDocument call to capture the document just
      // created, first kept as block, then as parameter, and the third as the main editor
      // document.
      CreateNewDocument(null, context);
      var block = ActiveDocument;
      CreateNewDocument(null, context);
      var parameter = ActiveDocument;
      CreateNewDocument(null, context);

      var d = ActiveDocument;
      environment.Initialize(ReplayBlocks, ParameterBlocks, c, d, parameter, block, onDocOpen);
      environment.IsActive = true;

      // The captured console and main document are set again after Initialize, so the editor ends
      // on them.
      ActiveConsole = c;
      ActiveDocument = d;
    }

    /// <summary>
    /// New consoles do not echo code. If the current environment is active, it is given the new
    /// console; an exception from that hand-off is swallowed and the console stays active in the
    /// editor.
    /// </summary>
    public override void CreateConsole(IApiContext context)
    {
      base.CreateConsole(context);

      ActiveConsole.OutputCode = false;

      try
      {
        if (FeatureTrackEnvironment != null &&
            FeatureTrackEnvironment.IsActive)
        {
          FeatureTrackEnvironment.SetActiveConsole(ActiveConsole);
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Works only on a real window change. Handlers are removed before being added, so the new
    /// active window holds one subscription of each. While window changes are ignored, only the
    /// manager is told. Otherwise environments of closed documents are dropped before the current
    /// one is activated. Any exception in that part is swallowed.
    /// </summary>
    private void InteractionWindowOnActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
    {
      if (!e.WindowChanged)
        return;

      if (InteractionWindow.ActiveWindow != null)
      {
        InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindowOnActiveToolChanged;
        InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindowOnActiveToolChanged;

        InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindowOnSelectionChanged;
        InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindowOnSelectionChanged;
      }

      if (IgnoreWindowChange)
      {
        FeatureTrackManager
          ?.OnWindowChange();

        return;
      }

      try
      {
        var docs = new HashSet<Guid>(DocManager.Instance.Documents.Select(d => d.Id));
        foreach (var remove in _scriptEnvironments.Keys.ToList())
        {
          if (!docs.Contains(remove))
            _scriptEnvironments.Remove(remove);
        }

        var scriptEnvironment = ScriptEnvironment as IFeatureTrackEnvironment;
        // If the newly active document has no environment with a manager while some mapped
        // environment's manager came from the tester, a fresh environment is created for it and
        // marked the same way. The current document package is cleared first.
        if ((scriptEnvironment?.FeatureTrackManager == null) && _scriptEnvironments.Any(p => p.Value.FeatureTrackManager.FromTester))
        {
          DocPackage.CurrentDocPackage = null;
          CreateEnvironment(false);
          scriptEnvironment = ScriptEnvironment as IFeatureTrackEnvironment;
          scriptEnvironment?.SetFromTester();
        }

        ActivateEnvironment(scriptEnvironment);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Without an active environment, and only while visible, this hides the dock item, empties the
    /// block lists and returns the context to the scripting or standalone environment. An active
    /// environment supplies the console, document and the parameter line's interpreter. If its
    /// manager is not IOblaLioFeatureTrackManger, the method stops before the block lists and
    /// context are updated.
    /// </summary>
    private void ActivateEnvironment(IFeatureTrackEnvironment environment)
    {
      if (environment == null || !environment.IsActive)
      {
        if (!IsVisible)
          return;

        MainForm.Instance.HideReplayEditorDockItem();
        ReplayBlocks = new ObservableCollection<IFeatureTrackBlockViewModel>();
        ParameterBlocks = new ObservableCollection<IFeatureTrackBlockViewModel>();
        Session.Current.ScriptingContext.ActiveEnvironment = Session.Current.ScriptingContext.ScriptingEnvironment ?? Session.Current.ScriptingContext.StandAloneEnvironment;
        Session.Current.ScriptingContext.FeatureTrackEnvironment = null;
        return;
      }

      ActiveConsole = environment.ConsoleViewModel;
      ActiveDocument = environment.DocumentViewModel;
      _parameterExpressionLine.Interpreter = environment.Interpreter;

      var manager = environment.FeatureTrackManager as IOblaLioFeatureTrackManger;
      if (manager == null)
        return;

      ReplayBlocks = manager.BlockViews;
      ParameterBlocks = manager.ParameterViews;
      if (!IsVisible)
        MainForm.ShowReplayEditorDockItem();

      Session.Current.ScriptingContext.ActiveEnvironment = environment;
      Session.Current.ScriptingContext.FeatureTrackEnvironment = environment;
    }

    /// <summary>
    /// Ends the manager's debug session with the script's result after base handling; it pairs with
    /// StartScriptDebug in the debug handlers.
    /// </summary>
    protected override void InterpreterOnScriptCompleteEvent(object sender, ScriptCompleteEventArgs scriptCompleteEventArgs)
    {
      base.InterpreterOnScriptCompleteEvent(sender, scriptCompleteEventArgs);

      FeatureTrackManager
        .EndScriptDebug(scriptCompleteEventArgs.Result);
    }

    /// <summary>
    /// Open editors are closed first, then the manager tries the line as a block. If the manager
    /// fails without an error, the line is parsed and its expression is split into a name and a
    /// value. An existing expression block under that name gets a generated update block, and a
    /// dotted property target gets a property update block. Otherwise a new variable block is
    /// created. Example: "Box.Width = 5" gives displayName "Box", propertyName "Box.Width" and node
    /// text "5".
    /// </summary>
    public bool TryAddVariable(string line)
    {
      if (string.IsNullOrEmpty(line))
        return false;

      FeatureTrackManager.CloseAll();

      if (FeatureTrackManager.TryCreateBlock(line, out var result))
        return true;

      if (result.HasError)
      {
        ApplicationManager
          .Application.ReportStatus(result?.Error?.Message ?? "Unknown error in script");
        return false;
      }

      var doc = Session.Current.ScriptingContext.FeatureTrackEnvironment
        ?.ParseScript(line);

      if (doc == null || doc.GetErrors().Count > 0)
      {
        ApplicationManager
          .Application.ReportStatus(doc?.GetErrors().FirstOrDefault()?.Message ?? "Unknown error in script");
        return false;
      }

      // The expression is fetched with index 1, as the document's GetExpression expects.
      var node = doc.GetExpression(1);

      string displayName = "Variable";
      string propertyName = null;
      if (node is PythonDerivationContracts.Expressions.IAssignmentStatement an)
      {
        displayName = an.Names.FirstOrDefault() ?? "Variable";

        node = an.Right;

        if (an.DottedNames != null && an.DottedNames.Count > 0)
        {
          displayName = an.DottedNames[0].FirstOrDefault() ?? "Variable";
          // Joins the dotted segments back with dots, for example ["Box", "Width"] into
          // "Box.Width".
          propertyName = an.DottedNames[0].Aggregate((acc, n) => acc + "." + n);
        }
      }
      else if (node is PythonDerivationContracts.Expressions.INameExpression name)
      {
        displayName = name.Name;
      }

      // Parameter blocks are refused. Other expression blocks get an inserted block whose
      // parameter holds the new value. For "Width = 5" its last two lines are "WidthNewValue = 5"
      // and "Width = WidthNewValue", after declaring Width global.
      if (FeatureTrackEnvironment.FeatureTrackContext.BlockTracker.TryGetBlock(displayName, out var block) && block is IExpressionBlock expressionBlock)
      {
        if (block is IParameterBlock)
        {
          ApplicationManager.Application.ReportStatus("Unable to create block");
          return false;
        }

        var insertScript = new StringBuilder();
        insertScript.AppendLine($"# Block Name Update {displayName}");
        insertScript.AppendLine("# Block Image EditTableIcon");
        insertScript.AppendLine($"global {displayName}");
        insertScript.AppendLine("# Start Parameters");
        insertScript.AppendLine($"{displayName}NewValue = {node.Text.Trim()}");
        insertScript.AppendLine("# End Parameters");
        insertScript.AppendLine($"{displayName} = {displayName}NewValue");

        InsertCustomBlockCommand.UndoAndExecute(FeatureTrackManager.ActiveBlock, insertScript.ToString(), FeatureTrackManager);
        return true;
      }

      // Any block found under the first segment qualifies here. No global line is written, and the
      // full dotted path is assigned.
      if (propertyName != null && FeatureTrackEnvironment.FeatureTrackContext.BlockTracker.TryGetBlock(displayName, out var sketchBlock))
      {
        var insertScript = new StringBuilder();
        insertScript.AppendLine($"# Block Name Update {propertyName}");
        insertScript.AppendLine("# Block Image EditTableIcon");
        insertScript.AppendLine("# Start Parameters");
        insertScript.AppendLine($"{displayName}NewValue = {node.Text.Trim()}");
        insertScript.AppendLine("# End Parameters");
        insertScript.AppendLine($"{propertyName} = {displayName}NewValue");

        InsertCustomBlockCommand.UndoAndExecute(FeatureTrackManager.ActiveBlock, insertScript.ToString(), FeatureTrackManager);
        return true;
      }

      // Undo variable
      if (node.Text != displayName)
      {
        // Skipped when the value text equals the name itself, for example the bare line "Width",
        // so an existing variable is not removed.
        FeatureTrackEnvironment
          .Interpreter
          .RemoveVariable(displayName);
      }

      // The variable block is built from the whole original line, not from the split value.
      if (!FeatureTrackEnvironment.FeatureTrackContext.BlockFactory.TryCreateVariableBlock(line, displayName, out var viewVar, out var undoVar))
      {
        ApplicationManager.Application.ReportStatus("Unable to create block");
        return false;
      }

      InsertBlockCommand.UndoThenExecuteCommand(
        viewVar as IFeatureTrackBlockViewModel,
        undoVar,
        FeatureTrackManager.ActiveBlock,
        false,
        FeatureTrackManager);

      // This check runs after insertion, so a block of another type is already inserted when the
      // error is reported.
      if (!(viewVar is IOblaLioFeatureTrackBlockViewModel vm))
      {
        ApplicationManager.Application.ReportStatus("Unable to create block");
        return false;
      }

      vm.SetComplete();
      (FeatureTrackManager.RunManager as IOblaLioReplayRunManager)?.Regenerate(vm, true, true);

      // A block whose value is a selection is also selected in the track.
      if (undoVar is IHasValueBlock {Value: IScriptSelectionBase _})
      {
        vm.Selected = true;
      }

      return true;
    }

    /// <summary>
    /// Toggles the editor for the active document as one undoable step. The same object is returned
    /// as its own redo action, so each Apply flips the state back.
    /// </summary>
    public class ToggleFeatureTrackUndoAction : IFeatureTrackUndoAction
    {
      private readonly FeatureTrackEditorViewModel _vm;

      // Must not be readonly
      private IFeatureTrackEnvironment _environment;

      public ToggleFeatureTrackUndoAction(FeatureTrackEditorViewModel vm)
      {
        _vm = vm;
        // The environment is captured at construction and may be null. Apply then creates one and
        // stores it here, which is why the field is assigned after construction.
        _environment = vm
          .FeatureTrackEnvironment;
      }

      /// <summary>
      /// The toggle takes effect immediately. The undo manager only receives the object for later
      /// reapplication.
      /// </summary>
      public static void ApplyAndAdd(FeatureTrackEditorViewModel vm)
      {
        var action = new ToggleFeatureTrackUndoAction(vm);

        action.Apply();

        UndoManagerBase
          .Instance
          .AddUndoAction(action.GetRedoAction());
      }

      public IUndoAction GetRedoAction()
      {
        return this;
      }

      public void Apply()
      {
        var document = (InteractionWindow.ActiveWindow as IHostWindow).Document;
        if (document == null)
          return;

        // With no environment, CreateEnvironment makes, maps and activates one, so the active
        // branch below runs. With an existing environment, its active state is flipped.
        if (_environment == null)
        {
          _vm.CreateEnvironment();
          _environment = _vm.FeatureTrackEnvironment;
        }
        else
        {
          _environment.IsActive = !_environment.IsActive;
        }

        if (_environment == null)
          return;

        if (_environment.IsActive)
        {
          // Maps the environment again in case a previous toggle removed it, then makes it current
          // and opens the panel.
          _vm._scriptEnvironments[document.Id] = _environment;
          _vm.ActivateEnvironment(_environment);
          MainForm.OpenReplayPanel();
        }
        else
        {
          // The environment is unmapped, but this action keeps it, so the next Apply reactivates
          // and maps the same environment object.
          MainForm.Instance.HideReplayPanel();
          _vm._scriptEnvironments.Remove(document.Id);
        }
      }
    }
  }
}
