/*
 * Evaluation side of a part-wide default edge treatment whose blend radius lives in its
 * definition. Create builds a DefaultEdgeTreatmentDef from the part's definition and returns its
 * evaluation in the part's context, and BlendRadius reads and writes straight through Definition.
 * Unlike the fillet and chamfer wrappers in this code, it takes no subject and does no duplicate
 * check before creating.
 */
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	public class DefaultEdgeTreatment : Evaluation, IDefaultEdgeTreatment, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IDefaultEdgeTreatment>
	{
		public double BlendRadius
		{
			get
			{
				return Definition.BlendRadius;
			}
			set
			{
				Definition.BlendRadius = value;
			}
		}

		public static IDefaultEdgeTreatment Create(IPart parent)
		{
			Argument.IsNotNull("parent", parent);
			return new DefaultEdgeTreatmentDef(parent.Definition).GetEvaluation(parent.Context);
		}

		protected internal DefaultEdgeTreatment(IEvalContext context, IDefaultEdgeTreatmentDef def)
			: base(context, def)
		{
		}

		public IMoniker<IDefaultEdgeTreatment> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IDefaultEdgeTreatment>(sourceContext);
		}

		public IMoniker<IDefaultEdgeTreatment> Moniker
		{
			get
			{
				return GetMoniker<IDefaultEdgeTreatment>(base.Context);
			}
		}

		public new IDefaultEdgeTreatmentDef Definition
		{
			get
			{
				return (IDefaultEdgeTreatmentDef)base.Definition;
			}
		}

		public new IPart Parent
		{
			get
			{
				return (IPart)base.Parent;
			}
			set
			{
				base.Parent = value;
			}
		}

		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Returns null, so placing the part in an instance produces no occurrence of this
			// treatment.
			return null;
		}
	}
}
