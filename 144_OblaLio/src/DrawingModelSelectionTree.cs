/*
 * Lists the parts a drawing view can be based on, for the drawing sheet shown in the window whose
 * id the tree holds, and rebuilds that list only when something relevant has changed. A private
 * snapshot struct records the sheet, its root part masters and two option flags each time
 * ClearUpdateFlag runs; NeedsUpdate compares that snapshot with the current values and also defers
 * to the base flag. AllParts walks evaluation contexts, skipping repeats, and yields each
 * context's candidates from WalkCandidateRootParts. Session and UI command events both call
 * UpdateTree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.UserInterface;

namespace OblaLio
{
  class DrawingModelSelectionTree : PartStructureBrowserTree
  {
    /// <summary>
    /// A null id gives a null Window and Sheet, so AllParts then yields nothing.
    /// </summary>
    private readonly int? windowId;
    private readonly bool allowAddModels = true;
    private DrawingModelSelectionTreeUpdateState treeUpdateState;

    private struct DrawingModelSelectionTreeUpdateState
    {
      private readonly IDrawingSheet sheet;
      private readonly ICollection<IPart> sheetRootPartMasters;
      private readonly bool multiModelAllowed;
      private readonly bool externalModelAllowed;

      public DrawingModelSelectionTreeUpdateState(DrawingModelSelectionTree tree, IDrawingSheet sheet)
      {
        this.sheet = sheet;
        // A missing or deleted sheet stores null masters, which is how IsCurrent later recognises
        // a snapshot taken in the deleted state.
        this.sheetRootPartMasters = sheet == null || sheet.IsDeleted ? null : sheet.RootPartMasters;
        this.multiModelAllowed = tree.AllowAddModels;
        this.externalModelAllowed = IncubatorOptions.DrawingViewsToExternalModels;
      }

      public bool IsCurrent(DrawingModelSelectionTree tree, IDrawingSheet sheet)
      {
        if (sheet != this.sheet)
          return false;

        // For a deleted sheet the snapshot is current only if its masters were already null; for a
        // live sheet the stored and current master collections are compared with
        // CollectionHelper.Equals.
        if (sheet != null && (sheet.IsDeleted ? this.sheetRootPartMasters != null : !CollectionHelper.Equals(sheet.RootPartMasters, this.sheetRootPartMasters)))
          return false;
        
        if (multiModelAllowed != tree.AllowAddModels)
          return false;
        
        if (externalModelAllowed != IncubatorOptions.DrawingViewsToExternalModels)
          return false;

        return true;
      }
    }

    private void UICommandsUpdated(object sender, EventArgs e)
    {
      UpdateTree();
    }

    private void Session_Updated(object sender, SessionCore.UpdatedEventArgs e)
    {
      UpdateTree();
    }

    protected override bool NeedsUpdate
    {
      // The tree refreshes when the snapshot is stale or the base class has its own reason to.
      get { return !this.treeUpdateState.IsCurrent(this, this.Sheet) || base.NeedsUpdate; }
    }

    protected override void ClearUpdateFlag()
    {
      base.ClearUpdateFlag();
      // The snapshot is taken after the base flag is cleared, so later NeedsUpdate calls compare
      // against the state as of this refresh.
      this.treeUpdateState = new DrawingModelSelectionTreeUpdateState(this, this.Sheet);
    }

    protected bool AllowAddModels
    {
      get { return this.allowAddModels && IncubatorOptions.AllowMultimodelDrawings; }
    }

    protected IInteractionWindow Window
    {
      // The window is looked up by id on every access rather than held as a reference.
      get { return this.windowId == null ? null : InteractionWindow.FindWindow(this.windowId.Value); }
    }

    protected IDrawingSheet Sheet
    {
      get
      {
        var window = this.Window;
        return window == null ? null : Drawing.DrawingWindowHelper.TryGetSheet(window);
      }
    }

    public IPart SelectedPart
    {
      get { return this.SelectedTags.SingleMemberOrDefault(); }
      set { this.SelectedTags = value.Collection(); }
    }

    public override IPart DefaultSelectedTag
    {
      get { return DrawingViewToolHelper.DefaultGeneralViewRootPart(this.Window); }
    }

    protected override IEnumerable<IPart> AllParts
    {
      get
      {
        var sheet = this.Sheet;
        if (sheet == null)
          yield break;

        IEnumerable<IEvalContext> contexts;
        // External contexts are added only when both adding models and drawing views of external
        // models are allowed; the sheet's own root-part-master contexts come first, so one context
        // can appear twice.
        if (this.AllowAddModels && IncubatorOptions.DrawingViewsToExternalModels)
          contexts = Walk.Over(DrawingViewToolHelper.WalkExistingRootPartMasterContexts(sheet), DocManager.Instance.EvalContexts);
        else
          contexts = DrawingViewToolHelper.WalkExistingRootPartMasterContexts(sheet);

        // The set keeps a context that appears in both sequences from yielding its parts twice.
        var seenContexts = new HashSet<IEvalContext>();
        foreach (var context in contexts)
        {
          if (seenContexts.Contains(context))
            continue;
          
          foreach (var part in WalkCandidateRootParts(context, sheet, this.AllowAddModels))
          {
            yield return part;
          }
          
          seenContexts.Add(context);
        }
      }
    }

    /// <summary>
    /// Yields the sheet's existing root part masters in this context, then, if additions are
    /// allowed, the design's root part and its other candidate parts, leaving out parts that are
    /// already masters.
    /// </summary>
    static private IEnumerable<IPart> WalkCandidateRootParts(IEvalContext context, IDrawingSheet sheet, bool allowAddition)
    {
      if (sheet == null)
        yield break;
      if (context == null)
        yield break;

      var contextIsDrawingContext = context == sheet.Context;
      // Contexts other than the sheet's own are only considered when drawing views of external
      // models are enabled.
      if (!contextIsDrawingContext && !IncubatorOptions.DrawingViewsToExternalModels)
        yield break;

      var rootPartMasters = sheet.RootPartMasters;
      foreach (var part in rootPartMasters)
      {
        if (part.Context != context)
          continue;

        yield return part;
      }

      // Additions are offered when multimodel drawings are allowed, or when the sheet has no root
      // part masters yet.
      if (allowAddition && (IncubatorOptions.AllowMultimodelDrawings || rootPartMasters.Count == 0))
      {
        var design = Design.GetDesign(context);
        if (design == null)
          yield break;
        
        var rootPart = design.RootPart;
        // Only the root part is checked with the drawing-context flag; every other part is checked
        // with false.
        if (DrawingViewToolHelper.IsCandidateRootPart(sheet, rootPart, contextIsDrawingContext) &&
            !rootPartMasters.Contains(rootPart))
        {
          yield return rootPart;
        }

        foreach (var part in design.Parts)
        {
          // The root part was handled above and existing masters were already yielded, so both are
          // skipped here.
          if (part == rootPart || rootPartMasters.Contains(part))
            continue;

          if (DrawingViewToolHelper.IsCandidateRootPart(sheet, part, false))
            yield return part;
        }
      }
    }
  }
}
