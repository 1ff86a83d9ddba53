/*
 * Two annotation types that answer mostly by delegation. WeldingSymbolNoteOcc is an occurrence of
 * a welding symbol note under a transform instance. Its read properties, LockText and text
 * navigation methods all forward to Master, cast to IWeldingSymbolNote, so the occurrence keeps no
 * state of its own. ExternalAttachment is an attachment evaluation whose point, direction,
 * determinants and validity all come from a derived point reference held on its definition,
 * evaluated in the attachment's own context. When that reference is null, the geometry members
 * fall back to a neutral answer instead of throwing.
 */
using System;
using System.Collections;
using OblaLio;
using OblaLio.Collections;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
public class WeldingSymbolNoteOcc : NoteOcc, IWeldingSymbolNoteOcc, IHasImplicitEvalIndex<int>
{
public WeldingSymbolNoteOcc(ITransformInstance instance, IWeldingSymbolNote original) : base(instance, original) { }

public new IWeldingSymbolNote Original{ get{ return (IWeldingSymbolNote)base.Original; } }
public new IWeldingSymbolNote Master{ get{ return (IWeldingSymbolNote)base.Master; } }

public int ImplicitEvalIndex {
// The cast means Master must implement IHasImplicitEvalIndex<int>; otherwise this getter throws
// InvalidCastException.
get{ return ((IHasImplicitEvalIndex<int>)Master).ImplicitEvalIndex; }
}

public new IWeldingSymbol Parent {
get{ return (IWeldingSymbol)base.Parent; }
}

public bool LockText {
get{ return Master.LockText; }
// Setting writes through to the master note, so any occurrence sharing that master sees the
// change.
set{ Master.LockText = value; }
}

public int ReferenceLineIndex {
get{ return Master.ReferenceLineIndex; }
}

public JointReference WeldSymbolLocation {
get{ return Master.WeldSymbolLocation; }
}

public WeldDimensionType DimensionType {
get{ return Master.DimensionType; }
}

public bool IsTail {
get{ return Master.IsTail; }
}

public void ModifyWeldingSymbolText()
{
Master.ModifyWeldingSymbolText();
}

public void MoveToNextWeldingSymbolText()
{
Master.MoveToNextWeldingSymbolText();
}

public void MoveToPreviousWeldingSymbolText()
{
Master.MoveToPreviousWeldingSymbolText();
}

protected new IWeldingSymbolNoteOcc IWeldingSymbolNoteOcc { get{ return this; } }



/// <summary>
/// Casting to ITransformInstance throws InvalidCastException for other instance kinds; the new
/// occurrence takes this occurrence as its original.
/// </summary>
public sealed override IOccurrence CreateOccurrence(IInstance instance)
{
return new WeldingSymbolNoteOcc((ITransformInstance) instance, this);
}


/// <summary>
/// The explicit non-generic implementation boxes the int index so it can be compared as
/// IComparable.
/// </summary>
IComparable IHasImplicitEvalIndex.ImplicitEvalIndex { get { return ImplicitEvalIndex; } }
}
public class ExternalAttachment : Attachment, IExternalAttachment
{
public static IExternalAttachment Create(IEvaluation parent, IDerivedPointGeometry pointReference)
	{
		Argument.IsNotNull("parent", parent);
		Argument.IsNotNull("pointReference", pointReference);
		// The definition is built on the parent's definition and then evaluated in the parent's
		// context, so the result shares that context.
		return new ExternalAttachmentDef(parent.Definition, pointReference).GetEvaluation(parent.Context);
	}


	protected internal ExternalAttachment(IEvalContext context, IExternalAttachmentDef def) : base(context, def) { }

	public IMoniker<IExternalAttachment> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<IExternalAttachment>(sourceContext);
	}

	public IMoniker<IExternalAttachment> Moniker
	{
		get { return GetMoniker<IExternalAttachment>(Context); }
	}

		public new IExternalAttachmentDef Definition
	{
		get { return (IExternalAttachmentDef) base.Definition; }
	}

		public IDerivedPointGeometry PointReference
	{
		get { return Definition.PointReference; }
		// Writes go to the definition, not to this evaluation.
		set { Definition.PointReference = value; }
	}

	public override bool TryUpdatePoint(out Point3D point)
	{
		IDerivedPointGeometry pointRef = PointReference;
		if (pointRef is null)
			{
				point = Point3D.Origin;
				return false;
			}
		// Every failure path reports Point3D.Origin with false, so callers must check the return
		// value rather than the point.
		IPointCurve pointCurve = pointRef.GetDerivedGeometry(Context, false);
		if (pointCurve is null)
			{
				point = Point3D.Origin;
				return false;
			}
		point = ((IHasOrigin)pointCurve).Origin;
		return true;
	}

	public override AttachmentDirectionType NaturalDirectionType
	{
		get
			{
				IDerivedPointGeometry pointRef = PointReference;
				if (pointRef is null)
					return AttachmentDirectionType.None;
				// Tangent is tested before normal, so a reference offering both reports Tangent;
				// TryUpdateDirection follows the same order.
				if (pointRef is IHasTangent)
					return AttachmentDirectionType.Tangent;
				if (pointRef is IHasNormal)
					return AttachmentDirectionType.Normal;
				return AttachmentDirectionType.None;
			}
	}

	public override bool TryUpdateDirection(out Direction direction)
	{
		IDerivedPointGeometry pointRef = PointReference;
		if (pointRef is null)
			{
				direction = Direction.Zero;
				return false;
			}
		if (pointRef is IHasTangent hasTangentRef)
			{
				return hasTangentRef.TryGetTangent(Context, false, out direction);
			}
		if (pointRef is IHasNormal hasNormalRef)
			{
				return hasNormalRef.TryGetNormal(Context, out direction);
			}
		direction = Direction.Zero;
		return false;
	}

	public override ICollection<IEvaluation> Determinants
	{
		get
			{
				IDerivedPointGeometry pointRef = PointReference;
				// A non-null reference must implement IHasDeterminants, or the cast throws.
				return pointRef is null ? Collections.EmptyCollection<IEvaluation>.Default : ((IHasDeterminants)pointRef).Determinants(Context);
			}
	}

	public override bool IsValid
	{
		get
			{
				IDerivedPointGeometry pointRef = PointReference;
				// A null reference counts as invalid; otherwise validity is checked against the
				// context's document, and the reference must implement ICheckIsValid.
				return pointRef is object && ((ICheckIsValid)pointRef).IsValid(Context.Document);
			}
	}
}
}
