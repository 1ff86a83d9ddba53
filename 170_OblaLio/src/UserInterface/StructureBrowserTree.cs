/*
 * Deletes the items selected in the structure view as a journaled, replayable command, and
 * provides a browser tree of parts. DeleteSelectedStructureItemsCommand gathers the evaluations
 * behind the selected nodes and lets the scripting API cancel. It then runs each registered delete
 * command filter, deletes what remains and notifies the scripts. Its initializer exposes the same
 * filtered selection. PartStructureBrowserTree caches the root parts, their documents and which
 * roots each root contains. It rebuilds that cache lazily on the first GetSubObjects call after
 * the global part or component change state moves.
 */
using OblaLio.Collections;
using OblaLio.Commands;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
  public class DeleteSelectedStructureItemsCommandInitializer : CommandInitializer, ISketchCommandInitializer, IScripter
  {
    private readonly StructureViewPanel structureView;
    private IInteractionWindow window;

    public DeleteSelectedStructureItemsCommandInitializer(IInteractionWindow window, StructureViewPanel structureView)
    {
      this.structureView = structureView;
      this.window = window;
    }

    public override ICommand GetCommand() 
    {
      return new DeleteSelectedStructureItemsCommand(window, structureView);
    }

    public ICollection<IEvaluation> SelectedEvals()
    {
      // Nodes that are not EvaluationNodeBase are ignored, and each remaining node may contribute
      // several evaluations.
      ICollection<IEvaluation> evals = structureView.TreeView.SelectedNodes.OfType<EvaluationNodeBase>().SelectMany(t => t.GetEvaluationsForDelete()).ToArray();
      // Filters run in sequence, and each one receives the previous filter's output.
      foreach (ICommandFilter f in ApplicationManager.Application.CommandFilters.GetValues(NativeCommand.Delete))
      {
        evals = f.Apply(evals);
      }
      // Unlike Apply, there is no scripting cancel step, and objects that are no longer alive are
      // dropped.
      return evals.GetAliveObjects<IEvaluation>();
    }

    public bool AddToPreScript
    {
      get { return false; }
    }
  }

  public class DeleteSelectedStructureItemsCommand : WindowCommand, ICommand, ICommandReplayable, IJournalCommand
  {
    private readonly StructureViewPanel structureView;

    public DeleteSelectedStructureItemsCommandInitializer Initializer { get; set; }

    public IHasExecutableCommand StartExecutableCommand()
    {
      // Each start creates a new initializer and stores it, so that GetExecutableCommand returns
      // the same one.
      return Initializer = new DeleteSelectedStructureItemsCommandInitializer(Window, structureView);
    }

    public IHasExecutableCommand GetExecutableCommand()
    {
      return Initializer;
    }
    
    public static bool Execute(IInteractionWindow window, StructureViewPanel structureView)
    {
      return Session.Current.ExecuteCommand(new DeleteSelectedStructureItemsCommand(window, structureView));
    }

    public DeleteSelectedStructureItemsCommand(IInteractionWindow window, StructureViewPanel structureView)
      : base(window)
    {
      this.structureView = structureView;
    }

    public string Name
    {
      get { return Commands.DeleteObjectsCommand.CommandName; }
    }

    public void Prepare()
    {
    }

    public void Apply()
    {
      ICollection<IEvaluation> evals = structureView.TreeView.SelectedNodes.OfType<EvaluationNodeBase>().SelectMany(t => t.GetEvaluationsForDelete()).ToArray();

      // When OnObjectDeleting returns true, the method returns before filtering, so nothing is
      // deleted and OnObjectDeleted is not raised.
      if (Commands.Scripting.Helpers.APIHelper.OnObjectDeleting(evals))
        return;

      foreach (ICommandFilter f in ApplicationManager.Application.CommandFilters.GetValues(NativeCommand.Delete))
      {
        evals = f.Apply(evals);
      }

      // If the filters leave nothing, the deletion is skipped, but OnObjectDeleted is still raised
      // with the empty collection.
      if (evals.Count > 0)
      {
        Commands.DeleteSelectedHelper.DeleteSelection(Window, evals);
      }

      Commands.Scripting.Helpers.APIHelper.OnObjectDeleted(evals);
    }

    public void Complete()
    {
    }

    public void Finally(bool succeeded)
    {
    }

    public string Signature
    {
      get { return "apply"; }
    }

    public bool IsJournaledBeforeExecuted
    {
      get { return true; }
    }
  }

  public abstract class PartStructureBrowserTree : StructureBrowserTree<IPart>
  {
    /// <summary>
    /// These three collections are cleared and refilled together during each cache rebuild.
    /// </summary>
    readonly HashSet<IDocument> documents = new HashSet<IDocument>();
    readonly MultiValueDictionary<IPart, IPart> parts = new MultiValueDictionary<IPart, IPart>();
    readonly HashSet<IPart> rootParts = new HashSet<IPart>();

    public override ICollection<IDocument> Documents
    {
      get { return documents.AsReadOnly(); }
    }

    protected abstract IEnumerable<IPart> AllParts { get; }

    protected override ObjectPresenter GetPresenter(IPart tag)
    {
      return new PartPresenter();
    }

    protected override IEnumerable<IPart> GetSubObjects(IPart tag)
    {
      // ClearUpdateFlag sets this flag, so the cache is rebuilt once per state change, and only
      // when it is read.
      if (needUpdateCache)
      {
        needUpdateCache = false;

        documents.Clear();
        rootParts.Clear();
        parts.Clear();

        // Removals go through the modifier m because rootParts is being enumerated, and changing a
        // HashSet during foreach throws.
        rootParts.AddRange(AllParts.GetMasters());
        using (var m = rootParts.GetModifier())
        {
          foreach (var root in rootParts)
          {
            documents.Add(root.Context.Document);
            AddPart(root, root, m);
          }
        }
      }
      // A null tag asks for the top level, which is the remaining root parts.
      if (tag == null)
        return rootParts;

      return parts.GetValues(tag);
    }

    /// <summary>
    /// Walks the component masters of toAdd recursively. Non-root masters are descended into, so
    /// their nested parts are credited to rootPart. A master that is itself a root is recorded
    /// under rootPart and taken out of the top level. For example, if roots A and B exist and A
    /// contains B, then B is listed under A and not at the top.
    /// </summary>
    private void AddPart(IPart rootPart, IPart toAdd, CollectionModifier<IPart> m)
    {
      if (toAdd == null)
        return;

      foreach (var refComp in toAdd.Components)
      {
        var master = ((IPartOcc)refComp.SourceOccurrence).GetMaster<IPart>();
        if (master != null)
        {
          if (!rootParts.Contains(master))
          {
            AddPart(rootPart, master, m);
          }
          else 
          {
            parts.Add(rootPart, master);
            if (m.Contains(master)) m.Remove(master);
          }
        }
      }
    }

    ComponentOrPartCreatedOrDeletedUpdateState globalUpdateState;
    bool needUpdateCache;

    protected override bool NeedsUpdate
    {
      // The cache counts as stale whenever the global state differs from the snapshot taken in
      // ClearUpdateFlag.
      get { return ComponentOrPartCreatedOrDeletedUpdateState.Current != globalUpdateState; }
    }

    protected override void ClearUpdateFlag()
    {
      // Takes a snapshot of the current state and marks the cache for rebuilding on the next
      // GetSubObjects call.
      globalUpdateState = ComponentOrPartCreatedOrDeletedUpdateState.Current;
      needUpdateCache = true;
    }

    public override IPart DefaultSelectedTag
    {
      get { return null; }
    }
  }
}
