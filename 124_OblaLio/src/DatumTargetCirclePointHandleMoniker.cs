/*
 * Serializable reference to a circle point handle, stored as the parent datum target's moniker
 * plus the handle index. Resolve first resolves the parent moniker and then wraps the result in a
 * new DatumTargetCirclePointHandle with the same index; ResolveSurvivors maps each surviving
 * parent the same way. Resolvability and inter-document relationship come from the parent moniker
 * alone, while Equals, GetHashCode and ResolvesTo also check the index. ConvertToTypedMoniker
 * keeps both values and changes only the evaluation type.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

namespace OblaLio
{
  [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
  [Serializable]
  public class DatumTargetCirclePointHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation
  {
    private IMoniker<IDatumTargetCircle> datumTargetPresentation;
    private int index;

    public DatumTargetCirclePointHandleMoniker(IMoniker<IDatumTargetCircle> datumTargetPresentationMoniker, int side)
    {
      this.index = side;
      this.datumTargetPresentation = datumTargetPresentationMoniker;
    }

    /// <summary>
    /// Leaves the parent moniker null and the index zero.
    /// </summary>
    protected DatumTargetCirclePointHandleMoniker()
    {
    }

    public override bool Equals(object obj)
    {
      DatumTargetCirclePointHandleMoniker<TEvaluation> pointHandleMoniker = obj as DatumTargetCirclePointHandleMoniker<TEvaluation>;
      if ((object) pointHandleMoniker == null)
        return false;
      // Equal when the parent monikers are equal by Equals and the indexes match; same parent with
      // another index is not equal.
      return this.datumTargetPresentation.Equals((object) pointHandleMoniker.datumTargetPresentation) && this.index == pointHandleMoniker.index;
    }

    public override int GetHashCode()
    {
      return this.datumTargetPresentation.GetHashCode() ^ this.index.GetHashCode();
    }

    public override IEvaluation Resolve(IEvalContext context)
    {
      // If the parent target cannot be resolved no handle is created and null is returned.
      IDatumTargetCircle datumTargetCircle = this.datumTargetPresentation.Resolve(context);
      if (datumTargetCircle == null)
        return (IEvaluation) null;
      return (IEvaluation) new DatumTargetCirclePointHandle(datumTargetCircle, this.index);
    }

    public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context)
    {
      // Each surviving parent yields one handle carrying this index; for example, two survivors
      // give two handles that both use index 1 when this moniker's index is 1.
      return OblaLio.Collections.CollectionHelper.ConvertAll<IDatumTargetCircle, IEvaluation>(this.datumTargetPresentation.ResolveSurvivors(context), (System.Converter<IDatumTargetCircle, IEvaluation>) (dt => (IEvaluation) new DatumTargetCirclePointHandle(dt, this.index)));
    }

    public override bool ResolvesTo(IEvaluation eval)
    {
      IDatumTargetCirclePointHandle targetCirclePointHandle = eval as IDatumTargetCirclePointHandle;
      if (targetCirclePointHandle == null)
        return false;
      // This compares against the stored moniker object by Equals, so an equal
      // but separate moniker instance also matches.
      IMoniker moniker = (IMoniker) targetCirclePointHandle.Parent.Moniker;
      if (!object.Equals((object) this.datumTargetPresentation, (object) moniker))
        return false;
      // Even with a matching parent moniker, a handle with a different index returns false.
      return ((IHasImplicitEvalIndex<int>) targetCirclePointHandle).ImplicitEvalIndex.Equals(this.index);
    }

    public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
    {
      // Only the parent moniker is checked; the index plays no part in resolvability.
      return this.datumTargetPresentation.IsResolvable(doc, def);
    }

    protected sealed override bool HasInterDocRelationshipCore
    {
      get
      {
        // A moniker built with the protected constructor has no parent moniker and reports no
        // inter-document relationship.
        if (this.datumTargetPresentation != null)
          return this.datumTargetPresentation.HasInterDocRelationship;
        return false;
      }
    }

    public sealed override InterDocRelationship InterDocRelationship
    {
      get
      {
        return this.datumTargetPresentation.InterDocRelationship;
      }
    }

    public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
    {
      // Same parent moniker and index, only the evaluation type parameter changes.
      return (IMoniker<TOtherEvaluation>) new DatumTargetCirclePointHandleMoniker<TOtherEvaluation>(this.datumTargetPresentation, this.index);
    }
  }
}
