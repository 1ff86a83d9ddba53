/*
 * Defines recorded topology-change events and a helper for reporting changes directly. Each event
 * class holds the elements of one change: a face or edge split, merged, deleted, copied or
 * changed, or a body created. Its Apply casts the given tracker to the matching listener interface
 * and replays the change there. Contains tells whether a topology item takes part in the change,
 * and ToString builds text through base-class helpers. TrackerHelper reports a change straight to
 * a tracker. It does nothing when the tracker lacks the listener interface or has that kind of
 * tracking switched off.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// Records one face split into fragments. The fragments are kept as the array returned by
  /// CollectionHelper.ToArray, and Fragments returns that same array.
  /// </summary>
  public class SplitFaceEvent : TrackerEvent
  {
    IFace original;
    IFace[] fragments;

    public SplitFaceEvent(IFace original, ICollection<IFace> fragments)
    {
      this.original = original;
      this.fragments = CollectionHelper.ToArray<IFace>(fragments);
    }

    public IFace Original
    {
      get { return this.original; }
    }

    public ICollection<IFace> Fragments
    {
      get { return this.fragments; }
    }

    /// <summary>
    /// The cast throws InvalidCastException if the tracker does not implement ISplitFaceTracker,
    /// and a null tracker gives a NullReferenceException. Unlike TrackerHelper.OnSplitFace, no
    /// TrackSplitFace flag is checked, so the event must be applied only to trackers that accept
    /// it.
    /// </summary>
    public override void Apply(ITracker tracker)
    {
      ((ISplitFaceTracker)tracker).OnSplitFace(original, fragments);
    }

    public override string ToString()
    {
      return MakeSplitString(base.ToString(), original, fragments);
    }

    /// <summary>
    /// True when item is the original or any fragment. Both are compared by reference, because the
    /// operands are interface types; ContainsInList does the fragment search.
    /// </summary>
    public override bool Contains(ITopology item)
    {
      if (original == item) return true;
      if (ContainsInList(fragments, item)) return true;
      return false;
    }
  }

  /// <summary>
  /// Edge counterpart of SplitFaceEvent, replayed through ISplitEdgeTracker.OnSplitEdge under the
  /// same cast rule.
  /// </summary>
  public class SplitEdgeEvent : TrackerEvent
  {
    IEdge original;
    IEdge[] fragments;

    public SplitEdgeEvent(IEdge original, ICollection<IEdge> fragments)
    {
      this.original = original;
      this.fragments = CollectionHelper.ToArray<IEdge>(fragments);
    }

    public IEdge Original
    {
      get { return this.original; }
    }

    public ICollection<IEdge> Fragments
    {
      get { return this.fragments; }
    }

    public override void Apply(ITracker tracker)
    {
      ((ISplitEdgeTracker)tracker).OnSplitEdge(original, fragments);
    }

    public override string ToString()
    {
      return MakeSplitString(base.ToString(), original, fragments);
    }

    public override bool Contains(ITopology item)
    {
      if (original == item) return true;
      if (ContainsInList(fragments, item)) return true;
      return false;
    }
  }

  /// <summary>
  /// Records several faces merged into one result face.
  /// </summary>
  public class MergeFaceEvent : TrackerEvent
  {
    IFace[] consumed;
    IFace result;
    public IFace Result
    {
      get { return result; }
    }

    /// <summary>
    /// Returns CollectionHelper.ToList of the stored array on every read, whereas Apply hands the
    /// listener the stored array itself.
    /// </summary>
    public ICollection<IFace> Consumed
    {
      get { return CollectionHelper.ToList<IFace>(consumed); }
    }

    public MergeFaceEvent(ICollection<IFace> consumed, IFace result)
    {
      this.consumed = CollectionHelper.ToArray<IFace>(consumed);
      this.result = result;
    }

    public override void Apply(ITracker tracker)
    {
      ((IMergeFaceTracker)tracker).OnMergeFace(consumed, result);
    }

    public override string ToString()
    {
      return MakeMergedString<IFace>(base.ToString(), consumed, result);
    }

    /// <summary>
    /// Checks the result face first, then searches the consumed faces with ContainsInList.
    /// </summary>
    public override bool Contains(ITopology item)
    {
      if (result == item) return true;
      if (ContainsInList(consumed, item)) return true;
      return false;
    }
  }

  /// <summary>
  /// Edge counterpart of MergeFaceEvent, with the same Consumed, Apply and Contains behaviour for
  /// edges.
  /// </summary>
  public class MergeEdgeEvent : TrackerEvent
  {
    IEdge[] consumed;
    IEdge result;
    public IEdge Result
    {
      get { return result; }
    }

    public ICollection<IEdge> Consumed
    {
      get { return CollectionHelper.ToList<IEdge>(consumed); }
    }

    public MergeEdgeEvent(ICollection<IEdge> consumed, IEdge result)
    {
      this.consumed = CollectionHelper.ToArray<IEdge>(consumed);
      this.result = result;
    }

    public override void Apply(ITracker tracker)
    {
      ((IMergeEdgeTracker)tracker).OnMergeEdge(consumed, result);
    }

    public override string ToString()
    {
      return MakeMergedString<IEdge>(base.ToString(), consumed, result);
    }

    public override bool Contains(ITopology item)
    {
      if (result == item) return true;
      if (ContainsInList(consumed, item)) return true;
      return false;
    }
  }


  /// <summary>
  /// Each Track method reports whether a tracker both implements the listener interface for one
  /// kind of change and has that tracking flag on. The matching On method forwards the change only
  /// under that same test, so a null tracker, or one without the interface, is ignored instead of
  /// throwing. This differs from the event classes' Apply methods, which cast unconditionally.
  /// </summary>
  public static class TrackerHelper
  {
    /// <summary>
    /// Example: for a null tracker the as-cast yields null, so the method returns false and
    /// TrackCreateFace is never read.
    /// </summary>
    public static bool TrackCreateFace(ITracker tracker)
    {
      ICreateFaceTracker faceTracker = tracker as ICreateFaceTracker;
      return faceTracker != null && faceTracker.TrackCreateFace;
    }

    /// <summary>
    /// Repeats the TrackCreateFace test inline rather than calling it, so the tracker is cast once
    /// per call.
    /// </summary>
    public static void OnCreateFace(ITracker tracker, IFace face)
    {
      ICreateFaceTracker faceTracker = tracker as ICreateFaceTracker;
      if (faceTracker == null || !faceTracker.TrackCreateFace)
        return;
      faceTracker.OnCreateFace(face);
    }

    public static bool TrackDeleteFace(ITracker tracker)
    {
      IDeleteFaceTracker faceTracker = tracker as IDeleteFaceTracker;
      return faceTracker != null && faceTracker.TrackDeleteFace;
    }

    public static void OnDeleteFace(ITracker tracker, IFace face)
    {
      IDeleteFaceTracker faceTracker = tracker as IDeleteFaceTracker;
      if (faceTracker == null || !faceTracker.TrackDeleteFace)
        return;
      faceTracker.OnDeleteFace(face);
    }

    public static bool TrackSplitFace(ITracker tracker)
    {
      ISplitFaceTracker faceTracker = tracker as ISplitFaceTracker;
      return faceTracker != null && faceTracker.TrackSplitFace;
    }

    /// <summary>
    /// Passes the caller's fragments collection on unchanged, while SplitFaceEvent stores the
    /// result of CollectionHelper.ToArray instead.
    /// </summary>
    public static void OnSplitFace(ITracker tracker, IFace face, ICollection<IFace> fragments)
    {
      ISplitFaceTracker faceTracker = tracker as ISplitFaceTracker;
      if (faceTracker == null || !faceTracker.TrackSplitFace)
        return;
      faceTracker.OnSplitFace(face, fragments);
    }

    public static bool TrackMergeFace(ITracker tracker)
    {
      IMergeFaceTracker faceTracker = tracker as IMergeFaceTracker;
      return faceTracker != null && faceTracker.TrackMergeFace;
    }

    /// <summary>
    /// The consumed collection and result are forwarded in that order, matching the parameter order
    /// of IMergeFaceTracker.OnMergeFace used by MergeFaceEvent.Apply.
    /// </summary>
    public static void OnMergeFace(ITracker tracker, ICollection<IFace> consumed, IFace result)
    {
      IMergeFaceTracker faceTracker = tracker as IMergeFaceTracker;
      if (faceTracker == null || !faceTracker.TrackMergeFace)
        return;
      faceTracker.OnMergeFace(consumed, result);
    }

    public static bool TrackCopyFace(ITracker tracker)
    {
      ICopyFaceTracker faceTracker = tracker as ICopyFaceTracker;
      return faceTracker != null && faceTracker.TrackCopyFace;
    }

    /// <summary>
    /// Argument order is source first, copy second, the same order CopyFaceEvent.Apply uses.
    /// </summary>
    public static void OnCopyFace(ITracker tracker, IFace oldFace, IFace newFace)
    {
      ICopyFaceTracker faceTracker = tracker as ICopyFaceTracker;
      if (faceTracker == null || !faceTracker.TrackCopyFace)
        return;
      faceTracker.OnCopyFace(oldFace, newFace);
    }

    public static bool TrackChangeFace(ITracker tracker)
    {
      IChangeFaceTracker faceTracker = tracker as IChangeFaceTracker;
      return faceTracker != null && faceTracker.TrackChangeFace;
    }

    public static void OnChangeFace(ITracker tracker, IFace face)
    {
      IChangeFaceTracker faceTracker = tracker as IChangeFaceTracker;
      if (faceTracker == null || !faceTracker.TrackChangeFace)
        return;
      faceTracker.OnChangeFace(face);
    }

    public static bool TrackCreateEdge(ITracker tracker)
    {
      ICreateEdgeTracker edgeTracker = tracker as ICreateEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackCreateEdge;
    }

    public static void OnCreateEdge(ITracker tracker, IEdge edge)
    {
      ICreateEdgeTracker edgeTracker = tracker as ICreateEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackCreateEdge)
        return;
      edgeTracker.OnCreateEdge(edge);
    }

    public static bool TrackDeleteEdge(ITracker tracker)
    {
      IDeleteEdgeTracker edgeTracker = tracker as IDeleteEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackDeleteEdge;
    }

    public static void OnDeleteEdge(ITracker tracker, IEdge edge)
    {
      IDeleteEdgeTracker edgeTracker = tracker as IDeleteEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackDeleteEdge)
        return;
      edgeTracker.OnDeleteEdge(edge);
    }

    public static bool TrackSplitEdge(ITracker tracker)
    {
      ISplitEdgeTracker edgeTracker = tracker as ISplitEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackSplitEdge;
    }

    /// <summary>
    /// Edge version of OnSplitFace. It is gated by TrackSplitEdge only, so face-split tracking has
    /// no effect here.
    /// </summary>
    public static void OnSplitEdge(ITracker tracker, IEdge edge, ICollection<IEdge> fragments)
    {
      ISplitEdgeTracker edgeTracker = tracker as ISplitEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackSplitEdge)
        return;
      edgeTracker.OnSplitEdge(edge, fragments);
    }

    public static bool TrackMergeEdge(ITracker tracker)
    {
      IMergeEdgeTracker edgeTracker = tracker as IMergeEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackMergeEdge;
    }

    public static void OnMergeEdge(ITracker tracker, ICollection<IEdge> consumed, IEdge result)
    {
      IMergeEdgeTracker edgeTracker = tracker as IMergeEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackMergeEdge)
        return;
      edgeTracker.OnMergeEdge(consumed, result);
    }

    public static bool TrackCopyEdge(ITracker tracker)
    {
      ICopyEdgeTracker edgeTracker = tracker as ICopyEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackCopyEdge;
    }

    public static void OnCopyEdge(ITracker tracker, IEdge oldEdge, IEdge newEdge)
    {
      ICopyEdgeTracker edgeTracker = tracker as ICopyEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackCopyEdge)
        return;
      edgeTracker.OnCopyEdge(oldEdge, newEdge);
    }

    public static bool TrackChangeEdge(ITracker tracker)
    {
      IChangeEdgeTracker edgeTracker = tracker as IChangeEdgeTracker;
      return edgeTracker != null && edgeTracker.TrackChangeEdge;
    }

    public static void OnChangeEdge(ITracker tracker, IEdge edge)
    {
      IChangeEdgeTracker edgeTracker = tracker as IChangeEdgeTracker;
      if (edgeTracker == null || !edgeTracker.TrackChangeEdge)
        return;
      edgeTracker.OnChangeEdge(edge);
    }

    /// <summary>
    /// Body creation is the only body-level change this class can test or report.
    /// </summary>
    public static bool TrackCreateBody(ITracker tracker)
    {
      ICreateBodyTracker bodyTracker = tracker as ICreateBodyTracker;
      return bodyTracker != null && bodyTracker.TrackCreateBody;
    }

    /// <summary>
    /// Forwards the body only when the tracker implements ICreateBodyTracker and TrackCreateBody is
    /// true.
    /// </summary>
    public static void OnCreateBody(ITracker tracker, IBody body)
    {
      ICreateBodyTracker bodyTracker = tracker as ICreateBodyTracker;
      if (bodyTracker == null || !bodyTracker.TrackCreateBody)
        return;
      bodyTracker.OnCreateBody(body);
    }
  }

  /// <summary>
  /// Records deletion of a single face. Contains matches only that face, by reference.
  /// </summary>
  public class DeleteFaceEvent : TrackerEvent
  {
    IFace face;

    public DeleteFaceEvent(IFace face)
    {
      this.face = face;
    }

    /// <summary>
    /// Same cast rule as the other events: a tracker that does not implement IDeleteFaceTracker
    /// makes this throw.
    /// </summary>
    public override void Apply(ITracker tracker)
    {
      ((IDeleteFaceTracker)tracker).OnDeleteFace(face);
    }

    public override string ToString()
    {
      return AddItemToString(base.ToString(), face);
    }

    public override bool Contains(ITopology item)
    {
      return face == item;
    }
  }

  /// <summary>
  /// Edge counterpart of DeleteFaceEvent, replayed through IDeleteEdgeTracker.
  /// </summary>
  public class DeleteEdgeEvent : TrackerEvent
  {
    IEdge edge;

    public DeleteEdgeEvent(IEdge edge)
    {
      this.edge = edge;
    }

    public override void Apply(ITracker tracker)
    {
      ((IDeleteEdgeTracker)tracker).OnDeleteEdge(edge);
    }

    public override string ToString()
    {
      return AddItemToString(base.ToString(), edge);
    }

    public override bool Contains(ITopology item)
    {
      return edge == item;
    }
  }

  /// <summary>
  /// Records a face copied from oldFace to newFace.
  /// </summary>
  public class CopyFaceEvent : TrackerEvent
  {
    IFace oldFace;
    IFace newFace;

    public CopyFaceEvent(IFace oldFace, IFace newFace)
    {
      this.oldFace = oldFace;
      this.newFace = newFace;
    }

    public override void Apply(ITracker tracker)
    {
      ((ICopyFaceTracker)tracker).OnCopyFace(oldFace, newFace);
    }

    public override string ToString()
    {
      return AddOldAndNewToString(base.ToString(), oldFace, newFace);
    }

    /// <summary>
    /// True for either the source face or the copy, so a search for either one finds this event.
    /// </summary>
    public override bool Contains(ITopology item)
    {
      return oldFace == item || newFace == item;
    }
  }

  /// <summary>
  /// Edge counterpart of CopyFaceEvent. Contains matches either the source edge or the copy.
  /// </summary>
  public class CopyEdgeEvent : TrackerEvent
  {
    IEdge oldEdge;
    IEdge newEdge;

    public CopyEdgeEvent(IEdge oldEdge, IEdge newEdge)
    {
      this.oldEdge = oldEdge;
      this.newEdge = newEdge;
    }

    public override void Apply(ITracker tracker)
    {
      ((ICopyEdgeTracker)tracker).OnCopyEdge(oldEdge, newEdge);
    }

    /// <summary>
    /// AddOldAndNewToString receives the source edge before the copy, so the text lists them in
    /// that order.
    /// </summary>
    public override string ToString()
    {
      return AddOldAndNewToString(base.ToString(), oldEdge, newEdge);
    }

    public override bool Contains(ITopology item)
    {
      return oldEdge == item || newEdge == item;
    }
  }

  /// <summary>
  /// Records that one edge was modified, holding only that edge and exposing no property for it.
  /// </summary>
  public class ChangeEdgeEvent : TrackerEvent
  {
    IEdge changedEdge;

    public ChangeEdgeEvent(IEdge changedEdge)
    {
      this.changedEdge = changedEdge;
    }

    public override void Apply(ITracker tracker)
    {
      ((IChangeEdgeTracker)tracker).OnChangeEdge(changedEdge);
    }

    public override string ToString()
    {
      return AddItemToString(base.ToString(), changedEdge);
    }

    public override bool Contains(ITopology item)
    {
      return changedEdge == item;
    }
  }

  /// <summary>
  /// Face counterpart of ChangeEdgeEvent, replayed through IChangeFaceTracker.
  /// </summary>
  public class ChangeFaceEvent : TrackerEvent
  {
    IFace changedFace;

    public ChangeFaceEvent(IFace changedFace)
    {
      this.changedFace = changedFace;
    }

    public override void Apply(ITracker tracker)
    {
      ((IChangeFaceTracker)tracker).OnChangeFace(changedFace);
    }

    public override string ToString()
    {
      return AddItemToString(base.ToString(), changedFace);
    }

    public override bool Contains(ITopology item)
    {
      return changedFace == item;
    }
  }

  /// <summary>
  /// Records creation of one body. Body is its only public member besides the TrackerEvent
  /// overrides.
  /// </summary>
  public class CreateBodyEvent : TrackerEvent
  {
    IBody body;

    public CreateBodyEvent(IBody body)
    {
      this.body = body;
    }

    public IBody Body
    {
      get { return body; }
    }

    /// <summary>
    /// The tracker must implement ICreateBodyTracker or the cast throws. TrackCreateBody is not
    /// consulted, unlike TrackerHelper.OnCreateBody.
    /// </summary>
    public override void Apply(ITracker tracker)
    {
      ((ICreateBodyTracker)tracker).OnCreateBody(body);
    }

    public override string ToString()
    {
      return AddItemToString(base.ToString(), body);
    }

    /// <summary>
    /// Compares the stored body with item by reference.
    /// </summary>
    public override bool Contains(ITopology item)
    {
      return body == item;
    }
  }
}
