/*
 * Takes a baseline snapshot of the evaluations in a document and its related documents, mapping
 * each master evaluation to its UpdateState object, and later compares a fresh snapshot against it
 * to sort evaluations into added, deleted and changed. The baseline is taken at construction and
 * again on Reset. Each part is walked recursively through its children, skipping implicit
 * evaluations and stopping at nominal edges and faces. Keys are matched with EvalComparer, and a
 * change is detected when the UpdateState reference differs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Scripting;
using OblaLio.UserInterface;

namespace OblaLio.Commands.Script
{
  public class ScriptObjectTracker<TEvaluation> : IScriptObjectTracker<TEvaluation>, IScriptObjectTrackerBase where TEvaluation : class, IEvaluation
  {
    /// <summary>
    /// Related documents come first and the document itself is appended last; this list fixes the
    /// order in which documents are compared.
    /// </summary>
    private readonly IList<RuntimeDocumentKey> _docs;
    /// <summary>
    /// Collects every part seen in a snapshot; with ignoreNewParts set, only these parts are
    /// walked, so parts that appear after the baseline are left out.
    /// </summary>
    private readonly HashSet<IPart> _trackedParts = new HashSet<IPart>();
    private Dictionary<RuntimeDocumentKey, Dictionary<TEvaluation, IUpdateState>> _trackedObjects;
    public ScriptObjectTracker(IDocument document = null)
    {
      // Falls back to the document of the active view; if there is none, _docs stays empty and
      // GetChanges reports nothing.
      var doc = document ?? InteractionWindow.ActiveWindow?.ActiveView?.Document;
      _docs = doc == null
        ? new List<RuntimeDocumentKey>()
        : new List<RuntimeDocumentKey>(UndoManagerBase.Instance.RelatedDocuments(doc).Select(d => d.RuntimeKey));
      if (doc != null)
        _docs.Add(doc.RuntimeKey);

      Initialize();
    }

    public IProgenitorInfo Progenitors { get; set; }
    public ICollection<IEvaluation> CreatedOverride { get; set; }

    public void GetChanges(ICollection<TEvaluation> added,
      ICollection<TEvaluation> deleted,
      ICollection<TEvaluation> changed,
      bool ignoreNewParts = false)
    {

      if (_trackedObjects == null) return;
      added.Clear();
      deleted.Clear();
      changed.Clear();

      // A non-empty CreatedOverride replaces the diff entirely: only its items of type TEvaluation
      // go to added, and deleted and changed stay empty.
      if (CreatedOverride != null && CreatedOverride.Count > 0)
      {
        foreach (var created in CreatedOverride.OfType<TEvaluation>())
          added.Add(created);
        return;
      }

      var currentStates = GetCurrentStates(ignoreNewParts);
      foreach (var docKey in _docs)
      {
        // A document that is missing from either snapshot is skipped, so its evaluations are not
        // reported as deleted.
        if (!currentStates.TryGetValue(docKey, out var curr) ||
            !_trackedObjects.TryGetValue(docKey, out var old)) continue;
        CompareStates(curr, old, added, deleted, changed);
      }
    }

    public void Reset()
    {
      Progenitors = null;
      Initialize();
    }

    private static void CompareStates(Dictionary<TEvaluation, IUpdateState> current,
      Dictionary<TEvaluation, IUpdateState> old,
      ICollection<TEvaluation> added,
      ICollection<TEvaluation> deleted,
      ICollection<TEvaluation> changed)
    {

      foreach (var pair in current)
      {
        // Evaluations marked IIgnoreHistoryTrack are skipped both here and in the deleted pass
        // below.
        if (pair.Key is IIgnoreHistoryTrack) continue;
        if (old.TryGetValue(pair.Key, out var oldState))
        {
          // States are compared by reference, so an evaluation counts as changed only when it now
          // holds a different state object.
          if (!ReferenceEquals(oldState, pair.Value))
            changed.Add(pair.Key);
        }
        else
        {
          added.Add(pair.Key);
        }
      }
      foreach (var key in old.Keys.Where(key => !(key is IIgnoreHistoryTrack) && !current.ContainsKey(key)))
        deleted.Add(key);
    }

    private static bool ShouldTrack(TEvaluation eval)
    {
      return !eval.IsImplicit;
    }

    private static void WalkPartObjects(Dictionary<TEvaluation, IUpdateState> trackedObjects,
      IEnumerable<TEvaluation> objList)
    {
      foreach (var eval in objList)
      {
        if (eval == null || !ShouldTrack(eval)) continue;
        // Masters are used as keys, so several occurrences of one master collapse into a single
        // entry.
        var masterKey = eval.GetMaster();
        // A master that is already present also stops the recursion, so shared children are not
        // walked twice.
        if (trackedObjects.ContainsKey(masterKey)) continue;
        trackedObjects.Add(masterKey, masterKey.UpdateState);
        // Edges and faces are treated as leaves, and their children are never walked.
        if (eval is INominalEdge || eval is INominalFace)
          continue;
        WalkPartObjects(trackedObjects, masterKey.GetChildren<TEvaluation>());
      }
    }

    private Dictionary<RuntimeDocumentKey, Dictionary<TEvaluation, IUpdateState>> GetCurrentStates(
      bool ignoreNewParts = false)
    {

      var trackedParts = new Dictionary<RuntimeDocumentKey, Dictionary<TEvaluation, IUpdateState>>();
      foreach (var docKey in _docs)
      {
        var doc = DocManager.Instance.GetDocumentByRuntimeKey(docKey);
        if (doc == null) continue;
        var parts = Design.GetDesign(DocManager.Instance.GetContext(doc)).Parts.Where(p => !(p is IRedlinePart));
        var objs = new Dictionary<TEvaluation, IUpdateState>(new EvalComparer<TEvaluation>());
        foreach (var part in parts)
        {
          // Without ignoreNewParts every part is walked and registered, which is how the baseline
          // fills _trackedParts.
          if (!ignoreNewParts || _trackedParts.Contains(part))
          {
            _trackedParts.Add(part);
            // A part that is not a TEvaluation becomes a null entry, which WalkPartObjects skips.
            WalkPartObjects(objs, ListHelper.List(part as TEvaluation));
          }
        }
        trackedParts[doc.RuntimeKey] = objs;
      }
      return trackedParts;
    }

    private void Initialize()
    {
      // Cleared first so that the part set reflects only the new baseline.
      _trackedParts.Clear();
      _trackedObjects = GetCurrentStates();
    }

    /// <summary>
    /// Two evaluations are equal when Equals holds, or when both are non-implicit non-occurrences
    /// with the same Id, neither is deleted, and they share a definition document. Implicit
    /// evaluations and occurrences match only through Equals.
    /// </summary>
    public class EvalComparer<T> : IEqualityComparer<T>
    {
      public bool Equals(T objX, T objY)
      {
        var x = objX as IEvaluation;
        var y = objY as IEvaluation;

        if (x == null || y == null) return false;

        if (x.Equals(y))
          return true;

        if (x.IsImplicit || y.IsImplicit)
          return false;

        if (x is IOccurrence) return false;
        if (y is IOccurrence) return false;

        if (x.IsImplicit || y.IsImplicit)
          return false;

        if (!Equals(x.Id, y.Id)) return false;

        if (x.IsDeleted || y.IsDeleted) return false;

        return x.Definition.Document == y.Definition.Document;
      }

      public int GetHashCode(T obj)
      {
        var eval = obj as IEvaluation;
        if (eval == null) return 0;
        // Non-implicit evaluations hash by Id, which matches the Id test in Equals; occurrences of
        // a non-implicit master hash by the master's Id.
        if (eval is IOccurrence occ)
        {
          if (occ.Master.IsImplicit)
            return eval.GetHashCode();

          return occ.Master.Id.GetHashCode();
        }

        return eval.IsImplicit ? eval.GetHashCode() : eval.Id.GetHashCode();
      }
    }
  }
}
