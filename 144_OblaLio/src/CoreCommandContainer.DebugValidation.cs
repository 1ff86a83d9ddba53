/*
 * Event handlers for the debug menu commands. Execute handlers run one-shot validation commands,
 * flip a debug flag in Options.Default, UserSettings or this class and then refresh scenes, or
 * open diagnostic forms. Update handlers set Checked and Enabled on the sending UICommand from
 * those same flags, so a menu check mark always shows the value its Execute handler last toggled.
 * Many handlers read the active interaction window first and return early when there is none. Two
 * fields hold state here: a cached journaling check state and the options-panel validation switch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
  using Component = System.ComponentModel.Component;
  public partial class CoreCommandContainer : Component
  {
    /// <summary>
    /// Always enabled and never shown checked, whatever the window or selection state.
    /// </summary>
    private void debugValidateAllNotesCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = false;
      (sender as UICommand).Enabled = true;
    }

    /// <summary>
    /// Validates the object shown in the active interaction window. The null-conditional turns a
    /// missing window into a null object, so no window, no object and a deleted object all end the
    /// handler without validating.
    /// </summary>
    private void debugValidateGDTCommand_Execute(object sender, UICommandEventArgs e)
    {
      OblaLio.UserInterface.IInteractionWindow interactWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
      IEvaluation obj = interactWindow?.Object;
      // A deleted object is never handed to the validator.
      if (obj == null || obj.IsDeleted == true)
      {
        return;
      }
      ValidateGDTCommand.Execute(obj);
    }

    private void debugValidateGDTCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = false;
      (sender as UICommand).Enabled = true;
    }

    /// <summary>
    /// Same guards as the handler above; only the validator class differs.
    /// </summary>
    private void debugValidateGDTCommandv2_Execute(object sender, UICommandEventArgs e)
    {
      OblaLio.UserInterface.IInteractionWindow interactWindow = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
      IEvaluation obj = interactWindow?.Object;
      if (obj == null || obj.IsDeleted == true)
      {
        return;
      }
      ValidateGDTCommandV2.Execute(obj);
    }

    private void debugValidateGDTCommandv2_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = false;
      (sender as UICommand).Enabled = true;
    }

    /// <summary>
    /// Hole parameter table validation runs before the window check, so it happens even with no
    /// active window. The drill table check needs units from the window's root context, so only
    /// that part is skipped without a window.
    /// </summary>
    private void debugValidateHoleTablesCommand_Execute(object sender, UICommandEventArgs e)
    {
      HoleParameterTable.ValidateAllDrillSizes(false);
      IInteractionWindow window = this.ActiveWindow;
      if (window == null)
      {
        return;
      }
      OblaLio.Numeric.IUnits units = window.RootContext.Units;
      DrillSizeTable.ValidateAllDrills(units);
    }

    private void debugValidateViewSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;

      // Passes false and no overlay image. The WithUIDecorations handler below passes true and a
      // captured overlay image instead.
      Session.Current.ExecuteCommand(new ValidateViewSnapshotCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, false, null));
    }

    private void debugValidateViewSnapshotWithUIDecorationsCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;

      // Application.RaiseIdle raises the WinForms Idle event, so idle-time handlers run now,
      // before the overlay image is captured.
      System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
      Image overlayImage = JournalRunner.Instance.GetOverlayImageSnapshot();

      Session.Current.ExecuteCommand(new ValidateViewSnapshotCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow, true, overlayImage));

      // When no journal is running and the active window shows a sheet, the plain snapshot
      // validation also runs. It is started through BeginInvoke, so it runs separately from this
      // handler rather than nested inside it.
      if (!JournalManager.Instance.IsJournalRunning && DrawingWindowHelper.TryGetSheet(this.ActiveWindow) != null)
      {
        InvokeHelper.BeginInvoke(new MethodInvoker(delegate ()
        {
          // The command is looked up by this name string, so the name must match the registered
          // command.
          UICommandManager.Instance.ExecuteUICommand("DebugValidateViewSnapshot");
        }));
      }
    }

    private void debugValidateAnalysisViewSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;
      // Forces an idle pass before the analysis snapshot is validated, as the decorated view
      // snapshot does, but no overlay image is taken.
      System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

      Session.Current.ExecuteCommand(new ValidateAnalysisViewSnapshotCommand(OblaLio.UserInterface.InteractionWindow.ActiveWindow));
    }

    private void debugValidateRibbonSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Unlike most snapshot handlers, the ribbon and status bar validations do not require an
      // active window.
      Session.Current.ExecuteCommand(new ValidateRibbonSnapshotCommand());
    }

    private void debugValidateStructureTreeSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;

      // The window is only checked for existence; the command is built without it.
      Session.Current.ExecuteCommand(new ValidateStructureTreeSnapshotCommand());
    }

    private void debugValidateToolOptionsPanelSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;

      Session.Current.ExecuteCommand(new ValidateToolOptionsPanelSnapshotCommand());
    }

    private void debugValidateGroupsPanelSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // validate if we have an active window
      if (OblaLio.UserInterface.InteractionWindow.ActiveWindow == null) return;

      Session.Current.ExecuteCommand(new ValidateGroupsPanelSnapshotCommand());
    }

    private void debugValidateStatusBarSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      Session.Current.ExecuteCommand(new ValidateStatusBarSnapshotCommand());
    }

    private void debugValidateOpenFileTypesCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Both file-type validations are static calls that take no window or selection.
      Commands.ValidateOpenFileTypesCommand.Execute();
    }

    private void debugValidateSaveAsFileTypesCommand_Execute(object sender, UICommandEventArgs e)
    {
      Commands.ValidateSaveAsFileTypesCommand.Execute();
    }

    private void ExecuteShowDetailingOptions(object sender, UICommandEventArgs e)
    {
      // These three handlers differ only in the category the options form opens on.
      MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.Detailing);
    }

    private void ExecuteShowDebugOptions(object sender, UICommandEventArgs e)
    {
      MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.Debug);
    }

    private void ExecuteShowLabsOptions(object sender, UICommandEventArgs e)
    {
      MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.Labs);
    }

    private void ExecuteDebugWatchSelection(object sender, UICommandEventArgs e)
    {
      // The watch form opens only when debug tools are enabled, and it is tied to the current
      // active window.
      if (ApplicationHelper.Instance.DebugToolsEnabled == true)
      {
        WatcherForm.ShowForm(ActiveWindow);
      }
    }

    private void debugObjectBrowserCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The object browser needs both embedded mode and debug tools enabled; if either is false,
      // nothing happens.
      if (ApplicationHelper.Instance.IsEmbedded == true && ApplicationHelper.Instance.DebugToolsEnabled == true)
      {
        OblaLio.Forms.ObjectBrowserForm.ShowForm(ApplicationHelper.Instance.TopWindow);
      }
    }

    private void debugKeyboardShortcutsWatcherCommand_Execute(object sender, UICommandEventArgs e)
    {
      // In the Disco case the form opens with no owner and is gated only by debug tools. Otherwise
      // it opens owned by the main form.
      if (ApplicationHelper.Instance.IsDisco)
      {
        if (ApplicationHelper.Instance.DebugToolsEnabled == true)
        {
          KeyboardShortCutsForm.ShowForm(null);
        }
      }
      else // not disco
      {
        MainForm mainform = MainForm.Instance;
        // Outside the Disco path, the form opens only when a main form exists and either the debug
        // menu is visible or the ValdanoMark incubator option is set.
        if (mainform == null || (!showDebugMenuCommand.Visible && !IncubatorOptions.ValdanoMark))
        {
          return;
        }
        KeyboardShortCutsForm.ShowForm(mainform);
      }
    }

    private void debugSrCalculatorValidationToleranceCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Shown only while the debug menu is visible. The form is a single instance, and Show is
      // skipped when it is already visible.
      if (!showDebugMenuCommand.Visible)
      {
        return;
      }
      if (!SrCalculatorValidationToleranceForm.Instance.Visible)
      {
        SrCalculatorValidationToleranceForm.Instance.Show();
      }
    }

    private void debugSpecialResultsInfoFormCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!showDebugMenuCommand.Visible)
      {
        return;
      }
      DebugSpecialResultsInfoForm.ShowForm();
    }

    private void ExecuteDebugSelectByID(object sender, UICommandEventArgs e)
    {
      SelectByIDForm form = new SelectByIDForm();
      // ShowDialog is modal, so this handler does not return until the form is closed.
      form.ShowDialog();
    }

    private void debugShowBoundingBoxCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Toggle pattern: flip the option, then redraw the active window so the change shows at
      // once. The matching Update handler reads the same option, so the check mark follows.
      Options.Default.DebugShowBoundingBox = !Options.Default.DebugShowBoundingBox;
      // Without an active window only the option is flipped.
      ActiveWindow?.UpdateScenes();
    }

    private void debugShowBoundingBoxCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowBoundingBox;
    }

    private void debugShowFaceNormalCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowFaceNormals = !Options.Default.DebugShowFaceNormals;
      ActiveWindow?.UpdateScenes();
    }

    private void debugShowFaceNormalCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowFaceNormals;
    }

    /// <summary>
    /// Cached check state for the journaling command. Null means the next Update re-reads it from
    /// the modeler settings.
    /// </summary>
    private bool? journalAcisCalls;

    private void debugEnableAcisJournalingCommand_Execute(object sender, UICommandEventArgs e)
    {
      IModeler modeler = DefaultModeler.Modeler;
      modeler.Settings.JournalCalls = !modeler.Settings.JournalCalls;
      // Cleared after flipping the setting so the next Update reads the new value instead of the
      // stale cached one.
      journalAcisCalls = null;
    }

    private void debugEnableAcisJournalingCommand_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;

      // Enabled only when the default modeler is Acis.
      command.Enabled = DefaultModeler.IsAcis;

      if (journalAcisCalls == null)
        journalAcisCalls = DefaultModeler.IsAcis && DefaultModeler.Modeler.Settings.JournalCalls;
      // The cache is non-null here, because the line above fills it whenever it was null.
      command.Checked = (bool)journalAcisCalls;
    }

    private void debugReverseFaceNormalCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Reverses bodies from the active window's root selection and then redraws. The Update
      // handler enables this only when the selection has nominal faces.
      DebugReverseBodiesCommand.Execute(ActiveWindow, ActiveWindow.RootContext.Selection, null);
      ActiveWindow.UpdateScenes();
    }

    private void debugReverseFaceNormalCommand_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;
      bool enabled = false;
      IRootContext context = ActiveRootContext;
      if (context != null)
      {
        // Example: a selection of two edges and no faces gives a count of 0, so the command stays
        // disabled.
        enabled = context.FilterSelection<INominalFace>().Count > 0;
      }
      command.Enabled = enabled;
    }

    private void debugShowOffsetPairsCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowOffsetFacePairs = !Options.Default.DebugShowOffsetFacePairs;
      ActiveWindow?.UpdateScenes();
    }

    private void debugShowOffsetPairsCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowOffsetFacePairs;
    }

    private void debugCreateTransformedComponentCommand_Execute(object sender, UICommandEventArgs e)
    {
      MainFormHelper.CreateTransformedComponent();
    }

    private void debugWriteValidationToJournalFileCommand_Execute(object sender, UICommandEventArgs e)
    {
      UserSettings.Default.JournalSettings.WriteValidation = !UserSettings.Default.JournalSettings.WriteValidation;
    }

    private void debugWriteValidationToJournalFileCommand_Update(object sender, EventArgs e)
    {
      UICommand command = (UICommand)sender;
      command.Checked = UserSettings.Default.JournalSettings.WriteValidation;
      command.Enabled = true;
    }

    private void debugShowWelcomeScreenCommand_Execute(object sender, UICommandEventArgs e)
    {
      WelcomeForm.ShowWelcomeForm(ApplicationHelper.Instance.TopWindow);
    }

    /// <summary>
    /// Sets the lost-support surface on fins. It needs an Acis modeler, an active window, a design
    /// context and exactly one secondary selected object. It collects the fins of the selected
    /// faces' loops whose edge is one of the selected edges. It then gives each such fin the
    /// surface of the secondary object, taken from a face's surface or a datum's plane.
    /// </summary>
    private void debugSetLostSupportCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (!DefaultModeler.IsAcis)
      {
        return;
      }
      IInteractionWindow window = ActiveWindow;
      if (window == null)
      {
        return;
      }
      IDesignContext interactionContext = window.GetActiveContext<IDesignContext>();
      if (interactionContext == null)
      {
        return;
      }
      // Exactly one secondary object is required, because it is the single source of the target
      // surface.
      if (interactionContext.SecondarySelection.Count != 1)
      {
        return;
      }
      ICollection<INominalFace> nomFaces = interactionContext.FilterSelection<INominalFace>();
      // Selected nominal edges are converted to their modeler edges, because fins refer to modeler
      // edges and Contains below compares against fin.Edge.
      ICollection<IEdge> modelerEdges = new Set<IEdge>(Walk.Convert<INominalEdge, IEdge>(interactionContext.FilterSelection<INominalEdge>(), delegate (INominalEdge nomEdge)
      {
        return nomEdge.ModelerEdge;
      }));

      Set<IFin> fins = new Set<IFin>();
      foreach (INominalFace nomFace in nomFaces)
      {
        foreach (ILoop loop in nomFace.ModelerFace.Loops)
        {
          foreach (IFin fin in loop.Fins)
          {
            if (modelerEdges.Contains(fin.Edge))
            {
              fins.Add(fin);
            }
          }
        }
      }
      // Example: one selected face plus one selected edge that does not bound that face gives no
      // fins, so the handler returns with nothing changed.
      if (fins.Count == 0)
      {
        return;
      }

      IEvaluation obj = interactionContext.SecondarySelection.GetFirstMember();

      ISurface surface = null;
      INominalFace nomFace2 = obj as INominalFace;
      if (nomFace2 != null)
      {
        surface = nomFace2.ModelerFace.Surface;
      }
      // An object that is both a face and a datum takes the datum plane, since this check runs
      // second and overwrites the surface.
      IDatum datum = obj as IDatum;
      if (datum != null)
      {
        surface = datum.Plane;
      }

      // A secondary object that is neither a face nor a datum leaves the surface null, so no fin
      // is changed.
      if (surface != null)
      {
        foreach (IFin fin in fins)
        {
          fin.LostSupport = surface;
        }
      }
    }

    private void debugSetLostSupportCommand_Update(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Gathers the determinants of every derived geometry item of the dimension. It returns true
    /// only when at least one was found. Each item must implement IHasDeterminants, or the cast
    /// throws InvalidCastException.
    /// </summary>
    public static bool TryGetDimensionReferences(IDimensionPresentation presentation, out ICollection<IEvaluation> references)
    {
      // Assigned first so every return, including the early false ones, leaves references as a
      // non-null empty collection.
      references = EmptyCollection<IEvaluation>.Default;
      if (presentation == null)
      {
        return false;
      }
      IDimension dimension = presentation.Dimension;
      if (dimension == null)
      {
        return false;
      }
      List<IEvaluation> list = new List<IEvaluation>();
      foreach (IDerivedGeometry item in dimension.Items)
      {
        ICollection<IEvaluation> collection = ((IHasDeterminants)item).Determinants(dimension.Context);
        // Null or empty determinant collections are skipped. Because a List is used, duplicates
        // are kept: two items sharing one face add that face twice.
        if (collection != null && collection.Count >= 1)
        {
          foreach (IEvaluation item2 in collection)
          {
            if (collection != null)
            {
              list.Add(item2);
            }
          }
        }
      }
      // On success the caller gets the new list; on an empty result it still returns false.
      references = list;
      return references.Count > 0;
    }

    /// <summary>
    /// Replaces the root selection with the references of the single selected object. A dimension
    /// curve handle gives its parent dimension's references. A leader gives the determinants of
    /// whichever terminators it has. Any other object, or a dimension with no references, leaves
    /// the selection unchanged.
    /// </summary>
    private void debugSelectReferencesCommand_Execute(object sender, UICommandEventArgs e)
    {
      IInteractionWindow interactionWindow = ActiveWindow;
      if (interactionWindow == null)
      {
        return;
      }
      IInteractionContext context = interactionWindow.RootContext;
      if (context == null)
      {
        return;
      }
      IEvaluation first = ((IHasSelection)context).SingleSelection;
      IDimensionCurveHandle dimensionCurveHandle = first as IDimensionCurveHandle;
      if (dimensionCurveHandle != null)
      {
        IDimensionPresentation parent = ((IEvaluation)dimensionCurveHandle).GetParent<IDimensionPresentation>();
        ICollection<IEvaluation> collection;
        if (parent != null && TryGetDimensionReferences(parent, out collection))
        {
          ((IHasSelection)context).Selection = collection;
        }
      }
      else
      {
        ILeader leader = first as ILeader;
        if (leader != null)
        {
          // Gathers determinants from whichever terminators exist; a leader with neither sets an
          // empty selection.
          Set<IEvaluation> set = new Set<IEvaluation>();
          if (leader.StartTerminator != null)
          {
            set.AddRange(leader.StartTerminator.Determinants);
          }
          if (leader.EndTerminator != null)
          {
            set.AddRange(leader.EndTerminator.Determinants);
          }
          ((IHasSelection)context).Selection = set;
        }
      }
    }

    private void debugShowPullPerformanceInfoCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowPullPerformanceInfo = !Options.Default.DebugShowPullPerformanceInfo;
    }

    private void debugShowPullPerformanceInfoCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowPullPerformanceInfo;
    }

    private void debugTestDepressionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (ActiveWindow != null)
      {
        // Maps the selected faces to their masters and then to modeler faces before testing, and
        // reports the yes/no result in a message box.
        UIMessageBox.Show(GeometryHelper.IsDepression(Occurrence.GetMasters(ToolHelper.GetSelectedFaces(ActiveWindow.RootContext.Selection)).GetModelerFaces()) ? "Faces form a depression" : "Faces do not form a depression", MessageBoxIcon.Asterisk);
      }
    }

    private void debugTestDepressionCommand_Update(object sender, EventArgs e)
    {

    }

    private void debugTestProtrusionCommand_Execute(object sender, UICommandEventArgs e)
    {
      if (ActiveWindow != null)
      {
        // Same mapping as the depression test, using the protrusion test instead.
        UIMessageBox.Show(GeometryHelper.IsProtrusion(Occurrence.GetMasters(ToolHelper.GetSelectedFaces(ActiveWindow.RootContext.Selection)).GetModelerFaces()) ? "Faces form a protrusion" : "Faces do not form a protrusion", MessageBoxIcon.Asterisk);
      }
    }

    private void debugTestProtrusionCommand_Update(object sender, EventArgs e)
    {

    }

    private void debugShowControlPointsCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowControlPoints = !Options.Default.DebugShowControlPoints;
      ActiveWindow?.UpdateScenes();
    }

    private void debugShowControlPointsCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowControlPoints;
    }

    private void debugShowFaceSeamCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowFaceSeam = !Options.Default.DebugShowFaceSeam;
      if (ActiveWindow != null)
      {
        ActiveWindow.UpdateScenes();
      }
    }

    private void debugShowFaceSeamCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowFaceSeam;
    }

    private void showFacetsWireframeCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowFacetsWireframe = !Options.Default.DebugShowFacetsWireframe;
      // Unlike the toggles that redraw only the active window, these redraw every visible scene.
      // Wireframe uses a GraphicsRefresh update, while dim-unselected, surface normal and facet
      // info use SelectionChange.
      foreach (GraphicsScene scene in GraphicsSceneContext.GraphicsScenes.Values)
      {
        if (scene.Visible)
        {
          scene.UpdateScene(UpdateSceneType.GraphicsRefresh);
        }
      }
    }

    private void showFacetsWireframeCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowFacetsWireframe;
    }

    private void debugDimUnselectedCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugDimUnselected = !Options.Default.DebugDimUnselected;
      // Hidden scenes are skipped here, so they are not redrawn by this toggle.
      foreach (GraphicsScene scene in GraphicsSceneContext.GraphicsScenes.Values)
      {
        if (scene.Visible)
        {
          scene.UpdateScene(UpdateSceneType.SelectionChange);
        }
      }
    }

    private void debugDimUnselectedCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugDimUnselected;
    }

    private void debugShowSurfaceNormalCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowSurfaceNormal = !Options.Default.DebugShowSurfaceNormal;
      foreach (GraphicsScene scene in GraphicsSceneContext.GraphicsScenes.Values)
      {
        if (scene.Visible)
        {
          scene.UpdateScene(UpdateSceneType.SelectionChange);
        }
      }
    }

    private void debugShowSurfaceNormalCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowSurfaceNormal;
    }

    private void debugShowFacetInfoCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.DebugShowFacetInfo = !Options.Default.DebugShowFacetInfo;
      foreach (GraphicsScene scene in GraphicsSceneContext.GraphicsScenes.Values)
      {
        if (scene.Visible)
        {
          scene.UpdateScene(UpdateSceneType.SelectionChange);
        }
      }
    }

    private void debugShowFacetInfoCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.DebugShowFacetInfo;
    }

    private void debugShowCommandLineInfoCommand_Execute(object sender, UICommandEventArgs e)
    {
      // Builds a three-section report: the effective arguments, then options checked from the
      // command line, then options unchecked from it.
      StringBuilder info = new StringBuilder();

      info.Append("Command line arguments:\n");
      string[] commandArgs = CommandLine.Instance.EffectiveCommandLineArgs;
      // Starts at index 1, so element 0 is left out. Example: three arguments list only the last
      // two.
      for (int i = 1; i < commandArgs.Length; i++)
      {
        info.Append("      " + commandArgs[i]);
        info.Append("\n");
      }
      info.Append("\n");

      info.Append("Incubator options enabled by the command line:\n");
      foreach (IncubatorOption option in IncubatorOptions.Options)
      {
        // Only options whose state came from a string appear. Options left at their default are
        // not listed in either section.
        if (option.Checked && option.IsSetFromString)
        {
          info.Append("      " + option.Name);
          info.Append("\n");
        }
      }
      info.Append("\n");

      info.Append("Incubator options disabled by the command line:\n");
      foreach (IncubatorOption option in IncubatorOptions.Options)
      {
        if (!option.Checked && option.IsSetFromString)
        {
          info.Append("      " + option.Name);
          info.Append("\n");
        }
      }

      UIMessageBox.Show(ApplicationHelper.Instance.TopWindow, "Command Line", info.ToString(),
        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
    }

    private void debugDumpCommand_Execute(object sender, UICommandEventArgs e)
    {
      DebugDumpCommand.Execute(ActiveWindow);
    }

    private void debugDumpCommand_Update(object sender, EventArgs e)
    {

    }

    private void debugShowDebugWindowCommand_Execute(object sender, UICommandEventArgs e)
    {
      MainForm.DebugDump.ShowWindow();
    }

    private void debugShowDebugWindowCommand_Update(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Internal and shaped as an event handler so it can be attached to an event elsewhere. It runs
    /// only while the incubator option is set, and it checks the current part with the body and
    /// healthy-query levels combined as flags. The isValid result is not used here.
    /// </summary>
    internal void DebugBodyCheck(object sender, EventArgs e)
    {
      if (!IncubatorOptions.CheckBodiesOnEachComplete)
      {
        return;
      }
      IInteractionWindow window = ActiveWindow;
      if (window == null)
      {
        return;
      }
      IDesignContext designContext = window.GetActiveContext<IDesignContext>();
      if (designContext == null)
      {
        return;
      }
      bool isValid;
      CheckModelerBodyCommand.CheckPart(designContext.CurrentPart, ModelerCheckLevel.Body | ModelerCheckLevel.QueryIsHealthyOptions, out isValid);
    }

    private void ExecuteDebugRecordVideo(object sender, UICommandEventArgs e)
    {
      // Gated on the debug menu being visible. The CreateVideo handler below opens the same form
      // ungated, owned by GetSafeTopLevelWindow.
      if (showDebugMenuCommand.Visible)
      {
        RecordVideoForm.ShowForm(ApplicationHelper.Instance.TopWindow, null, true);
      }
    }

    private void debugRecordVideoCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Enabled = true;
    }

    private void ExecuteCreateVideo(object sender, UICommandEventArgs e)
    {
      RecordVideoForm.ShowForm(ApplicationHelper.Instance.GetSafeTopLevelWindow, null, true);
    }

    private void debugValidateContextMenuContentsCommand_Execute(object sender, UICommandEventArgs e)
    {
      // These two toggles only flip their option and trigger no redraw or validation here.
      Options.Default.ValidateContextMenus = !Options.Default.ValidateContextMenus;
    }

    private void debugValidateContextMenuContentsCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.ValidateContextMenus;
    }

    private void debugValidateMiniToolbarContentsCommand_Execute(object sender, UICommandEventArgs e)
    {
      Options.Default.ValidateMiniToolbars = !Options.Default.ValidateMiniToolbars;
    }

    private void debugValidateMiniToolbarContentsCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = Options.Default.ValidateMiniToolbars;
    }
    /// <summary>
    /// Read-only view of the switch; the snapshot Execute handler below is the only shown code that
    /// changes it.
    /// </summary>
    internal bool DebugEnableOptionsPanelValidation
    {
      get
      {
        return debugEnableOptionsPanelValidation;
      }
    }
    private bool debugEnableOptionsPanelValidation;
    private void debugValidateOptionsPanelEnableSnapshotCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The discarded cast only checks the sender's type; any sender that is not a UICommand
      // throws InvalidCastException.
      _ = (UICommand)sender;
      debugEnableOptionsPanelValidation = !debugEnableOptionsPanelValidation;
    }

    private void debugValidateOptionsPanelEnableSnapshotCommand_Update(object sender, EventArgs e)
    {
      (sender as UICommand).Checked = debugEnableOptionsPanelValidation;
    }

    private void debugValidateOptionsPanelCommand_Execute(object sender, UICommandEventArgs e)
    {
      // The options panel path comes from the command's Tag. A Tag that is not a string gives a
      // null path, which is passed on as is.
      string optionsPath = (sender as UICommand).Tag as string;
      Session.Current.ExecuteCommand(new ValidateOptionsPanelSnapshotCommand(optionsPath));
    }
  }
}
