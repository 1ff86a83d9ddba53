/*
 * Represents one generated curve of a sweep sketch, identified by whether it is a profile curve
 * and by its index. That pair is the key throughout: it goes into the moniker, serves as the
 * implicit evaluation index, and selects the curve the parent returns from GetSweepTrimmedCurve.
 * The curve is read-only and holds no geometry of its own. Each TrimmedCurve read checks the
 * parent's update state and clears the child cache when that state has changed.
 */
using System;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
  internal class SweepSketchCurve : ImplicitSketchCurveBase, ISweepSketchCurve, IHasMoniker<ISweepSketchCurve>, IHasImplicitEvalIndex<Pair<bool, int>>, IHasImplicitEvalIndex, IHasMasterColor
  {
    private readonly bool isProfileCurve;
    private IUpdateState faceUpdateState;
    private readonly int curveIndex;

    public SweepSketchCurve(SweepCurveSketch parent, bool isProfileCurve, int curveIndex)
      : base(parent)
    {
      this.isProfileCurve = isProfileCurve;
      this.curveIndex = curveIndex;
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      // Builds the moniker from the parent's target moniker in the same source context plus the
      // (isProfileCurve, curveIndex) pair, so two curves of one sketch differ only by that pair.
      return new SweepSketchCurveMoniker<TEvaluation>(((IHasMoniker<ISweepCurveSketch>) Parent).GetTargetMoniker(sourceContext), new Pair<bool, int>(isProfileCurve, curveIndex));
    }

    public override IOccurrence CreateOccurrence(IInstance instance)
    {
      return new SweepSketchCurveOcc((ITransformInstance) instance, this);
    }

    public override ITrimmedCurve TrimmedCurve
    {
      get
      {
        // The comparison is by reference, since both operands are interface types. faceUpdateState
        // starts null, so the first read with a non-null state always invalidates the cache.
        IUpdateState updateState = UpdateState;
        if (updateState != faceUpdateState)
        {
          faceUpdateState = updateState;
          InvalidateChildCache();
        }
        return Parent.GetSweepTrimmedCurve(new Pair<bool, int>(isProfileCurve, curveIndex));
      }
      set
      {
        throw Error.ReadOnly;
      }
    }

    public override bool IsGeneratedCurve
    {
      get
      {
        return true;
      }
    }

    public IMoniker<ISweepSketchCurve> Moniker
    {
      get
      {
        return GetMoniker<ISweepSketchCurve>(Context);
      }
    }

    public IMoniker<ISweepSketchCurve> GetTargetMoniker(IEvalContext sourceContext)
    {
      return GetMoniker<ISweepSketchCurve>(sourceContext);
    }

    public bool IsProfileCurve
    {
      get
      {
        return isProfileCurve;
      }
    }

    public ISweepCurveSketch Parent
    {
      get
      {
        return (ISweepCurveSketch) base.Parent;
      }
      set
      {
      }
    }

    public Pair<bool, int> ImplicitEvalIndex
    {
      get
      {
        return new Pair<bool, int>(IsProfileCurve, curveIndex);
      }
    }

    public IUpdateState UpdateState
    {
      get
      {
        return ((IEvaluation) Parent).UpdateState;
      }
    }

    IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
    {
      get
      {
        return ImplicitEvalIndex;
      }
    }

    public Color? MasterOverrideColor
    {
      get
      {
        // Fixed color: red for profile curves, blue for the rest.
        return isProfileCurve ? Color.Red: Color.Blue;
      }
      set
      {
      }
    }
  }
}
