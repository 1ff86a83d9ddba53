/*
 * Wraps a datum target circle point handle as an occurrence under a transform instance; its
 * evaluation index and validity come from the master handle, and its location comes from the
 * parent circle.
 */
using OblaLio.Geometry;
using System;

#pragma warning disable 1591

namespace OblaLio
{
  public class DatumTargetCirclePointHandleOcc : TransformOcc, IDatumTargetCirclePointHandleOcc
  {
    public DatumTargetCirclePointHandleOcc( ITransformInstance instance, IDatumTargetCirclePointHandle original ):
      base( instance, original )
    {
    }

    public new IDatumTargetCirclePointHandle Original => (IDatumTargetCirclePointHandle) base.Original;

    public new IDatumTargetCirclePointHandle Master => (IDatumTargetCirclePointHandle) base.Master;

    public bool TryGetLocation(out Point3D location)
    {
      // The parent circle works out the location for this occurrence, and its success flag is
      // returned unchanged.
      return this.Parent.TryGetPointHandleLocation(this, out location);
    }

    public int ImplicitEvalIndex => ((IHasImplicitEvalIndex<int>) Master).ImplicitEvalIndex;

    /// <summary>
    /// The non-generic interface gets the same integer index, boxed as an IComparable.
    /// </summary>
    IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => (IComparable) ((IHasImplicitEvalIndex<int>) Master).ImplicitEvalIndex;

    public sealed override IOccurrence CreateOccurrence( IInstance instance )
    {
      // The instance is cast to ITransformInstance, so any other instance type throws
      // InvalidCastException.
      return new DatumTargetCirclePointHandleOcc( (ITransformInstance) instance, this );
    }

    public bool IsValid => ((IValidEvaluation) Master).IsValid;

    public new IDatumTargetCircle Parent
    {
      get { return (IDatumTargetCircle) base.Parent; }
      // An occurrence cannot be given a new parent, so the setter always throws.
      set { throw Occurrence.ErrorNotSupported; }
    }
  }
}
