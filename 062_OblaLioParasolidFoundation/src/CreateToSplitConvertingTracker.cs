/*
 * Buffers tracker events and, on Flush, turns the creation of edges and faces registered as
 * synthetic fragments of an original into one split event on that original, replaying all other
 * events unchanged to the wrapped tracker. AddSyntheticSplit records fragment-to-original pairs,
 * and several fragments may share an original. Flush first resolves each registered fragment
 * through the buffered split events, then replays the buffer in order, and finally clears both the
 * buffer and the registrations.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.ParasolidFoundation
{
  public class CreateToSplitConvertingTracker: BufferedTracker
  {
    /// <summary>
    /// Keyed by fragment with the original as value; GetKeys(original) returns every fragment
    /// registered for that original.
    /// </summary>
    private readonly TwoWayDictionary<IEdge, IEdge> edgeFragmentsToOriginals = new TwoWayDictionary<IEdge, IEdge>(TwoWayDictionaryType.List);
    private readonly TwoWayDictionary<IFace, IFace> faceFragmentsToOriginals = new TwoWayDictionary<IFace, IFace>(TwoWayDictionaryType.List);

    public CreateToSplitConvertingTracker(ITracker tracker): base(tracker)
    {
    }

    public void AddSyntheticSplit(IEdge original, IEdge fragment)
    {
      edgeFragmentsToOriginals.Add(fragment, original);
    }
    public void AddSyntheticSplit(IFace original, IFace fragment)
    {
      faceFragmentsToOriginals.Add(fragment, original);
    }

    public override void Flush()
    {
      int edgeKeyCount = edgeFragmentsToOriginals.KeyCount;
      int faceKeyCount = faceFragmentsToOriginals.KeyCount;
      // With nothing registered, no event needs rewriting, so the base flush passes the buffer on
      // as is.
      if (edgeKeyCount < 1 && faceKeyCount < 1)
      {
        base.Flush();
        return;
      }

      // Maps each fragment of a buffered split event to the entity that was split, so a registered
      // fragment can be traced back to what the buffer actually created.
      var edgeSplitToMerged = new Dictionary<IEdge, IEdge>();
      var faceSplitToMerged = new Dictionary<IFace, IFace>();
      foreach (TrackerEvent e in TrackerEvents)
      {
        if (edgeKeyCount > 0) {
          SplitEdgeEvent evt = e as SplitEdgeEvent;
          if (evt != null)
          {
            IEdge split = evt.Original;
            foreach (IEdge fragment in evt.Fragments)
            {
              edgeSplitToMerged[fragment] = split;
            }
          }
        }
        if (faceKeyCount > 0) {
          SplitFaceEvent evt = e as SplitFaceEvent;
          if (evt != null)
          {
            IFace split = evt.Original;
            foreach (IFace fragment in evt.Fragments)
            {
              faceSplitToMerged[fragment] = split;
            }
          }
        }
      }

      var mergedEdgeFragmentsToOriginals =
        new TwoWayDictionary<IEdge, IEdge>(TwoWayDictionaryType.List);
      var mergedFaceFragmentsToOriginals =
        new TwoWayDictionary<IFace, IFace>(TwoWayDictionaryType.List);
      foreach (IEdge original in edgeFragmentsToOriginals.UniqueValues)
      {
        foreach (IEdge fragment in edgeFragmentsToOriginals.GetKeys(original))
        {
          // Climbs the split ancestry. If the buffer split A into {B, C} and B was registered for
          // original O, B resolves to A and (A, O) is recorded, so the create event for A becomes
          // the split of O.
          IEdge edgeMergeS = fragment;
          IEdge next;
          while (edgeSplitToMerged.TryGetValue(
            edgeMergeS, out next)) {
            edgeMergeS = next;
          }
          mergedEdgeFragmentsToOriginals.Add(edgeMergeS, original);
        }
      }
      foreach (IFace original in faceFragmentsToOriginals.UniqueValues)
      {
        foreach (IFace fragment in faceFragmentsToOriginals.GetKeys(original))
        {
          IFace faceMergeS = fragment;
          IFace n;
          while (faceSplitToMerged.TryGetValue(
            faceMergeS, out n)) {
            faceMergeS = n;
          }
          mergedFaceFragmentsToOriginals.Add(faceMergeS, original);
        }
      }

      // Originals already reported, so each original yields one split event even when several of
      // its fragments have create events.
      var doneEdgeOriginals =  new Set<IEdge>(edgeKeyCount);
      var doneFaceOriginals =  new Set<IFace>(faceKeyCount);
      foreach (TrackerEvent e in TrackerEvents)
      {
        bool reapply = true;
        CreateFaceEvent evtCreateFace = e as CreateFaceEvent;
        if (evtCreateFace != null)
        {
          reapply = ApplyEventAsSplit(evtCreateFace.Face,
            mergedFaceFragmentsToOriginals, doneFaceOriginals);
        }
        CreateEdgeEvent evtCreateEdge = e as CreateEdgeEvent;
        if (evtCreateEdge != null)
        {
          reapply = ApplyEventAsSplit(evtCreateEdge.Edge,
            mergedEdgeFragmentsToOriginals, doneEdgeOriginals);
        }
        // Unmatched events, including every non-create event, go to the wrapped tracker in
        // buffered order.
        if (reapply) {
          e.Apply(OriginalTracker);
        }
      }

      // Registrations are cleared with the buffer, so each Flush applies only the splits added
      // since the previous one.
      ClearEvents();
      edgeFragmentsToOriginals.Clear();
      faceFragmentsToOriginals.Clear();
    }

    private bool ApplyEventAsSplit(
      IEdge created,
      TwoWayDictionary<IEdge, IEdge> fragmentsToOriginals,
      Set<IEdge> doneOriginals)
    {
      IEdge original;
      // A matched create is always swallowed; the split is sent only for the first fragment of
      // that original to appear, and it lists all of that original's fragments at once.
      if (fragmentsToOriginals.TryGetValue(created, out original)) {
        if (! doneOriginals.Contains(original)) {
          ICollection<IEdge> fragments = fragmentsToOriginals.GetKeys(original);
          TrackerHelper.OnSplitEdge(OriginalTracker, original, fragments);
          doneOriginals.Add(original);
        }
        return false;
      }
      return true;
    }
    private bool ApplyEventAsSplit(
      IFace created,
      TwoWayDictionary<IFace, IFace> fragmentsToOriginals,
      Set<IFace> doneOriginals)
    {
      IFace original;
      if (fragmentsToOriginals.TryGetValue(created, out original)) {
        if (! doneOriginals.Contains(original)) {
          TrackerHelper.OnSplitFace(OriginalTracker,
            original, fragmentsToOriginals.GetKeys(original));
          doneOriginals.Add(original);
        }
        return false;
      }
      return true;
    }
  }
}
