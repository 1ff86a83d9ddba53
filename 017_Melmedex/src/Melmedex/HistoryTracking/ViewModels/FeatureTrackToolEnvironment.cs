/*
 * Holds one shared feature-track environment for the toolbox. The first read of Instance creates
 * it from the session's FeatureTrackViewModel and asks that view model to set it up as the toolbox
 * environment. Initialize then wires a new ScriptEditorDocument, the console and the document
 * editor, a context built with a block factory, and the toolbox manager. Document,
 * ConsoleViewModel and DocumentViewModel stay null until Initialize runs. The block-line and
 * toolbox document view models always come from the session's main FeatureTrackEnvironment.
 */
using System.Collections.ObjectModel;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using ScriptEditorDocument = Melmedex.HistoryTracking.Scripting.ScriptEditorDocument;

namespace Melmedex.HistoryTracking.ViewModels
{
  public class FeatureTrackToolEnvironment
    : FeatureTrackEnvironment, IFeatureTrackToolboxEnvironment
  {
    private IScriptDocument _document;
    private IConsoleViewModel _consoleVM;
    private IDocumentEditorViewModel _documentVM;
    /// <summary>
    /// Static, so one instance serves the whole process, and nothing here ever resets it.
    /// </summary>
    private static FeatureTrackToolEnvironment _instance;

    public static FeatureTrackToolEnvironment Instance
    {
      get
      {
        if ( _instance != null )
        {
          return _instance;
        }

        // The field is assigned before InitializeToolboxEnvironment runs, so reading Instance
        // during that call returns this object instead of building a second one.
        _instance = new FeatureTrackToolEnvironment(
          Session.Current.ScriptingContext.FeatureTrackViewModel
        );
        Session.Current.ScriptingContext.FeatureTrackViewModel
          .InitializeToolboxEnvironment( _instance );
        return _instance;
      }
    }

    /// <summary>
    /// Private, so Instance is the only way to create the environment.
    /// </summary>
    private FeatureTrackToolEnvironment( IHistoryTrackViewModel vm ) : base( vm ) {}

    public override void Initialize(
      ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks
      , ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks
      , IConsoleViewModel consoleVM
      , IDocumentEditorViewModel documentVM
      , IDocumentEditorViewModel toolboxVM
      , IDocumentEditorViewModel variableLineVM
      , bool onDocOpen
      )
    {
      // Each call replaces the document with a new one bound to the given editor and this
      // environment.
      _document = new ScriptEditorDocument( documentVM, this );
      var manager = FeatureTrackToolManager.Instance;
      _consoleVM = consoleVM;
      _documentVM = documentVM;

      if ( _consoleVM != null )
      {
        // A null console is tolerated. Otherwise the console stops showing generated code.
        _consoleVM.OutputCode = false;
      }

      FeatureTrackContext = new FeatureTrackContext(
        this
        , new FeatureTrackBlockAndBlockViewFactory( manager )
      );

      // The same FeatureTrackToolManager singleton serves as the manager and backs the block
      // factory built above.
      FeatureTrackManager = manager;
    }

    public override IDocumentEditorViewModel BlockLineDocumentViewModel
    {
      get
      {
        return Session.Current.ScriptingContext.FeatureTrackEnvironment
          .BlockLineDocumentViewModel;
      }
    }

    public override IDocumentEditorViewModel ToolboxDocumentViewModel
    {
      get
      {
        return Session.Current.ScriptingContext.FeatureTrackEnvironment
          .ToolboxDocumentViewModel;
      }
    }

    public override IScriptDocument Document
    {
      get { return _document; }
    }

    public override IConsoleViewModel ConsoleViewModel
    {
      get { return _consoleVM; }
    }

    public override IDocumentEditorViewModel DocumentViewModel
    {
      get { return _documentVM; }
    }
  }
}
