/*
 * Presents the path and profile of a swept body as an implicit sketch of curves. GetSketch keeps
 * one instance per master body in a weak cache and returns the occurrence that matches the
 * caller's body. Curve data is computed lazily: the curve accessors call UpdateCurves, which
 * reruns sweep extraction only when the body's update state object has changed. It then resizes
 * the curve lists while keeping the existing curve objects. Curves are addressed by a Pair whose
 * First is false for the path and true for the profile and whose Second is the position, the same
 * key SweepSketchCurveMoniker stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using static OblaLio.BodyChanges;

namespace OblaLio.Sketch
{
  public class SweepCurveSketch : ImplicitSketchCurveContainerBase, ISweepCurveSketch
  {
    private IUpdateState bodyUpdateState;
    private CurveChain trajectory;
    private IList<CurveChain> profiles;

    private readonly List<ISweepSketchCurve> pathCurves = new List<ISweepSketchCurve>();
    private readonly List<ISweepSketchCurve> profileCurves = new List<ISweepSketchCurve>();
    private static readonly WeakDictionary<INominalBody, SweepCurveSketch> sketchCache;

    static SweepCurveSketch()
    {
      sketchCache = new WeakDictionary<INominalBody, SweepCurveSketch>();

      // A static constructor runs before any instance is created, so SweepChange.ChangeFunction is
      // registered for ISweepSketchCurve before any sketch exists.
      BodyChangeFunctions.AddExtension(typeof(ISweepSketchCurve),
        SweepChange.ChangeFunction);
    }

    private SweepCurveSketch(INominalBody parent) :
      base(parent)
    {
    }

    public sealed override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new SweepCurveSketchOcc((ITransformInstance)instance, this);
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(
      IEvalContext sourceContext)
    {
      return new SweepCurveSketchMoniker<TEvaluation>(
        Parent.GetTargetMoniker(sourceContext));
    }

    public override bool HasAnySketchCurves
    {
      get { return true; }
    }

    public IMoniker<ISweepCurveSketch> Moniker
    {
      get
      {
        return this.GetMoniker<ISweepCurveSketch>(Context);
      }
    }

    public IMoniker<ISweepCurveSketch> GetTargetMoniker(IEvalContext sourceContext)
    {
      return this.GetMoniker<ISweepCurveSketch>(sourceContext);
    }

    public new INominalBody Parent
    {
      get { return (INominalBody)base.Parent; }
      // Assignments are ignored; the parent stays the body given at construction.
      set { /* don't do anything */ }
    }

    public ICollection<ISweepSketchCurve> ProfileCurves
    {
      get
      {
        UpdateCurves();
        return profileCurves.AsReadOnly();
      }
    }

    public ICollection<ISweepSketchCurve> PathCurves
    {
      get
      {
        UpdateCurves();
        return pathCurves.AsReadOnly();
      }
    }

    public ISweepSketchCurve GetSweepCurve(Pair<bool, int> index)
    {
      UpdateCurves();
      if (!index.First)
      {
        return pathCurves[index.Second];
      }
      else
      {
        // A profile position past the end gives null.
        if (profileCurves.Count <= index.Second) return null;
        return profileCurves[index.Second];
      }
    }

    public ITrimmedCurve GetSweepTrimmedCurve(Pair<bool, int> index)
    {
      UpdateCurves();
      if (!index.First)
      {
        return trajectory.Segments[index.Second];
      }
      else
      {
        // Profile positions run across all profiles in order: with profiles of 3 and 4 segments,
        // position 5 skips the first profile (5-3=2) and returns segment 2 of the second, while 7
        // or more returns null.
        var trimmedIndex = index.Second;
        foreach (var profile in profiles)
        {
          if (profile.Count > trimmedIndex)
          {
            return profile.Segments[trimmedIndex];
          }
          trimmedIndex = trimmedIndex - profile.Count;
        }
      }

      return null;
    }

    public bool IsDeleted
    {
      get { return Parent.IsDeleted; }
    }

    private void UpdateCurves()
    {
      // This compares the update state objects by reference, so a new state object from the body
      // triggers re-extraction; the first call always extracts because the field starts null.
      if (bodyUpdateState != null && bodyUpdateState == UpdateState)
        return;

      bodyUpdateState = this.UpdateState;

      trajectory = null;
      profiles = null;

      IList<INominalFace> faces;
      var infos = ExtractBeamFromSolidHelper.ExtractBeamsFromSolids(
        new INominalBody[] { Parent }, out faces);

      // Every extraction result is disposed; only results for this body are kept, and if several
      // match, the last one wins.
      foreach (var info in infos)
      {
        if (info.Value != Parent)
        {
          info.Key.Dispose();
          continue;
        }
        var sweepInfo = info.Key;
        trajectory = sweepInfo.Trajectory;
        profiles = sweepInfo.Profile;
        sweepInfo.Dispose();
      }

      // When no sweep is found for the body, both curve lists are emptied.
      if (trajectory == null || profiles == null)
      {
        pathCurves.Clear();
        profileCurves.Clear();
        return;
      }
      UpdateCurveList(this, pathCurves, false, trajectory.Count);
      UpdateCurveList(this, profileCurves, true, profiles.Sum(p => p.Count));
    }

    /// <summary>
    /// Curves are kept by position so existing objects survive an update: 5 curves with newCount 3
    /// removes positions 3 and 4, and 2 curves with newCount 4 appends new curves for positions 2
    /// and 3.
    /// </summary>
    private static void UpdateCurveList(SweepCurveSketch parent, List<ISweepSketchCurve> curves, bool isProfile, int newCount)
    {
      var curveCount = curves.Count;
      var removeAmount = curveCount - newCount;
      if (removeAmount > 0)
        curves.RemoveRange(curveCount - removeAmount, removeAmount);
      else if (removeAmount < 0)
        curves.AddRange(Enumerable.Range(curveCount, -removeAmount).Select(i => new SweepSketchCurve(parent, isProfile, i)).ToList());
    }

    public override IList<TChild> GetChildren<TChild>()
    {
      // For child types that cannot hold an ISweepSketchCurve the base list is returned without
      // extraction; otherwise the path curves come first, then the profile curves.
      if (!typeof(TChild).IsAssignableFrom(typeof(ISweepSketchCurve)))
        return base.GetChildren<TChild>(); UpdateCurves();
      var result = new ISweepSketchCurve[pathCurves.Count + profileCurves.Count];
      pathCurves.CopyTo(result);
      profileCurves.CopyTo(result, pathCurves.Count);
      // The cast relies on array covariance, which holds because TChild was checked to be
      // assignable from ISweepSketchCurve.
      return (TChild[])(object)result;
    }

    public static ISweepCurveSketch GetSketch(INominalBody parent)
    {
      var master = Occurrence.GetMaster<INominalBody>(parent);
      SweepCurveSketch sketch;
      // The cache is keyed by the master body, so every occurrence of one body shares one sketch
      // instance.
      if (!sketchCache.TryGetValue(master, out sketch))
      {
        sketch = new SweepCurveSketch(master);
        sketchCache[master] = sketch;
      }
      return Occurrence.GetEquivalentOccurrence<ISweepCurveSketch>(parent, sketch);
    }

    public IUpdateState UpdateState
    {
      get { return Parent.UpdateState; }
    }
  }
}
