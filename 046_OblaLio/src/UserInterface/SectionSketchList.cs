using System;
using System.Collections;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SessionCore;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// The section sketches a window shows: for each root part and each plane it is cut by, the
  /// planar section sketch of every body the plane cuts, and the section sketches of super
  /// sketching. The list is built again on first use after the session changed, after Invalidate,
  /// or when the window says the planes it gave are out of date.
  /// </summary>
  public abstract class SectionSketchList : ISectionSketchList, IDisposable
  {
    private readonly List<ISectionSketch> sketches = new List<ISectionSketch>();
    private readonly List<IPart> rootParts = new List<IPart>();
    private OverflowValueDictionary<INominalBody, ISectionSketch> bodyOccToSketchOcc = new OverflowValueDictionary<INominalBody, ISectionSketch>();
    private SessionUpdateState lastSessionUpdateState;
    private bool invalid = true;
    private bool disposed;

    /// <summary>
    /// The planes the window sections each root part by, with the section made for each plane
    /// (null while none is made); the window records what it read to tell later whether the
    /// planes are out of date.
    /// </summary>
    protected abstract IEnumerable<KeyValuePair<IPart, ICollection<Pair<IPlane, IDesignSection>>>> GetSectionPlanesAndUpdateDeterminants();

    /// <summary>
    /// True when what the planes were read from has changed since.
    /// </summary>
    protected virtual bool DeterminantsOutOfDate
    {
      get { return false; }
    }

    /// <summary>
    /// The object as seen in the root part's master space, with the instance path to it.
    /// </summary>
    protected abstract bool TryGetObjectInRootPartMasterSpace<TEvaluation>(TEvaluation obj, out TEvaluation objInRootPartSpace, out IList<IInstance> path)
      where TEvaluation : class, IEvaluation;

    /// <summary>
    /// The section sketches of super sketching, by body, and the root part they belong to (null
    /// when the window does not super sketch).
    /// </summary>
    protected virtual OverflowValueDictionary<INominalBody, ISectionSketch> GetSectionPlanesForSuperSketch(out IPart rootPart)
    {
      rootPart = null;
      return new OverflowValueDictionary<INominalBody, ISectionSketch>();
    }

    public void Invalidate()
    {
      invalid = true;
    }

    public IMultiValueDictionary<INominalBody, ISectionSketch> BodyOccToSketchOcc
    {
      get
      {
        CheckUpdate();
        return bodyOccToSketchOcc;
      }
    }

    public IEnumerable<IPart> RootParts
    {
      get
      {
        CheckUpdate();
        return rootParts;
      }
    }

    private void CheckUpdate()
    {
      if (disposed)
        return;
      SessionUpdateState state = Session.Current.CurrentSessionUpdateState;
      if (!invalid && state == lastSessionUpdateState && !DeterminantsOutOfDate)
        return;
      invalid = false;
      lastSessionUpdateState = state;

      sketches.Clear();
      rootParts.Clear();
      bodyOccToSketchOcc = new OverflowValueDictionary<INominalBody, ISectionSketch>();

      foreach (KeyValuePair<IPart, ICollection<Pair<IPlane, IDesignSection>>> partPlanes in GetSectionPlanesAndUpdateDeterminants())
      {
        IPart rootPart = partPlanes.Key;
        if (rootPart == null)
          continue;
        if (!rootParts.Contains(rootPart))
          rootParts.Add(rootPart);
        foreach (Pair<IPlane, IDesignSection> planeAndSection in partPlanes.Value)
        {
          IPlane plane = planeAndSection.First;
          if (plane == null)
            continue;
          foreach (INominalBody body in GetCutBodies(rootPart, planeAndSection.Second))
            AddSketch(body, plane);
        }
      }

      IPart superSketchRoot;
      OverflowValueDictionary<INominalBody, ISectionSketch> superSketches = GetSectionPlanesForSuperSketch(out superSketchRoot);
      if (superSketchRoot != null && !rootParts.Contains(superSketchRoot))
        rootParts.Add(superSketchRoot);
      foreach (KeyValuePair<INominalBody, ICollection<ISectionSketch>> pair in superSketches)
      {
        foreach (ISectionSketch sketch in pair.Value)
        {
          sketches.Add(sketch);
          bodyOccToSketchOcc.Add(pair.Key, sketch);
        }
      }
    }

    /// <summary>
    /// The bodies the section cuts; while no section is made, every body of the root part (so
    /// its sketches are there before the section is).
    /// </summary>
    private static IEnumerable<INominalBody> GetCutBodies(IPart rootPart, IDesignSection section)
    {
      if (section == null || section.IsNull)
        return rootPart.WalkAllBodies;
      var bodies = new List<INominalBody>();
      foreach (IBodySection bodySection in section.WalkBodySections())
      {
        if (bodySection.Body != null)
          bodies.Add(bodySection.Body);
      }
      return bodies;
    }

    /// <summary>
    /// The section sketch of the body by the plane (given in the root part's space): the master
    /// body's sketch by the plane carried into master space, seen through the body's occurrence.
    /// </summary>
    private void AddSketch(INominalBody body, IPlane plane)
    {
      if (body.IsDeleted)
        return;
      INominalBody masterBody = Occurrence.GetMaster(body);
      IPlane masterPlane = plane.CreateTransformedCopy(TransformOcc.GetTransformFromMaster(body).Inverse);
      ISectionSketch sketch = SketchHelper.DemandMasterPlanarSectionSketch(masterBody, masterPlane);
      if (sketch == null)
        return;
      var bodyOcc = body as IOccurrence;
      if (bodyOcc != null)
        sketch = bodyOcc.GetEquivalentOccurrence(sketch);
      if (sketch == null)
        return;
      sketches.Add(sketch);
      bodyOccToSketchOcc.Add(body, sketch);
    }

    /// <summary>
    /// Drops the sketches; the list stays empty afterwards.
    /// </summary>
    public void Dispose()
    {
      disposed = true;
      sketches.Clear();
      rootParts.Clear();
      bodyOccToSketchOcc = new OverflowValueDictionary<INominalBody, ISectionSketch>();
    }

    #region IList<ISectionSketch>: the list is built from the planes, never edited from outside

    public ISectionSketch this[int index]
    {
      get
      {
        CheckUpdate();
        return sketches[index];
      }
      set { throw new NotSupportedException(); }
    }

    public int Count
    {
      get
      {
        CheckUpdate();
        return sketches.Count;
      }
    }

    public bool IsReadOnly
    {
      get { return true; }
    }

    public int IndexOf(ISectionSketch item)
    {
      CheckUpdate();
      return sketches.IndexOf(item);
    }

    public bool Contains(ISectionSketch item)
    {
      CheckUpdate();
      return sketches.Contains(item);
    }

    public void CopyTo(ISectionSketch[] array, int arrayIndex)
    {
      CheckUpdate();
      sketches.CopyTo(array, arrayIndex);
    }

    public IEnumerator<ISectionSketch> GetEnumerator()
    {
      CheckUpdate();
      return sketches.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return GetEnumerator();
    }

    public void Insert(int index, ISectionSketch item)
    {
      throw new NotSupportedException();
    }

    public void RemoveAt(int index)
    {
      throw new NotSupportedException();
    }

    public void Add(ISectionSketch item)
    {
      throw new NotSupportedException();
    }

    public void Clear()
    {
      throw new NotSupportedException();
    }

    public bool Remove(ISectionSketch item)
    {
      throw new NotSupportedException();
    }

    #endregion
  }
}
