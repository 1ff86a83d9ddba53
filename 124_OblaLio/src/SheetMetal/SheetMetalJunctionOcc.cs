/*
 * Presents a sheet-metal junction as seen through a transformed instance. Settings such as edges,
 * type, gap, allowances, scaling and bend steps are read and written straight on Master, so a
 * write through any occurrence changes the shared master. Collections and the parent body are
 * taken from Original and wrapped as occurrences of this instance. Membership queries go the other
 * way: they map an occurrence argument back to its master before asking Master. Reparenting and
 * body copying are refused.
 */
using OblaLio.Geometry;
using OblaLio.Modeler;
using System.Collections.Generic;

namespace OblaLio.SheetMetal;

public class SheetMetalJunctionOcc : SheetMetalBaseOcc, ISheetMetalJunctionOcc, ISheetMetalJunction, ISheetMetalBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<ISheetMetalJunction>, IHasIndirectParentBody, IOccurrence<ISheetMetalJunction>, IOccurrence, IHasMoniker<IOccurrence>, ISheetMetalBaseOcc, IOccurrence<ISheetMetalBase>, IEvaluationOcc, IOccurrence<IEvaluation>
{
	public new ISheetMetalJunction Original => (ISheetMetalJunction)base.Original;

	public new ISheetMetalJunction Master => (ISheetMetalJunction)base.Master;

	public new IMoniker<ISheetMetalJunction> Moniker => GetMoniker<ISheetMetalJunction>(base.Context);

	public new ISheetMetalJunctionDef Definition => (ISheetMetalJunctionDef)base.Definition;

	public new IPart Parent
	{
		get
		{
			return (IPart)base.Parent;
		}
		set
		{
			// Reparenting is refused: assigning Parent always throws Occurrence.ErrorNotSupported.
			throw Occurrence.ErrorNotSupported;
		}
	}

	public IJunctionEdge FirstEdge
	{
		get
		{
			return Master.FirstEdge;
		}
		set
		{
			Master.FirstEdge = value;
		}
	}

	public IJunctionEdge SecondEdge
	{
		get
		{
			return Master.SecondEdge;
		}
		set
		{
			Master.SecondEdge = value;
		}
	}

	public SheetMetalJunctionType Type
	{
		get
		{
			return Master.Type;
		}
		set
		{
			Master.Type = value;
		}
	}

	public double? JunctionGap
	{
		get
		{
			return Master.JunctionGap;
		}
		set
		{
			Master.JunctionGap = value;
		}
	}

	public double? OverrideBendAllowance
	{
		get
		{
			return Master.OverrideBendAllowance;
		}
		set
		{
			Master.OverrideBendAllowance = value;
		}
	}

	public double? VeeDieWidth
	{
		get
		{
			return Master.VeeDieWidth;
		}
		set
		{
			Master.VeeDieWidth = value;
		}
	}

	public double? OverlapProportion
	{
		get
		{
			return Master.OverlapProportion;
		}
		set
		{
			Master.OverlapProportion = value;
		}
	}

	[EditorDescription("Defines the properties of bend steps.")]
	public IList<SheetMetalBendStep> BendSteps
	{
		get
		{
			return Master.BendSteps;
		}
		set
		{
			Master.BendSteps = value;
		}
	}

	/// <summary>
	/// Acts on Master, so the flip shows through every occurrence that reads its settings from that
	/// master.
	/// </summary>
	public void Flip()
	{
		Master.Flip();
	}

	/// <summary>
	/// Reliefs are read from Original and each is wrapped as an occurrence in this instance, so
	/// callers get items placed like this junction rather than the untransformed ones.
	/// </summary>
	public ICollection<ISheetMetalBendRelief> BendReliefs => GetOccurrences(Original.BendReliefs);

	public ICollection<ISheetMetalCornerRelief> CornerReliefs => GetOccurrences(Original.CornerReliefs);

	public SheetMetalScalingOptions Scaling
	{
		get
		{
			return Master.Scaling;
		}
		set
		{
			Master.Scaling = value;
		}
	}

	public override ICollection<INominalFace> Faces => GetOccurrences(((ISheetMetalBase)Original).Faces);

	/// <summary>
	/// The face may itself be an occurrence, so it is reduced to its master before being compared
	/// against the master's own faces.
	/// </summary>
	public bool ContainsFace(INominalFace nomFace)
	{
		return Master.ContainsFace(Occurrence.GetMaster(nomFace));
	}

	public bool ContainsEdge(INominalEdge nomEdge)
	{
		return Master.ContainsEdge(Occurrence.GetMaster(nomEdge));
	}

	/// <summary>
	/// Converts the given faces out of this instance into their masters and replaces the faces on
	/// Master with them.
	/// </summary>
	public void ReplaceFaces(ICollection<INominalFace> nomFaces)
	{
		Master.ReplaceFaces(Occurrence.GetMasters(nomFaces));
	}

	public INominalBody ParentBody => GetOccurrence(((IHasIndirectParentBody)Original).ParentBody);

	/// <summary>
	/// Maps the body back to its master first, so an occurrence of the parent body is recognized as
	/// well as the master body.
	/// </summary>
	public bool IsParentBody(INominalBody body)
	{
		return ((IHasIndirectParentBody)Master).IsParentBody(Occurrence.GetMaster(body));
	}

	/// <summary>
	/// Copying for a copied body is not offered through an occurrence; this always throws
	/// NotSupportedException.
	/// </summary>
	public IHasIndirectParentBody CopyForCopiedBody(IPart toPart, INominalBody originalBody, INominalBody copyBody, CopyTracker copyTracker)
	{
		throw new System.NotSupportedException();
	}

	[Expert]
	public BendProperties GetBendProperties()
	{
		return Master.GetBendProperties();
	}

	public SheetMetalJunctionOcc(ITransformInstance instance, ISheetMetalJunction original)
		: base(instance, original)
	{
	}

	/// <summary>
	/// Passes this occurrence itself as the original of the new one, so occurrences can be layered
	/// across instances. The method is sealed, so subclasses cannot change the type created.
	/// </summary>
	public sealed override IOccurrence CreateOccurrence(IInstance instance)
	{
		return new SheetMetalJunctionOcc((ITransformInstance)instance, this);
	}

	public IMoniker<ISheetMetalJunction> GetTargetMoniker(IEvalContext sourceContext)
	{
		return GetMoniker<ISheetMetalJunction>(sourceContext);
	}
}
