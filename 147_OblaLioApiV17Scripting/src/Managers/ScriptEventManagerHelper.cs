/*
 * Keeps one document-wide pair of object trackers, one for datums and one for evaluations, in
 * static fields, and turns their change lists into read-only Added, Deleted and Changed snapshots.
 * Starting the trackers replaces any previous pair and document, and each query asks its tracker
 * for changes into fresh lists. Before any start, a query returns three empty collections.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using OblaLio.Api.V17.Scripting;

namespace OblaLio.Api.V17.Scripting.Managers
{
  internal class ScriptManagerDatumChanges
  {
    public ReadOnlyCollection<IDatum> Added { get; private set; }
    public ReadOnlyCollection<IDatum> Deleted { get; private set; }
    public ReadOnlyCollection<IDatum> Changed { get; private set; }

    /// <summary>
    /// ReadOnlyCollection wraps the given lists rather than copying them, so later changes to those
    /// lists show through, and a null list makes the constructor throw ArgumentNullException.
    /// </summary>
    public ScriptManagerDatumChanges(IList<IDatum> added, IList<IDatum> deleted, IList<IDatum> changed)
    {
      Added = new ReadOnlyCollection<IDatum>(added);
      Deleted = new ReadOnlyCollection<IDatum>(deleted);
      Changed = new ReadOnlyCollection<IDatum>(changed);
    }
  }

  internal class ScriptManagerEvaluationChanges<TEvaluation> where TEvaluation : class, IEvaluation
  {
    public ReadOnlyCollection<TEvaluation> Added { get; private set; }
    public ReadOnlyCollection<TEvaluation> Deleted { get; private set; }
    public ReadOnlyCollection<TEvaluation> Changed { get; private set; }

    public ScriptManagerEvaluationChanges(IList<TEvaluation> added, IList<TEvaluation> deleted, IList<TEvaluation> changed)
    {
      Added = new ReadOnlyCollection<TEvaluation>(added);
      Deleted = new ReadOnlyCollection<TEvaluation>(deleted);
      Changed = new ReadOnlyCollection<TEvaluation>(changed);
    }
  }


  internal static class ScriptManagerObjectTrackerHelper
  {
    private static ObjectTracker<IDatum> datumTracker;
    private static ObjectTracker<IEvaluation> evaluationTracker;

    private static IDocument _doc;

    /// <summary>
    /// Called from the ScriptEventManager constructor; Initialize runs right after each tracker is
    /// built, before any GetChanges call.
    /// </summary>
    public static void ScriptManagerStartObjectTrackers(IDocument doc)
    {
      _doc = doc;
      datumTracker = new ObjectTracker<IDatum>(doc);
      datumTracker.Initialize();

      evaluationTracker = new ObjectTracker<IEvaluation>(doc);
      evaluationTracker.Initialize();
    }

    public static ScriptManagerDatumChanges ScriptManagerGetChangedDatumFromTracker()
    {
      var datumAdded = new List<IDatum>();
      var datumDeleted = new List<IDatum>();
      var datumChanged = new List<IDatum>();

      // A null tracker means the trackers were never started; the empty lists still produce a
      // valid result.
      if(datumTracker != null)
        datumTracker.GetChanges(datumAdded, datumDeleted, datumChanged);

      return new ScriptManagerDatumChanges(datumAdded, datumDeleted, datumChanged);
    }

    public static ScriptManagerEvaluationChanges<IEvaluation> ScriptManagerGetChangedEvaluationsFromTracker()
    {
      var evalAdded = new List<IEvaluation>();
      var evalDeleted = new List<IEvaluation>();
      var evalChanged = new List<IEvaluation>();
      if(evaluationTracker != null)
        evaluationTracker.GetChanges(evalAdded, evalDeleted, evalChanged);

      return new ScriptManagerEvaluationChanges<IEvaluation>(evalAdded, evalDeleted, evalChanged);
    }
  }
}
