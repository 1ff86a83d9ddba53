/*
 * Supplies the evaluation side of a mass condition and a copy proxy for it. MassCondition reads
 * its definition as IMassConditionDef and can rebuild itself as another condition type from its
 * current value. CopyMassBcProxy snapshots the value and origin so that a new mass solution item
 * can be made from them later.
 */
using System;
using System.Linq;
using OblaLio.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	public class MassCondition : RemoteCondition, IMassCondition
	{
		protected internal MassCondition(IEvalContext context, IMassConditionDef def) : base(context, def) { }

		public new IMassConditionDef Definition => (IMassConditionDef)base.Definition;

		public override INominalBoundaryCondition ModifyType(BoundaryConditionType bcType)
		{
			Definition.UpdateSolutionItemLocations();

			// Vector types receive the value followed by two zeros. FirstOrDefault yields null
			// when Create returns nothing.
			if (IsVectorBCType(bcType))
				return NominalBoundaryCondition.Create(Parent, ParentSolution, Evals, bcType, Value, 0, 0).FirstOrDefault();
			else
				return NominalBoundaryCondition.Create(Parent, ParentSolution, Evals, bcType, Value).FirstOrDefault();
		}

		public override ICopyBcProxy GetCopyBcProxy()
		{
			return new CopyMassBcProxy(this);
		}
	}

	[Serializable]
	public class CopyMassBcProxy : CopyBcProxy, IHasOrigin
	{
		private Point3D origin;

		//для десериализации
		protected CopyMassBcProxy() { }

		public CopyMassBcProxy(INominalBoundaryCondition origBc) : base(origBc)
		{
			// A condition that is not an IMassCondition leaves the value and origin as the base
			// constructor set them.
			if (origBc is IMassCondition massBc)
			{
				//Note2:  注意value的不同内部存储方式,此处是kg
				this.bcValue = massBc.Value;
				this.origin = massBc.Origin;
			}
		}

		public Point3D Origin => origin;

		public override IApolloSolutionItem CreateNewSolutionItem()
		{
            IMassSolutionItem newSolutionItem = MassSolutionItem.Create();
			newSolutionItem.Name = name;

			newSolutionItem.Value = UnitsNet.Mass.FromKilograms(bcValue.Value);
			return newSolutionItem;
		}
	}
}
