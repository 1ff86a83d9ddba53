/*
 * Represents one point handle of an evaluated circular datum target, identified by its parent
 * target and an integer index. Location and validity are taken from the parent, and equality and
 * hashing rest on the parent plus the index. GetMoniker builds a
 * DatumTargetCirclePointHandleMoniker from the parent's target moniker and this index, so the same
 * handle can be rebuilt by resolving that moniker. The parent is fixed at construction; its setter
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;
using OblaLio.Geometry;

namespace OblaLio
{
  [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
  public class DatumTargetCirclePointHandle : ImplicitEvaluation<IDatumTargetCirclePointHandle>, IDatumTargetCirclePointHandle
  {
    private int index;

    /// <summary>
    /// The side argument becomes the index used for equality, hashing and the moniker.
    /// </summary>
    public DatumTargetCirclePointHandle(IDatumTargetCircle parent, int side)
      : base((IEvaluation) parent)
    {
      this.index = side;
    }

    public bool TryGetLocation(out Point3D location)
    {
      return ((IDatumTargetCircle) this.Parent).TryGetPointHandleLocation((IDatumTargetCirclePointHandle) this, out location);
    }

    public int ImplicitEvalIndex
    {
      get
      {
        return this.index;
      }
    }

    /// <summary>
    /// Code working through IHasImplicitEvalIndex gets the same int index boxed as an IComparable.
    /// </summary>
    IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
    {
      get
      {
        return (IComparable) this.ImplicitEvalIndex;
      }
    }

    public IDatumTargetCircle Parent
    {
      get
      {
        return (IDatumTargetCircle) base.Parent;
      }
      set
      {
        throw ImplicitEvaluationBase.ErrorNotSupported;
      }
    }

    public override sealed IOccurrence CreateOccurrence(IInstance instance)
    {
      return (IOccurrence) new DatumTargetCirclePointHandleOcc((ITransformInstance) instance, (IDatumTargetCirclePointHandle) this);
    }

    public override bool Equals(object obj)
    {
      if (!(obj is DatumTargetCirclePointHandle))
        return false;
      DatumTargetCirclePointHandle circlePointHandle = (DatumTargetCirclePointHandle) obj;
      // Interface == is reference equality, so handles with the same index on two distinct parent
      // objects are not equal.
      if (circlePointHandle.Parent == this.Parent)
        return this.index == circlePointHandle.ImplicitEvalIndex;
      return false;
    }

    public override int GetHashCode()
    {
      return this.Parent.GetHashCode() ^ this.index.GetHashCode();
    }

    protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
    {
      // The parent's target moniker plus the index are enough to find this handle again later.
      return (IMoniker<TEvaluation>) new DatumTargetCirclePointHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.index);
    }

    public static IList<T> GetDatumTargetPointHandles<T>(IDatumTargetCircle presentation) where T : class
    {
      // Returns the shared empty list whatever presentation is passed.
      return (IList<T>) OblaLio.Collections.EmptyList<T>.Default;
    }

    public bool IsValid
    {
      get
      {
        return this.Parent.IsValid;
      }
    }

    public void RecordUpdateState(IUpdateState state)
    {
      base.RecordUpdateState(state);
      // Only a present, undeleted parent adds its update state; otherwise just the base state is
      // recorded.
      if (this.Parent == null || this.Parent.IsDeleted)
        return;
      state.AddState(this.Parent.UpdateState);
    }
  }
}
