/*
 * Backs the feature-track editor panel with a single view model, shared through a singleton that a
 * lock guards, and keeps one feature-track environment per open document, keyed by document id, so
 * the console, script documents and block lists it exposes follow the active window. Window, tool,
 * selection, API, save and close events keep that map and the Enabled and HasSelection state
 * current, creating, activating or dropping environments as documents change. SetOpenScript and
 * SetOpenParameter load a block's script or a parameter expression into a document and record the
 * block being edited. Text changes then set HasScriptChange, and AcceptChange checks the text and
 * applies it through undoable commands. TryAddVariable turns one typed line into a new or updating
 * block, and ToggleFeatureTrackUndoAction switches tracking on or off for the active document as
 * an undoable step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Input;
using ICommand = System.Windows.Input.ICommand;
using Melmedex.HistoryTracking.Actions;
using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using Melmedex.HistoryTracking.ViewModels;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using InterpreterContracts.Events;
using InterpreterContracts.Results;
using ScriptingContext.Api;
using ScriptEditorContracts.Document;
using ScriptEditorContracts.ViewModels;
using ScriptEditorViewModels.ViewModels;
using ScriptFoundation.Commands;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using OblaLio;
using OblaLio.Commands;
using OblaLio.Commands.Scripting;
using OblaLio.Properties;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using TypeDerivationContracts.Namespace;
using System.Text.RegularExpressions;
using ExpressionValueFactory = OblaLio.Commands.FeatureTracking.ExpressionValueFactory;

namespace OblaLio.ViewModels.Script
{
 public sealed partial class FeatureTrackEditorViewModel : ScriptViewModelBase, IHistoryTrackViewModel, IScriptJournalExecutable
 {
  /// <summary>
  /// Mode used by DoInsertSelection. The constructor starts it at SmartVariable, and only the
  /// Index, Ray and SmartVariable execute handlers change it; their Update handlers check the menu
  /// item that matches it, so the three items act as a radio group.
  /// </summary>
  private ScriptSelectionMode _selectionMode;
  /// <summary>
  /// Held as fields, not locals, so that SetOpenScript can hide step and debug while a start block
  /// is open.
  /// </summary>
  private UICommand _scriptStep;
  private UICommand _scriptContinue;
  /// <summary>
  /// Created lazily under _instanceLock, either by Instance or by InitializeForDocumentOpen.
  /// </summary>
  private static FeatureTrackEditorViewModel _instance;
  /// <summary>
  /// One environment per document, keyed by IDocument.Id. ScriptEnvironment looks up the active
  /// window's document here, so a missing entry makes FeatureTrackEnvironment and
  /// FeatureTrackManager null for that window.
  /// </summary>
  private readonly Dictionary<Guid, IFeatureTrackEnvironment> _scriptEnvironments;
  /// <summary>
  /// While non-empty, its top wins over the per-document lookup in ScriptEnvironment. Pushes and
  /// pops must pair through SetEnvironmentOverride and RemoveEnvironmentOverride.
  /// </summary>
  private readonly Stack<IFeatureTrackEnvironment> _environmentOverride;
  private ILineEditorViewModel _parameterExpressionLine;
  private ObservableCollection<IFeatureTrackBlockViewModel> _replayBlocks;
  private ObservableCollection<IFeatureTrackBlockViewModel> _parameterBlocks;
  private ObservableCollection<IFeatureTrackBlockViewModel> _variableBlocks;
  private bool _isVisible;
  /// <summary>
  /// True while the Script setter writes text, so that ActiveDocumentOnTextChangedEvent skips loads
  /// that are not user edits.
  /// </summary>
  private bool _ignoreScriptChange;
  private bool _regenerateRequired;
  /// <summary>
  /// Block whose script or parameter is open. When _editParameter is also set, the open text is
  /// that parameter's expression rather than the block script. Both are null when nothing is open.
  /// </summary>
  private IFeatureTrackBlockViewModel _editBlock;
  private IScriptParameter _editParameter;
  private bool _hasSelection;
  private bool _ignoreWindowChange;
  /// <summary>
  /// Ids added through AttachWorkbenchDoc. Only these documents are run to end when they are saved.
  /// </summary>
  private HashSet<Guid> _workbenchDoc;
  /// <summary>
  /// Makes CompleteInitialize do its work once, although Instance calls it on every access.
  /// </summary>
  private bool _isInitialized;
  private bool _inEditSketch;
  private static object _instanceLock = new object();

  public event EventHandler BlocksSourceChanged;

  public event EventHandler ScriptExecuteComplete;

  public ICommand Ok { get; private set; }

  public ICommand Cancel { get; private set; }

  public ICommand Selection { get; private set; }

  public ICommand Help { get; private set; }

  public ICommand Continue { get; private set; }

  public ICommand ScriptContinue { get; private set; }

  public ICommand ScriptStep { get; private set; }

  /// <summary>
  /// Made once, through Instance or InitializeForDocumentOpen. It wires the panel's commands to
  /// their handlers; the window handlers and the first environment are CompleteInitialize's.
  /// </summary>
  private FeatureTrackEditorViewModel(global::ScriptingContext.IScriptingContext context, bool initialize) : base(context, initialize)
  {
   _scriptEnvironments = new Dictionary<Guid, IFeatureTrackEnvironment>();
   _environmentOverride = new Stack<IFeatureTrackEnvironment>();
   _workbenchDoc = new HashSet<Guid>();
   _selectionMode = ScriptSelectionMode.SmartVariable;
   ParameterExpressionLine = new LineEditorViewModel(null, this, context.DefaultApiContext);
   PropertyChanged += OnPropertyChanged;

   _scriptStep = UICommandManager.Instance.GetUICommand("FeatureTrackScriptStep");
   _scriptContinue = UICommandManager.Instance.GetUICommand("FeatureTrackScriptDebug");
   _scriptStep.Execute += StepScriptOnExecute;
   _scriptContinue.Execute += ContScriptOnExecute;

   UICommand ucOk = UICommandManager.Instance.GetUICommand("ReplayEditorOk");
   UICommand ucCancel = UICommandManager.Instance.GetUICommand("ReplayEditorCancel");
   // Continue shares ContScriptOnExecute with the debug command, so both commit the pending edit
   // before debugging starts.
   UICommand ucContinue = UICommandManager.Instance.GetUICommand("ScriptEditorContinue_1000");
   UICommand ucHelp = UICommandManager.Instance.GetUICommand("ScriptingHelp_0");
   UICommand ucSelection = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelection");
   UICommand ucSelRay = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionRay");
   UICommand ucSelIndex = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionIndex");
   UICommand ucSelSmart = UICommandManager.Instance.GetUICommand("FeatureTrackScriptSelectionSmartVariables");

   ucOk.Execute += (sender, args) => AcceptChange(true);
   // Cancel drops the change flag and closes the open parameter or script; it does nothing
   // unless a script block is being edited.
   ucCancel.Execute += (sender, args) =>
   {
    if (_editBlock is IScriptBlockViewModel)
    {
     _editBlock.HasScriptChange = false;
     if (_editParameter != null)
     {
      OblaLioFeatureTrackManger.OpenParameter(null, null);
     }
     else
     {
      FeatureTrackManager.OpenScript(null);
     }
    }
   };
   ucContinue.Execute += ContScriptOnExecute;
   ucHelp.Execute += DoHelpExecute;
   ucSelection.Execute += DoInsertSelection;
   ucSelIndex.Execute += DoIndexExecute;
   ucSelIndex.Update += DoIndexUpdate;
   ucSelRay.Execute += DoRayExecute;
   ucSelRay.Update += DoRayUpdate;
   ucSelSmart.Execute += DoSmartVariableExecute;
   ucSelSmart.Update += SmartVariable_Update;

   // Each UICommand is wrapped for binding. The Selection wrapper carries the three mode items as
   // children, so the view can show them as a submenu under the insert command.
   Ok = CommandViewModel.Create(ucOk);
   Cancel = CommandViewModel.Create(ucCancel);
   Help = CommandViewModel.Create(ucHelp);
   var selection = CommandViewModel.Create(ucSelection);
   selection.Children.Add(CommandViewModel.Create(ucSelSmart));
   selection.Children.Add(CommandViewModel.Create(ucSelIndex));
   selection.Children.Add(CommandViewModel.Create(ucSelRay));
   Selection = selection;
   Continue = CommandViewModel.Create(ucContinue);
   ScriptContinue = CommandViewModel.Create(_scriptContinue);
   ScriptStep = CommandViewModel.Create(_scriptStep);
  }

  /// <summary>
  /// Commits the open edit. With close true, it also closes the open parameter or script through
  /// the manager, which is expected to call back into SetOpenParameter or SetOpenScript with nulls.
  /// Invalid text reports a status message and leaves the edit open and flagged.
  /// </summary>
  public void AcceptChange(bool close)
  {
   // With nothing open, the only action is for a disabled editor that has an active sketch block:
   // it runs ShowSectionCommand on the active window with false, and it returns whatever the close
   // flag is.
   if (_editBlock == null)
   {
    var sketchBlock = OblaLioFeatureTrackManger?.ActiveSketchBlock;
    if (!Enabled && sketchBlock != null)
    {
     ShowSectionCommand.Execute(InteractionWindow.ActiveWindow, false);
    }
    return;
   }
   // An unchanged edit needs no checks; it is only closed when asked.
   if (!_editBlock.HasScriptChange)
   {
    if (close)
    {
     if (_editParameter != null)
     {
      OblaLioFeatureTrackManger.OpenParameter(null, null);
     }
     else
     {
      FeatureTrackManager.OpenScript(null);
     }
    }
    return;
   }
   string script = ActiveDocument.Text;
   // The whole document text is checked by the manager's context first, and any error text ends
   // the commit. If the manager is null, errors is null and the commit goes on.
   string errors = OblaLioFeatureTrackManger?.Context.CheckForErrors(script);
   if (!string.IsNullOrEmpty(errors))
   {
    ApplicationManager.Application.ReportStatus(Resources.BlockUpdateFailed + " " + errors, StatusMessageType.Information, (OblaLio.Task)null);
    return;
   }
   if (_editParameter != null)
   {
    // A parameter's text must convert to an expression value within the scope of the block that
    // owns the parameter, found by the parameter's moniker. The value is then applied with
    // ChangeParameterValueCommand.
    IExpressionValue value;
    if (!ExpressionValueFactory.Instance.TryCreate(_editParameter, ActiveDocument.Text, ScriptBlockHelper.GetBlock(_editParameter.Moniker, OblaLioFeatureTrackManger?.Context).__Scope, out value))
    {
     ApplicationManager.Application.ReportStatus(Resources.BlockUpdateFailedScript, StatusMessageType.Information, (OblaLio.Task)null);
     return;
    }
    ChangeParameterValueCommand.Execute(_editParameter, value, null, null, false);
   }
   else
   {
    // Only view models that expose a Block can take a script; others end the commit quietly and
    // keep their change flag.
    IBlockBase block = (_editBlock as IOblaLioFeatureTrackBlockViewModel)?.Block;
    if (block == null)
    {
     return;
    }
    // The new script is first tried on the block, and the block is then set back to its previous
    // script. So ChangeBlockScriptCommand, not the trial, is what makes the change. A failure at
    // either step returns with the flag still set.
    string previousScript = block.__Script;
    if (!block.__TrySetScript(script, false, true, OblaLioFeatureTrackManger.Context))
    {
     return;
    }
    if (!block.__TrySetScript(previousScript, false, false, OblaLioFeatureTrackManger.Context))
    {
     return;
    }
    ChangeBlockScriptCommand.ExecuteCommand(_editBlock, script);
   }
   // Cleared only after a successful apply, so a failed commit keeps the editor showing unsaved
   // changes.
   _editBlock.HasScriptChange = false;
   if (close)
   {
    if (_editParameter != null)
    {
     OblaLioFeatureTrackManger.OpenParameter(null, null);
    }
    else
    {
     FeatureTrackManager.OpenScript(null);
    }
   }
   // A committed parameter edit signals the start block with OnStateChange(true) before the
   // manager refreshes its blocks.
   if (_editBlock is IFeatureTrackBlockParameterViewModel)
   {
    FeatureTrackManager.StartBlock.OnStateChange(true);
   }
   ((IFeatureTrackBlockManager)OblaLioFeatureTrackManger).Refresh(false);
  }

  /// <summary>
  /// Commits without closing, so the debugger runs the text now stored on the block. The block
  /// being edited is passed to StartScriptDebug, and a false result only reports a status message.
  /// </summary>
  private void ContScriptOnExecute(object sender, UICommandEventArgs e)
  {
   AcceptChange(false);
   if (FeatureTrackManager.StartScriptDebug(_editBlock))
   {
    DoDebugScript();
    return;
   }
   ApplicationManager.Application.ReportStatus(Resources.BlockDebug, StatusMessageType.Information, (OblaLio.Task)null);
  }

  /// <summary>
  /// Same flow as ContScriptOnExecute, but after the debug session starts it steps in instead of
  /// running on.
  /// </summary>
  private void StepScriptOnExecute(object sender, UICommandEventArgs e)
  {
   AcceptChange(false);
   if (FeatureTrackManager.StartScriptDebug(_editBlock))
   {
    this.DoStepIn();
    return;
   }
   ApplicationManager.Application.ReportStatus(Resources.BlockDebug, StatusMessageType.Information, (OblaLio.Task)null);
  }

  private void DoHelpExecute(object sender, UICommandEventArgs e)
  {
   OblaLio.MainForm.ShowHelp("recording_blocks");
  }

  /// <summary>
  /// The text inserted comes from the local _selectionMode field that the check handlers toggle.
  /// Any other mode throws. A non-empty text selection is
  /// deleted first, so the new text replaces it at the caret.
  /// </summary>
  private void DoInsertSelection(object sender, UICommandEventArgs e)
  {
   string selection;
   switch (_selectionMode)
   {
    case ScriptSelectionMode.Id:
     selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionId();
     break;
    case ScriptSelectionMode.Index:
     selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionIndex();
     break;
    case ScriptSelectionMode.Ray:
     selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionRay();
     break;
    case ScriptSelectionMode.SmartVariable:
     selection = Session.Current.ScriptingContext.ScriptRecordManager.GetSelectionObject();
     break;
    default:
     throw new ArgumentException();
   }
   if (!object.Equals(ActiveDocument.CurrentSelection.Start, ActiveDocument.CurrentSelection.End))
   {
    ActiveDocument.RunCommand("Delete", null);
   }
   ActiveDocument.RunCommand("TextChange", new InsertText(new NullLocation(), selection, InsertTextType.AtCaret));
  }

  private void DoIndexUpdate(object sender, EventArgs e)
  {
   ((UICommand)sender).Checked = _selectionMode == ScriptSelectionMode.Index;
  }

  private void DoIndexExecute(object sender, UICommandEventArgs e)
  {
   _selectionMode = ScriptSelectionMode.Index;
  }

  private void DoRayUpdate(object sender, EventArgs e)
  {
   ((UICommand)sender).Checked = _selectionMode == ScriptSelectionMode.Ray;
  }

  private void DoRayExecute(object sender, UICommandEventArgs e)
  {
   _selectionMode = ScriptSelectionMode.Ray;
  }

  private void SmartVariable_Update(object sender, EventArgs e)
  {
   ((UICommand)sender).Checked = _selectionMode == ScriptSelectionMode.SmartVariable;
  }

  private void DoSmartVariableExecute(object sender, UICommandEventArgs e)
  {
   _selectionMode = ScriptSelectionMode.SmartVariable;
  }

  /// <summary>
  /// After the base starts the run, JournalWait on the environment's interpreter is called only
  /// while ScriptHelper still reports a running script.
  /// </summary>
  protected override void DoDebugScript()
  {
   base.DoDebugScript();
   if (ScriptHelper.IsScriptRunning)
   {
    ScriptEnvironment.Interpreter.JournalWait();
   }
  }

  /// <summary>
  /// Same wait as the void overload. The task the base returns is passed back unchanged, so callers
  /// still observe the script's result.
  /// </summary>
  protected override System.Threading.Tasks.Task<IScriptResult> DoDebugScript(IDocumentScope scope)
  {
   System.Threading.Tasks.Task<IScriptResult> result = base.DoDebugScript(scope);
   if (ScriptHelper.IsScriptRunning)
   {
    ScriptEnvironment.Interpreter.JournalWait();
   }
   return result;
  }

  /// <summary>
  /// The base completes first. The ScriptExecuteComplete subscribers are then invoked through
  /// ScriptHelper.ExecuteAllOnMainThread, so they run on the main thread and not on the
  /// interpreter's thread.
  /// </summary>
  protected override void OnScriptFinished(IScriptResult result)
  {
   base.OnScriptFinished(result);
   ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
   {
    ScriptExecuteComplete?.Invoke(this, EventArgs.Empty);
   }));
  }

  public ICommand ContinueCommand
  {
   get { return ScriptContinue; }
  }

  public ICommand StepCommand
  {
   get { return ScriptStep; }
  }

  public ICommand RecordCommand
  {
   get { return null; }
  }

  public ICommand SelectionCommand
  {
   get { return Selection; }
  }

  /// <summary>
  /// When Enabled becomes true, InEditSketch is reset, so re-enabling the editor always leaves
  /// sketch editing mode.
  /// </summary>
  private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
  {
   if (e.PropertyName == "Enabled" && Enabled)
   {
    InEditSketch = false;
   }
  }

  /// <summary>
  /// Runs once, guarded by _isInitialized. It subscribes to window, save, API and document-close
  /// events and reads the initial selection state. With createNewEnv it replaces the active
  /// document's environment with a freshly created one and activates it without showing the panel.
  /// </summary>
  private void CompleteInitialize(bool createNewEnv = true)
  {
   if (_isInitialized)
   {
    return;
   }
   _isInitialized = true;
   ActiveApiChanged += OnActiveApiChanged;
   // Removing before adding keeps a single subscription even if the handler was attached before.
   InteractionWindow.ActiveWindowChanged -= InteractionWindowOnActiveWindowChanged;
   InteractionWindow.ActiveWindowChanged += InteractionWindowOnActiveWindowChanged;
   SaveDocumentWorker.DocumentSaving += SaveDocumentWorkerOnDocumentSaving;
   if (InteractionWindow.ActiveWindow != null)
   {
    InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindowOnActiveToolChanged;
    InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindowOnActiveToolChanged;
    InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindowOnSelectionChanged;
    InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindowOnSelectionChanged;
    IHasSectionSiteReadOnly sectionSite = InteractionWindow.ActiveWindow;
    if (sectionSite != null)
    {
     sectionSite.ShowSectionChanged += GraphicsWindowOnShowSectionChanged;
    }
    HasSelection = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection.Count > 0;
   }
   else
   {
    HasSelection = false;
   }
   OblaLio.Application.Instance.DocumentCloseAgreed += InstanceOnDocumentCloseAgreed;
   if (createNewEnv)
   {
    RemoveEnvironment();
    IFeatureTrackEnvironment environment = CreateEnvironment(false, false, true);
    ActivateEnvironment(environment, false);
   }
   if (FeatureTrackEnvironment != null)
   {
    ParameterExpressionLine.Interpreter = FeatureTrackEnvironment.Interpreter;
   }
  }

  /// <summary>
  /// A new API context invalidates the current environment, except while a file is opening. The
  /// session stops pointing at the old environment, the active document gets a new one that is
  /// activated and shown, and feature-track undo history is purged with a null argument.
  /// </summary>
  private void OnActiveApiChanged(object sender, IApiContext e)
  {
   if (FeatureTrackEnvironment == null || FeatureTrackEnvironment.FileOpening)
   {
    return;
   }
   if (Session.Current.ScriptingContext.FeatureTrackEnvironment == FeatureTrackEnvironment)
   {
    Session.Current.ScriptingContext.FeatureTrackEnvironment = null;
   }
   if (Session.Current.ScriptingContext.ActiveEnvironment == FeatureTrackEnvironment)
   {
    Session.Current.ScriptingContext.ActiveEnvironment = null;
   }
   _scriptEnvironments.Remove(InteractionWindow.ActiveWindow.Document.Id);
   IFeatureTrackEnvironment environment = CreateEnvironment(false, false, true);
   ActivateEnvironment(environment, true);
   UndoManagerBase.Instance.FeatureTrackPurgeUndoManger(null);
  }

  private void GraphicsWindowOnShowSectionChanged(object sender, EventArgs e)
  {
   Enabled = IsEnabled();
   OnPropertyChanged("Enabled");
  }

  /// <summary>
  /// Before a document in _workbenchDoc is saved, its track is run to the end, but only when the
  /// current environment is active and belongs to that same document.
  /// </summary>
  private void SaveDocumentWorkerOnDocumentSaving(object sender, SaveDocumentEventArgs e)
  {
   if (e?.Document == null || _workbenchDoc == null || FeatureTrackEnvironment == null)
   {
    return;
   }
   if (_workbenchDoc.Contains(e.Document.Id) && FeatureTrackEnvironment.IsActive)
   {
    if (((IScriptEnvironment)FeatureTrackEnvironment).Document?.Id == e.Document.Id)
    {
     FeatureTrackEnvironment.FeatureTrackManager.RunToEnd(false);
    }
   }
  }

  /// <summary>
  /// Each document that is agreed to close and has an environment gets OnDocClose on its manager.
  /// The map entry stays until a later window change prunes ids that DocManager no longer lists.
  /// </summary>
  private void InstanceOnDocumentCloseAgreed(object sender, SubjectEventArgs<IDocument> e)
  {
   IFeatureTrackEnvironment environment;
   if (_scriptEnvironments.TryGetValue(e.Subject.Id, out environment))
   {
    environment.FeatureTrackManager.OnDocClose();
   }
  }

  public bool IsSolving { get; set; }

  public static bool LegacyBehavior { get; set; } = false;
  /// <summary>
  /// Read once, when the type's static members first initialize, from whether a journal is running
  /// at that moment.
  /// </summary>
  public static bool LegacyDocBehavior { get; set; } = OblaLio.Journal.JournalManager.Instance.IsJournalRunning;

  /// <summary>
  /// Turns one typed line into a block and returns whether one was created or updated. A line the
  /// manager accepts directly wins; an error from that attempt is reported. Otherwise the line is
  /// parsed and its first expression decides the case: it updates an existing expression block,
  /// sets a dotted property on an existing block, or becomes a new variable block.
  /// </summary>
  public bool TryAddVariable(string line)
  {
   if (string.IsNullOrEmpty(line))
    return false;

   // Any open script or parameter is closed first, so that the insert commands below act on a
   // block list with no pending edit.
   FeatureTrackManager.CloseAll();

   if (FeatureTrackManager.TryCreateBlock(line, out var result))
    return true;

   if (result.HasError)
   {
    ApplicationManager
     .Application.ReportStatus(result?.Error?.Message ?? "Unknown error in script", StatusMessageType.Information, (OblaLio.Task)null);
    return false;
   }

   var doc = Session.Current.ScriptingContext.FeatureTrackEnvironment
    ?.ParseScript(line);

   if (doc == null || doc.GetErrors().Count > 0)
   {
    ApplicationManager
     .Application.ReportStatus(doc?.GetErrors().FirstOrDefault()?.Message ?? "Unknown error in script", StatusMessageType.Information, (OblaLio.Task)null);
    return false;
   }

   // For an assignment, the name comes from the left side and node becomes the right side. A
   // dotted target such as Box1.Width = 5 gives displayName Box1 and propertyName Box1.Width,
   // joined from the dotted parts. A bare name uses that name, and any other expression keeps the
   // name Variable.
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
     propertyName = an.DottedNames[0].Aggregate((acc, n) => acc + "." + n);
    }
   }
   else if (node is PythonDerivationContracts.Expressions.INameExpression name)
   {
    displayName = name.Name;
   }

   // Reassigning an existing expression block inserts a custom block instead of a new variable.
   // For x = 3 the script is a header naming Update x, global x, the parameter xNewValue = 3
   // between the parameter markers, then x = xNewValue. Parameter blocks cannot be reassigned this
   // way.
   if (FeatureTrackEnvironment.FeatureTrackContext.BlockTracker.TryGetBlock(displayName, out var block) && block is IExpressionBlock expressionBlock)
   {
    if (block is IParameterBlock)
    {
     ApplicationManager.Application.ReportStatus("Unable to create block", StatusMessageType.Information, (OblaLio.Task)null);
     return false;
    }

    var insertScript = new System.Text.StringBuilder();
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

   // A dotted assignment to an existing block builds a similar script, but it writes the value to
   // the full dotted path: for Box1.Width = 5 the last line is Box1.Width = Box1NewValue. No
   // global line is emitted.
   if (propertyName != null && FeatureTrackEnvironment.FeatureTrackContext.BlockTracker.TryGetBlock(displayName, out var sketchBlock))
   {
    var insertScript = new System.Text.StringBuilder();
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
    FeatureTrackEnvironment
     .Interpreter
     .RemoveVariable(displayName);
   }

   if (!FeatureTrackEnvironment.FeatureTrackContext.BlockFactory.TryCreateVariableBlock(line, displayName, out var viewVar, out var undoVar))
   {
    ApplicationManager.Application.ReportStatus("Unable to create block", StatusMessageType.Information, (OblaLio.Task)null);
    return false;
   }

   // The new block is inserted after the active block through the undo-aware command. It is then
   // completed and regenerated by the run manager, and selected when its value holds a selection.
   Melmedex.HistoryTracking.Commands.InsertBlockCommand.UndoThenExecuteCommand(
    viewVar as IFeatureTrackBlockViewModel,
    undoVar,
    FeatureTrackManager.ActiveBlock,
    false,
    FeatureTrackManager);

   if (!(viewVar is IOblaLioFeatureTrackBlockViewModel vm))
   {
    ApplicationManager.Application.ReportStatus("Unable to create block", StatusMessageType.Information, (OblaLio.Task)null);
    return false;
   }

   vm.SetComplete();
   (FeatureTrackManager.RunManager as Melmedex.Tracking.Managers.IOblaLioReplayRunManager)?.Regenerate(vm, true, true);

   if (undoVar is IHasValueBlock {__Value: IScriptSelectionBase _})
   {
    vm.Selected = true;
   }

   return true;
  }

  /// <summary>
  /// Called when a document opens. It waits for _instanceLock by polling every 10 ms and pumps
  /// Windows messages between tries when on the UI thread, so the UI keeps processing while another
  /// caller holds the lock. A first call only constructs the instance. Later calls, outside file
  /// loading, replace the active document's environment with one created in document-open mode.
  /// </summary>
  public static void InitializeForDocumentOpen()
  {
   try
   {
    while (!Monitor.TryEnter(_instanceLock, 10))
    {
     if (!InvokeHelper.InvokeRequired)
     {
      System.Windows.Forms.Application.DoEvents();
     }
    }
    if (_instance == null)
    {
     _instance = new FeatureTrackEditorViewModel(ScriptAPIContextManager.Instance.Context, true);
    }
    else if (InteractionWindow.ActiveWindow != null && !(bool)(_instance.OblaLioFeatureTrackManger?.FileLoading ?? false))
    {
     _instance._scriptEnvironments.Remove(InteractionWindow.ActiveWindow.Document.Id);
     _instance.CreateEnvironment(true, false, true);
     // With false, this finishes the once-only event wiring if it is still pending but creates no
     // second environment.
     _instance.CompleteInitialize(false);
    }
   }
   finally
   {
    Monitor.Exit(_instanceLock);
   }
  }

  public void AttachWorkbenchDoc(Guid doc)
  {
   _workbenchDoc.Add(doc);
  }

  public void DeAttachWorkbenchDoc(Guid doc)
  {
   _workbenchDoc.Remove(doc);
  }

  /// <summary>
  /// Returns true when the workbench is closing or when doc has no environment; otherwise it
  /// returns the result of that document's manager RunToEnd(false).
  /// </summary>
  public bool RunToEnd(Guid doc)
  {
   if (WorkbenchClosing)
   {
    return true;
   }
   foreach (KeyValuePair<Guid, IFeatureTrackEnvironment> pair in _scriptEnvironments)
   {
    if (pair.Key == doc)
    {
     return pair.Value.FeatureTrackManager.RunToEnd(false);
    }
   }
   return true;
  }

  /// <summary>
  /// Deactivates the current environment and removes the active document's map entry. It does
  /// nothing without an active document.
  /// </summary>
  public void RemoveEnvironment()
  {
   IDocument document = InteractionWindow.ActiveWindow?.Document;
   if (document == null)
   {
    return;
   }
   if (FeatureTrackEnvironment != null)
   {
    FeatureTrackEnvironment.IsActive = false;
    _scriptEnvironments.Remove(document.Id);
   }
  }

  /// <summary>
  /// Every read takes the same polling lock as InitializeForDocumentOpen. The first read turns off
  /// FastLoad and creates the instance; CompleteInitialize(true) is then called each time but only
  /// acts on the first.
  /// </summary>
  public static FeatureTrackEditorViewModel Instance
  {
   get
   {
    try
    {
     while (!Monitor.TryEnter(_instanceLock, 10))
     {
      if (!InvokeHelper.InvokeRequired)
      {
       System.Windows.Forms.Application.DoEvents();
      }
     }
     if (_instance == null)
     {
      LoadManager.Instance.FastLoad = false;
      _instance = new FeatureTrackEditorViewModel(ScriptAPIContextManager.Instance.Context, false);
     }
     _instance.CompleteInitialize(true);
     return _instance;
    }
    finally
    {
     Monitor.Exit(_instanceLock);
    }
   }
  }

  /// <summary>
  /// Also reads true while the manager reports a file loading, whatever was set. In that state a
  /// window change only notifies the manager.
  /// </summary>
  public bool IgnoreWindowChange
  {
   get { return _ignoreWindowChange || (bool)(OblaLioFeatureTrackManger?.FileLoading ?? false); }
   set { _ignoreWindowChange = value; }
  }

  public void CompleteInitialization()
  {
  }

  /// <summary>
  /// The text-changed handler added to each new line raises HasExpression, which is derived from
  /// the line's text.
  /// </summary>
  public ILineEditorViewModel ParameterExpressionLine
  {
   get { return _parameterExpressionLine; }
   private set
   {
    _parameterExpressionLine = value;
    if (value != null)
    {
     value.TextChangedEvent += (sender, snapshot) => OnPropertyChanged("HasExpression");
    }
    OnPropertyChanged("ParameterExpressionLine");
   }
  }

  public override ITabItemWrapperViewModel ActiveConsoleTab
  {
   get { return base.ActiveConsoleTab; }
   set
   {
    base.ActiveConsoleTab = value;
    OnPropertyChanged("ActiveConsole");
   }
  }

  public override IConsoleViewModel ActiveConsole
  {
   get { return base.ActiveConsole; }
   set
   {
    base.ActiveConsole = value;
    OnPropertyChanged("ActiveConsole");
   }
  }

  public override IDocumentEditorViewModel ActiveDocument
  {
   get { return base.ActiveDocument; }
   set
   {
    base.ActiveDocument = value;
    OnPropertyChanged("ActiveDocument");
   }
  }

  /// <summary>
  /// Showing publishes the current environment to the session as its feature-track environment, and
  /// hiding clears it. The session's active environment is changed only when it currently equals
  /// this editor's environment.
  /// </summary>
  public bool IsVisible
  {
   get { return _isVisible; }
   set
   {
    _isVisible = value;
    Session.Current.ScriptingContext.FeatureTrackEnvironment = value ? ScriptEnvironment as IFeatureTrackEnvironment : null;
    if (Session.Current.ScriptingContext.ActiveEnvironment == ScriptEnvironment)
    {
     Session.Current.ScriptingContext.ActiveEnvironment = value ? ScriptEnvironment : null;
    }
   }
  }

  public ObservableCollection<IFeatureTrackBlockViewModel> ReplayBlocks
  {
   get { return _replayBlocks; }
   private set
   {
    _replayBlocks = value;
    OnPropertyChanged("ReplayBlocks");
   }
  }

  public ObservableCollection<IFeatureTrackBlockViewModel> ParameterBlocks
  {
   get { return _parameterBlocks; }
   private set
   {
    _parameterBlocks = value;
    OnPropertyChanged("ParameterBlocks");
   }
  }

  public bool WorkbenchClosing { get; set; }

  public ObservableCollection<IFeatureTrackBlockViewModel> ToolBlocks
  {
   get { return FeatureTrackToolManager.Instance.Tools; }
  }

  public IDocumentEditorViewModel BlockDocument
  {
   get { return FeatureTrackEnvironment?.DocumentViewModel; }
  }

  public IDocumentEditorViewModel ToolboxDocument
  {
   get { return FeatureTrackEnvironment?.ToolboxDocumentViewModel; }
  }

  public IDocumentEditorViewModel BlockLineDocument
  {
   get { return FeatureTrackEnvironment?.BlockLineDocumentViewModel; }
  }

  public IOblaLioFeatureTrackManager OblaLioFeatureTrackManger
  {
   get { return FeatureTrackManager as IOblaLioFeatureTrackManager; }
  }

  public IFeatureTrackManager ToolTrackManager
  {
   get { return FeatureTrackToolManager.Instance; }
  }

  public IFeatureTrackManager FeatureTrackManager
  {
   get { return FeatureTrackEnvironment?.FeatureTrackManager as IFeatureTrackManager; }
  }

  public string AddSelectionHint
  {
   get { return Resources.BlockSelectHint; }
  }

  public string AddVariableHint
  {
   get { return Resources.BlockAddHint; }
  }

  public bool HasExpression
  {
   get { return !string.IsNullOrEmpty(_parameterExpressionLine?.Text); }
  }

  public bool HasSelection
  {
   get { return _hasSelection; }
   set
   {
    _hasSelection = value;
    OnPropertyChanged("HasSelection");
   }
  }

  public bool HasScriptChange { get; private set; }

  /// <summary>
  /// Both setters raise PropertyChanged only when the value actually changes.
  /// </summary>
  public bool InEditSketch
  {
   get { return _inEditSketch; }
   set
   {
    if (_inEditSketch == value)
    {
     return;
    }
    _inEditSketch = value;
    OnPropertyChanged("InEditSketch");
   }
  }

  public bool RegenerateRequired
  {
   get { return _regenerateRequired; }
   set
   {
    if (_regenerateRequired == value)
    {
     return;
    }
    _regenerateRequired = value;
    OnPropertyChanged("RegenerateRequired");
   }
  }

  /// <summary>
  /// Assigning raises the document's text events with _ignoreScriptChange set, so loading a block
  /// does not count as an edit. The earlier value is restored in finally, so a nested set keeps the
  /// outer setting.
  /// </summary>
  public string Script
  {
   get { return ActiveDocument.Text; }
   set
   {
    bool ignoreScriptChange = _ignoreScriptChange;
    try
    {
     _ignoreScriptChange = true;
     ActiveDocument.Text = value;
    }
    finally
    {
     _ignoreScriptChange = ignoreScriptChange;
    }
   }
  }

  /// <summary>
  /// A console line is offered to the manager as a new block, and the line is cleared only when no
  /// error came back, so a failing line stays for correction.
  /// </summary>
  protected override void DoExecuteLine()
  {
   string line = ActiveConsole.Line.Text;
   IScriptResult result;
   FeatureTrackManager.TryCreateBlock(line, out result);
   if (!result.HasError)
   {
    ActiveConsole.Line.Clear();
   }
  }

  public IFeatureTrackEnvironment FeatureTrackEnvironment
  {
   get { return ScriptEnvironment as IFeatureTrackEnvironment; }
  }

  /// <summary>
  /// Resolution order: the top of the override stack, then the environment mapped to the active
  /// window's document. The result is null without a window, a document or a mapping. The setter
  /// discards values.
  /// </summary>
  public override IScriptEditorEnvironment ScriptEnvironment
  {
   get
   {
    if (_environmentOverride.Count > 0)
    {
     return _environmentOverride.Peek();
    }
    IDocument document = InteractionWindow.ActiveWindow?.Document;
    if (document == null)
    {
     return null;
    }
    IFeatureTrackEnvironment environment;
    if (!_scriptEnvironments.TryGetValue(document.Id, out environment))
    {
     return null;
    }
    return environment;
   }
   protected set
   {
   }
  }

  /// <summary>
  /// Returns null when doc has no environment, since the default pair carries a null Value.
  /// </summary>
  public IFeatureTrackEnvironment GetFeatureTrackEnvironment(IDocument doc)
  {
   return _scriptEnvironments.FirstOrDefault(e => e.Key == doc.Id).Value;
  }

  public ICollection BuildParameterContextMenu()
  {
   return FeatureTrackManager.BuildParameterContextMenu();
  }

  public ICollection BuildContextMenu()
  {
   return FeatureTrackManager.BuildContextMenu();
  }

  public void SetParameterLine(string code)
  {
   _parameterExpressionLine.Text = code;
  }

  public IFeatureTrackBlockViewModel CreateReplayBlock(object type)
  {
   ICommandViewModel command = type as ICommandViewModel;
   if (command == null)
   {
    return null;
   }
   if (!(UICommandManager.Instance.GetUICommand(command.Id)?.Tag is ReplayBlockType))
   {
    return null;
   }
   return null;
  }

  public void ClearEnvironments()
  {
   _scriptEnvironments.Clear();
  }

  /// <summary>
  /// Builds a console and a block document for a toolbox environment on the main thread, without
  /// touching the per-document map. The API context is read on the calling thread before the hop.
  /// The document uses the console's interpreter, and no toolbox or line document is passed.
  /// </summary>
  public void InitializeToolboxEnvironment(IFeatureTrackToolboxEnvironment environment)
  {
   if (InteractionWindow.ActiveWindow?.Document == null)
   {
    return;
   }
   ObservableCollectionExt<IFeatureTrackBlockViewModel> replayBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
   ObservableCollectionExt<IFeatureTrackBlockViewModel> parameterBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
   IApiContext context = this.GetActiveApiContext();
   ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() =>
   {
    ConsoleViewModel console = new ConsoleViewModel(this, this.Context, context, -1);
    DocumentEditorViewModel document = new DocumentEditorViewModel(console.Interpreter, this, context, -1);
    environment.Initialize(replayBlocks, parameterBlocks, console, document, null, null, false);
   }));
  }

  /// <summary>
  /// A null or non-script block shows the block document and clears _editBlock, leaving
  /// _editParameter as it was.
  /// </summary>
  public void SetOpenScript(IFeatureTrackBlockViewModel block)
  {
   IScriptBlockViewModel scriptBlock = block as IScriptBlockViewModel;
   if (scriptBlock == null)
   {
    ActiveDocument = BlockDocument;
    _editBlock = null;
    return;
   }
   // Start blocks hide the step and debug commands; every other script block shows them again.
   _scriptContinue.Visible = !(block is IOblaLioStartBlockViewModel);
   _scriptStep.Visible = !(block is IOblaLioStartBlockViewModel);
   IOblaLioFeatureTrackToolBlockViewModel toolBlock = block as IOblaLioFeatureTrackToolBlockViewModel;
   ActiveDocument = toolBlock != null && toolBlock.FromToolbox ? ToolboxDocument : BlockDocument;
   Script = scriptBlock.Script;
   // Method blocks are shown with every occurrence of return followed by a space removed, so
   // return a + b appears as a + b. The flag reset below runs after these loads, so the loads
   // themselves never count as changes.
   if (scriptBlock is IFeatureTrackBlockMethodViewModel)
   {
    Script = Script.Replace("return ", "");
   }
   block.HasScriptChange = false;
   HasScriptChange = false;
   _editBlock = block;
   _editParameter = null;
   ((IDebugNamespace)ActiveDocument.Interpreter.Scope).SetVariable("self", (block as IOblaLioFeatureTrackBlockViewModel)?.Block, null);
  }

  /// <summary>
  /// A null parameter closes parameter editing and shows the block document again. Otherwise the
  /// expression is flattened for the single-line document: newlines become spaces and carriage
  /// returns and tabs are dropped, so a +\r\n\tb shows as a + b.
  /// </summary>
  public void SetOpenParameter(IFeatureTrackBlockViewModel block, IScriptParameter parameter)
  {
   if (parameter == null)
   {
    _editParameter = null;
    _editBlock = null;
    ActiveDocument = BlockDocument;
    return;
   }
   ActiveDocument = BlockLineDocument;
   Script = ((IParsedNode)parameter.Value).Code.Replace('\n', ' ').Replace("\r", "").Replace("\t", "");
   block.HasScriptChange = false;
   HasScriptChange = false;
   _editBlock = block;
   _editParameter = parameter;
  }

  /// <summary>
  /// Moves an environment from the start id to the end id and rebinds it to the document DocManager
  /// lists under end, or to null if none. Nothing happens when start has no entry.
  /// </summary>
  public void UpdateDocumentMaps(Guid start, Guid end)
  {
   IFeatureTrackEnvironment environment;
   if (!_scriptEnvironments.TryGetValue(start, out environment))
   {
    return;
   }
   _scriptEnvironments.Remove(start);
   _scriptEnvironments[end] = environment;
   environment.UpdateDocument(DocManager.Instance.Documents.FirstOrDefault(d => d.Id == end));
  }

  /// <summary>
  /// Pins the current environment so ScriptEnvironment keeps returning it through window changes.
  /// Each push needs one RemoveEnvironmentOverride, because Stack.Pop throws
  /// InvalidOperationException when the stack is empty.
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

  public IConsoleViewModel GetCurrentConsole()
  {
   return ActiveConsole;
  }

  public void InitializeFeatureTracking()
  {
   IgnoreWindowChange = false;
  }

  public void OnReplayOpenClose(bool open)
  {
   if (FeatureTrackManager != null)
   {
    FeatureTrackManager.OpenScript(null);
   }
  }

  /// <summary>
  /// The text and the add are recorded as actions first, and the line is cleared only when
  /// TryAddVariable succeeds.
  /// </summary>
  public void AddParameterFromLine()
  {
   ParameterLineChangeAction.Instance.Record(ParameterExpressionLine.Text);
   ParameterLineAddAction.Instance.Record();
   if (TryAddVariable(ParameterExpressionLine.Text))
   {
    ParameterExpressionLine.Text = string.Empty;
   }
  }

  public void CreateSelectionParameter()
  {
   SelectionLineAddAction.Instance.Record();
   string selection = Session.Current.ScriptingContext.ScriptRecordManager.GeneratorManger.GenerateSelection(InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().SelectionPoints.Cast<ISelectionPoint>().ToList(), null, false)?.GenerateSelection(false);
   // A selection whose trimmed text contains whitespace gets a generated name. The loop first
   // tries Selection1; if Selection1 is taken and Selection2 is free, one pass sets Selection1
   // again and a second pass sets Selection2, which is used as Selection2 = followed by the
   // selection. Text without whitespace is added as it is.
   if (Regex.Match(selection?.Trim() ?? "", "\\s").Success)
   {
    string prefix = "Selection";
    int index = 1;
    string name = prefix + index;
    while (Session.Current.ScriptingContext.FeatureTrackEnvironment.FeatureTrackContext.BlockTracker.BlockNames.Contains(name))
    {
     name = prefix + index;
     index++;
    }
    TryAddVariable(name + " = " + selection);
    return;
   }
   TryAddVariable(selection);
  }

  /// <summary>
  /// Ignored while Script is loading text. Otherwise the manager hears of the edit, and the change
  /// flag compares the block's stored script with the document; typing back the original text
  /// clears it. An exception while comparing drops the open block.
  /// </summary>
  protected override void ActiveDocumentOnTextChangedEvent(object sender, IScriptSnapshot e)
  {
   if (_ignoreScriptChange)
   {
    return;
   }
   FeatureTrackManager.OnBlockScriptEdit(e.GetText());
   base.ActiveDocumentOnTextChangedEvent(sender, e);
   try
   {
    IScriptBlockViewModel scriptBlock = _editBlock as IScriptBlockViewModel;
    if (scriptBlock == null)
    {
     return;
    }
    _editBlock.HasScriptChange = scriptBlock.Script != Script;
    HasScriptChange = _editBlock.HasScriptChange;
   }
   catch
   {
    _editBlock = null;
   }
  }

  public void ToggleShowHide()
  {
   FeatureTrackEditorViewModel.ToggleFeatureTrackUndoAction.ApplyAndAdd(this);
  }

  public void UpdateRecord()
  {
  }

  /// <summary>
  /// Names known to the document's script manager are classed as Variable when they are smart
  /// variables and as Object otherwise; other names fall back to the base lookup.
  /// </summary>
  public override IdentifierType GetIdentifierType(string name)
  {
   IScriptObject scriptObject = ScriptEnvironment.Document.Manager.GetScriptObject(name);
   if (scriptObject != null)
   {
    return scriptObject is IScriptSmartVariable ? IdentifierType.Variable : IdentifierType.Object;
   }
   return base.GetIdentifierType(name);
  }

  private void ActiveWindowOnSelectionChanged(object o, SelectionEventArgs args)
  {
   HasSelection = InteractionWindow.ActiveWindow.GetActiveContext<IDesignContext>().Selection.Count > 0;
  }

  public void RefreshEnabled()
  {
   Enabled = IsEnabled();
  }

  /// <summary>
  /// Returns false while solving, when the tool is a script tool, or when a licensed section view
  /// is shown in a mode other than Sketch. Any exception yields true. The optional tool lets the
  /// tool-changed handler test the event's new tool instead of the window's.
  /// </summary>
  private bool IsEnabled(IInteractionTool tool = null)
  {
   try
   {
    if (IsSolving)
    {
     return false;
    }
    tool = tool ?? InteractionWindow.ActiveWindow?.ActiveTool;
    bool inSection = false;
    if (License.Instance.IsSuperSketcherEnabled && (InteractionWindow.ActiveWindow?.ShowSection ?? false))
    {
     IInteractionWindow window = InteractionWindow.ActiveWindow;
     inSection = window == null || window.SectionMode != SectionMode.Sketch;
    }
    return !(tool is IScriptTool) && !inSection;
   }
   catch
   {
    return true;
   }
  }

  private void ActiveWindowOnActiveToolChanged(object o, ToolChangedEventArgs toolChangedEventArgs)
  {
   Enabled = IsEnabled(toolChangedEventArgs.NewValue);
   OnPropertyChanged("Enabled");
  }

  /// <summary>
  /// Returns null when no document is active. Unless onStartUp, the current environment is
  /// deactivated first, and onStartUp reuses the current environment instead of constructing one.
  /// The new environment is mapped to the document before Initialize, so ScriptEnvironment already
  /// resolves to it.
  /// </summary>
  private IFeatureTrackEnvironment CreateEnvironment(bool onDocOpen = false, bool onStartUp = false, bool createConsole = true)
  {
   IDocument document = InteractionWindow.ActiveWindow?.Document;
   if (document == null)
   {
    return null;
   }
   if (FeatureTrackEnvironment != null && !onStartUp)
   {
    FeatureTrackEnvironment.IsActive = false;
   }
   IApiContext apiContext = ActiveConsole.ApiContext;
   ReplayBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
   ParameterBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
   Melmedex.HistoryTracking.ViewModels.FeatureTrackEnvironment environment;
   if (onStartUp)
   {
    environment = ScriptEnvironment as Melmedex.HistoryTracking.ViewModels.FeatureTrackEnvironment;
   }
   else
   {
    environment = new Melmedex.HistoryTracking.ViewModels.FeatureTrackEnvironment(this);
    _scriptEnvironments[document.Id] = environment;
   }
   Session.Current.ScriptingContext.ActiveEnvironment = environment;
   Session.Current.ScriptingContext.FeatureTrackEnvironment = environment;
   if (createConsole)
   {
    base.CreateConsole(apiContext);
    ActiveConsole.OutputCode = false;
   }
   IConsoleViewModel console = ActiveConsole;
   // CreateNewDocument replaces ActiveDocument, so each result is captured right after its call.
   // The order gives the line, toolbox and block documents in that order.
   this.CreateNewDocument(null, apiContext);
   IDocumentEditorViewModel lineDocument = ActiveDocument;
   this.CreateNewDocument(null, apiContext);
   IDocumentEditorViewModel toolboxDocument = ActiveDocument;
   this.CreateNewDocument(null, apiContext);
   IDocumentEditorViewModel blockDocument = ActiveDocument;
   environment.Initialize(ReplayBlocks, ParameterBlocks, console, blockDocument, toolboxDocument, lineDocument, onDocOpen);
   // The active document is read again after Initialize. If none is active, the environment is
   // returned without being mapped again or activated.
   document = InteractionWindow.ActiveWindow?.Document;
   if (document == null)
   {
    return environment;
   }
   _scriptEnvironments[document.Id] = environment;
   environment.IsActive = true;
   ActiveConsole = console;
   ActiveDocument = blockDocument;
   if (ParameterExpressionLine != null)
   {
    ParameterExpressionLine.Interpreter = environment.Interpreter;
   }
   return environment;
  }

  /// <summary>
  /// Output echo is turned off on every console this editor creates. An active environment is also
  /// handed the new console; any failure while doing so is ignored.
  /// </summary>
  public override void CreateConsole(IApiContext context)
  {
   base.CreateConsole(context);
   ActiveConsole.OutputCode = false;
   try
   {
    if (FeatureTrackEnvironment != null && FeatureTrackEnvironment.IsActive)
    {
     FeatureTrackEnvironment.SetActiveConsole(ActiveConsole);
    }
   }
   catch
   {
   }
  }

  /// <summary>
  /// Only real window switches act. Handlers are moved onto the new window without duplicates,
  /// Enabled is recomputed, and a suppressed change only notifies the manager.
  /// </summary>
  private void InteractionWindowOnActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
  {
   if (!e.WindowChanged)
   {
    return;
   }
   if (InteractionWindow.ActiveWindow != null)
   {
    InteractionWindow.ActiveWindow.ActiveToolChanged -= ActiveWindowOnActiveToolChanged;
    InteractionWindow.ActiveWindow.ActiveToolChanged += ActiveWindowOnActiveToolChanged;
    InteractionWindow.ActiveWindow.SelectionChanged -= ActiveWindowOnSelectionChanged;
    InteractionWindow.ActiveWindow.SelectionChanged += ActiveWindowOnSelectionChanged;
    IHasSectionSiteReadOnly sectionSite = InteractionWindow.ActiveWindow;
    if (sectionSite != null)
    {
     sectionSite.ShowSectionChanged -= GraphicsWindowOnShowSectionChanged;
     sectionSite.ShowSectionChanged += GraphicsWindowOnShowSectionChanged;
    }
   }
   Enabled = IsEnabled();
   OnPropertyChanged("Enabled");
   if (IgnoreWindowChange)
   {
    FeatureTrackManager?.OnWindowChange();
    return;
   }
   try
   {
    // Environments of documents that DocManager no longer lists are dropped. If the new window has
    // no manager while another environment came from a tester, a tester environment is created for
    // this window as well.
    HashSet<Guid> documentIds = new HashSet<Guid>(DocManager.Instance.Documents.Select(d => d.Id));
    foreach (Guid id in _scriptEnvironments.Keys.ToList())
    {
     if (!documentIds.Contains(id))
     {
      _scriptEnvironments.Remove(id);
     }
    }
    IFeatureTrackEnvironment environment = ScriptEnvironment as IFeatureTrackEnvironment;
    if (environment?.FeatureTrackManager == null && _scriptEnvironments.Any(p => p.Value.FeatureTrackManager.FromTester))
    {
     DocPackage.CurrentDocPackage = null;
     CreateEnvironment(false, false, true);
     environment = ScriptEnvironment as IFeatureTrackEnvironment;
     if (environment != null)
     {
      environment.SetFromTester();
     }
    }
    Session.Current.ScriptingContext.FeatureTrackStarted = true;
    // Activation also runs for a null or inactive environment, which hides the panel.
    ActivateEnvironment(environment, true);
   }
   catch
   {
   }
  }

  /// <summary>
  /// A null or inactive environment empties the block lists when the panel is visible, hides the
  /// dock item, and hands the session back to the scripting or stand-alone environment. Otherwise
  /// its console, document and interpreter become current, and the block lists are taken from its
  /// manager.
  /// </summary>
  private void ActivateEnvironment(IFeatureTrackEnvironment environment, bool show = true)
  {
   if (environment == null || !environment.IsActive)
   {
    if (IsVisible)
    {
     MainForm.Instance.HideReplayEditorDockItem();
     ReplayBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
     ParameterBlocks = new ObservableCollectionExt<IFeatureTrackBlockViewModel>();
    }
    Session.Current.ScriptingContext.ActiveEnvironment = (Session.Current.ScriptingContext.ScriptingEnvironment as IScriptEnvironment) ?? Session.Current.ScriptingContext.StandAloneEnvironment;
    Session.Current.ScriptingContext.FeatureTrackEnvironment = null;
    return;
   }
   Session.Current.ScriptingContext.ActiveEnvironment = environment;
   Session.Current.ScriptingContext.FeatureTrackEnvironment = environment;
   ActiveConsole = environment.ConsoleViewModel;
   ActiveDocument = environment.DocumentViewModel;
   ParameterExpressionLine.Interpreter = environment.Interpreter;
   IOblaLioFeatureTrackManager manager = environment.FeatureTrackManager as IOblaLioFeatureTrackManager;
   if (manager == null)
   {
    return;
   }
   ReplayBlocks = manager.BlockViews;
   ParameterBlocks = manager.ParameterViews;
   // Raised only once the lists come from a manager, so listeners see the new block sources. The
   // dock item is shown only when requested, not yet visible and outside Disco.
   BlocksSourceChanged?.Invoke(this, EventArgs.Empty);
   if (!IsVisible && show && !ApplicationHelper.Instance.IsDisco)
   {
    OblaLio.MainForm.ShowReplayEditorDockItem();
   }
  }

  /// <summary>
  /// The manager learns the result of every completed script so that it can end its debug state.
  /// </summary>
  protected override void InterpreterOnScriptCompleteEvent(object sender, ScriptCompleteEventArgs scriptCompleteEventArgs)
  {
   base.InterpreterOnScriptCompleteEvent(sender, scriptCompleteEventArgs);
   FeatureTrackManager.EndScriptDebug(scriptCompleteEventArgs.Result);
  }

  public bool IsDebug
  {
   get { return false; }
  }

  public ICommand RunCommand
  {
   get { return null; }
  }

  public ICommand DebugCommand
  {
   get { return null; }
  }

  public ICommand SmartVariableCommand
  {
   get { return null; }
  }

  public ICommand IndexCommand
  {
   get { return null; }
  }

  public ICommand RayCommand
  {
   get { return null; }
  }

  void IScriptIDEViewModelBase.SetBreakPoint(int line)
  {
   base.SetBreakPoint(line);
  }

  void IScriptJournal.ChangeLineSelection(int offsetFromLineStart)
  {
   base.ChangeLineSelection(offsetFromLineStart);
  }

  void IScriptJournal.ModifyLineText(int offsetFromLineStart, int deletion, string processedCode)
  {
   base.ModifyLineText(offsetFromLineStart, deletion, processedCode);
  }

  void IScriptJournal.ModifyScriptText(int lineIndex, int offsetFromLineStart, int deletion, string processedCode)
  {
   base.ModifyScriptText(lineIndex, offsetFromLineStart, deletion, processedCode);
  }

  void IScriptJournal.InsertSnippet(int lineIndex, int offsetFromLineStart, string path, string name)
  {
   base.InsertSnippet(lineIndex, offsetFromLineStart, path, name);
  }

  void IScriptJournal.ChangeScriptSelection(int lineIndex, int offsetFromLineStart)
  {
   base.ChangeScriptSelection(lineIndex, offsetFromLineStart);
  }

  /// <summary>
  /// The feature track editor shows the script of the open block only; it has no tabs of its own to open.
  /// </summary>
  public void OpenDocumentTab()
  {
  }

  /// <summary>
  /// Published scripts, tools and groups are the script editor's: these hand on to it.
  /// </summary>
  public void OpenPublishedScript(IScriptEnvironment environment)
  {
   Session.Current.ScriptingContext.ScriptEditorViewModel.OpenPublishedScript(environment);
  }

  public void RemovePublishedScript(IScriptEnvironment environment)
  {
   Session.Current.ScriptingContext.ScriptEditorViewModel.RemovePublishedScript(environment);
  }

  public IScriptButton CreateTool(string name, string description, string iconPath, bool replace, Dictionary<string, object> attributes = null)
  {
   return Session.Current.ScriptingContext.ScriptEditorViewModel.CreateTool(name, description, iconPath, replace, attributes);
  }

  public void CreateGroup(string name, bool replace)
  {
   Session.Current.ScriptingContext.ScriptEditorViewModel.CreateGroup(name, replace);
  }

  public void UnPublish()
  {
   Session.Current.ScriptingContext.ScriptEditorViewModel.UnPublish();
  }

  /// <summary>
  /// A block's edit is applied with Ok or dropped with Cancel, and the track is saved with its document, so
  /// the editor holds nothing of its own to save: closing may go on.
  /// </summary>
  public bool PromptSaveAll()
  {
   return true;
  }

  /// <summary>
  /// Toggles feature tracking for the active document as an undoable step. The action is its own
  /// redo, so each undo or redo calls Apply again and flips the state back.
  /// </summary>
  public class ToggleFeatureTrackUndoAction : IFeatureTrackUndoAction
  {
   public ToggleFeatureTrackUndoAction(FeatureTrackEditorViewModel vm)
   {
    this._vm = vm;
    this._environment = vm.FeatureTrackEnvironment;
   }

   /// <summary>
   /// The toggle is applied immediately and only then registered, so the undo stack holds a step
   /// that has already taken effect.
   /// </summary>
   public static void ApplyAndAdd(FeatureTrackEditorViewModel vm)
   {
    FeatureTrackEditorViewModel.ToggleFeatureTrackUndoAction toggleFeatureTrackUndoAction = new FeatureTrackEditorViewModel.ToggleFeatureTrackUndoAction(vm);
    toggleFeatureTrackUndoAction.Apply();
    UndoManagerBase.Instance.AddUndoAction(toggleFeatureTrackUndoAction.GetRedoAction(), UndoActionType.Undo);
   }

   public IUndoAction GetRedoAction()
   {
    return this;
   }

   /// <summary>
   /// With no window in Disco, every environment is deactivated and forgotten and the session falls
   /// back to the scripting environment. Otherwise the first toggle without an environment creates
   /// one, which comes back active; later toggles flip IsActive.
   /// </summary>
   public void Apply()
   {
    if (InteractionWindow.ActiveWindow == null && ApplicationHelper.Instance.IsDisco)
    {
     if (this._environment != null)
     {
      this._environment.IsActive = false;
     }
     else if (Session.Current.ScriptingContext.FeatureTrackEnvironment != null)
     {
      Session.Current.ScriptingContext.FeatureTrackEnvironment.IsActive = false;
     }
     this._vm._scriptEnvironments.Clear();
     Session.Current.ScriptingContext.ActiveEnvironment = (Session.Current.ScriptingContext.ScriptingEnvironment as IScriptEnvironment) ?? Session.Current.ScriptingContext.StandAloneEnvironment;
     Session.Current.ScriptingContext.FeatureTrackEnvironment = null;
     Melmedex.HistoryTracking.Managers.ScriptAPIContextManager.HistoryTrackContextProxy?.CloseFeatureTracking();
    }
    else
    {
     IDocument document = InteractionWindow.ActiveWindow?.Document;
     if (document != null)
     {
      if (this._environment == null)
      {
       this._vm.CreateEnvironment(false, false, true);
       this._environment = this._vm.FeatureTrackEnvironment;
      }
      else
      {
       this._environment.IsActive = !this._environment.IsActive;
      }
      if (this._environment != null)
      {
       // Turning on maps the environment back to the document and activates it, opening the panel
       // or the Disco proxy. Turning off hides the panel, or the Disco view, and removes the
       // mapping.
       if (this._environment.IsActive)
       {
        this._vm._scriptEnvironments[document.Id] = this._environment;
        this._vm.ActivateEnvironment(this._environment, true);
        if (!ApplicationHelper.Instance.IsDisco)
        {
         OblaLio.MainForm.OpenReplayPanel();
         return;
        }
        Melmedex.HistoryTracking.Managers.ScriptAPIContextManager.HistoryTrackContextProxy?.OpenFeatureTracking();
        return;
       }
       else
       {
        if (!ApplicationHelper.Instance.IsDisco)
        {
         MainForm.Instance.HideReplayPanel();
        }
        else
        {
         FeatureTrackEditorViewModel.Instance.IsVisible = false;
         Melmedex.HistoryTracking.Managers.ScriptAPIContextManager.HistoryTrackContextProxy?.CloseFeatureTracking();
        }
        this._vm._scriptEnvironments.Remove(document.Id);
       }
      }
     }
    }
   }

   private readonly FeatureTrackEditorViewModel _vm;

   /// <summary>
   /// Captured at construction and replaced when Apply creates an environment, so later undo and
   /// redo steps toggle that same environment.
   /// </summary>
   private IFeatureTrackEnvironment _environment;
  }
 }
}
