/*
 * Reports whether a modeler operation changed one given solid body by listening to its face and
 * edge events. Start takes a snapshot of the body's current faces and edges. Create, change, merge
 * and copy events set the flag when the surviving item belongs to the tracked body. Delete and
 * split events instead look the item up in the snapshot. Once the flag is set, every handler
 * returns early, and Cancel clears both the flag and the snapshot so the tracker can be started
 * again.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public class BodyChangedTracker : IFullFaceAndEdgeTracker
  {
    /// <summary>
    /// Because this field is static, setting it makes Modified true for every instance, whatever
    /// events arrive.
    /// </summary>
    public static bool DebugAlwaysReturnTrue = false;

    private ISolidBody bodyToTrack;
    private bool modified;
    /// <summary>
    /// These are filled only by Start, so delete and split events are never counted unless Start
    /// ran before them.
    /// </summary>
    private Set<IFace> originalFaces = new Set<IFace>();
    private Set<IEdge> originalEdges = new Set<IEdge>();

    public BodyChangedTracker(ISolidBody bodyToTrack)
    {
      this.bodyToTrack = bodyToTrack;
    }

    public bool Modified => modified || DebugAlwaysReturnTrue;

    /// <summary>
    /// The flag is cleared only by Cancel, so once any event sets it, all later events are skipped.
    /// </summary>
    private bool ShouldCheckIfBodyModified => !modified;

    /// <summary>
    /// Both operands are interface-typed, so this is a reference comparison; events for items on
    /// any other body leave the flag alone.
    /// </summary>
    private void AddModifiedBody(IBody body)
    {
      if (!ShouldCheckIfBodyModified) return;
      if (body == bodyToTrack)
      {
        modified = true;
      }
    }

    private bool ValidTopologyItem(ITopology item)
    {
      return item != null && !item.IsDeleted;
    }

    #region ITracker Members

    public bool WantRawEvents => false;

    public void Start(IModeler modeler)
    {
      originalEdges.AddRange(bodyToTrack.Edges);
      originalFaces.AddRange(bodyToTrack.Faces);
    }

    public void Stop(IModeler modeler) {}

    /// <summary>
    /// This returns the tracker to its state before Start; Start must be called again before the
    /// tracker is reused.
    /// </summary>
    public void Cancel()
    {
      modified = false;
      originalEdges.Clear();
      originalFaces.Clear();
    }

    #endregion

    #region IChangeFaceTracker Members

    public bool TrackChangeFace => true;

    public void OnChangeFace(IFace face)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(face))
        AddModifiedBody(face.Body);
    }

    #endregion

    #region ICreateFaceTracker Members

    public bool TrackCreateFace => true;

    public void OnCreateFace(IFace face)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(face))
        AddModifiedBody(face.Body);
    }

    #endregion

    #region IDeleteFaceTracker Members

    public bool TrackDeleteFace => true;

    /// <summary>
    /// A deleted face would fail ValidTopologyItem, so a deletion is matched against the Start
    /// snapshot instead of by body.
    /// </summary>
    public void OnDeleteFace(IFace face)
    {
      if (ShouldCheckIfBodyModified && originalFaces.Contains(face))
        modified = true;
    }

    #endregion

    #region ISplitFaceTracker Members

    public bool TrackSplitFace => true;

    /// <summary>
    /// The split counts only if the original face was present at Start; the fragments are not
    /// examined.
    /// </summary>
    public void OnSplitFace(IFace original, ICollection<IFace> fragments)
    {
      if (ShouldCheckIfBodyModified && originalFaces.Contains(original))
        modified = true;
    }

    #endregion

    #region IMergeFaceTracker Members

    public bool TrackMergeFace => true;

    /// <summary>
    /// Only the result is checked and the consumed faces are ignored, so a merge counts when its
    /// result ends up on the tracked body.
    /// </summary>
    public void OnMergeFace(ICollection<IFace> consumed, IFace result)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(result))
        AddModifiedBody(result.Body);
    }

    #endregion

    #region ICopyFaceTracker Members

    public bool TrackCopyFace => true;

    /// <summary>
    /// The new face's body decides, so copying a face from another body into the tracked body
    /// counts, while copying out of it does not.
    /// </summary>
    public void OnCopyFace(IFace oldFace, IFace newFace)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(newFace))
        AddModifiedBody(newFace.Body);
    }

    #endregion

    #region IChangeEdgeTracker Members

    public bool TrackChangeEdge => true;

    public void OnChangeEdge(IEdge edge)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(edge))
        AddModifiedBody(edge.Body);
    }

    #endregion

    #region ICreateEdgeTracker Members

    public bool TrackCreateEdge => true;

    public void OnCreateEdge(IEdge edge)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(edge))
        AddModifiedBody(edge.Body);
    }

    #endregion

    #region IDeleteEdgeTracker Members

    public bool TrackDeleteEdge => true;

    public void OnDeleteEdge(IEdge edge)
    {
      if (ShouldCheckIfBodyModified && originalEdges.Contains(edge))
        modified = true;
    }

    #endregion

    #region ISplitEdgeTracker Members

    public bool TrackSplitEdge => true;

    public void OnSplitEdge(IEdge original, ICollection<IEdge> fragments)
    {
      if (ShouldCheckIfBodyModified && originalEdges.Contains(original))
        modified = true;
    }

    #endregion

    #region IMergeEdgeTracker Members

    public bool TrackMergeEdge => true;

    public void OnMergeEdge(ICollection<IEdge> consumed, IEdge result)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(result))
        AddModifiedBody(result.Body);
    }

    #endregion

    #region ICopyEdgeTracker Members

    public bool TrackCopyEdge => true;

    public void OnCopyEdge(IEdge oldEdge, IEdge newEdge)
    {
      if (ShouldCheckIfBodyModified && ValidTopologyItem(newEdge))
        AddModifiedBody(newEdge.Body);
    }

    #endregion
  }
}
