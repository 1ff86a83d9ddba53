/*
 * Defines a point mass condition whose value in kilograms lives in a mass solution item, while its
 * placement comes from the remote-origin handling of RemoteConditionDef. The main constructor
 * generates face locations, creates the mass item and adds it to the solution with those
 * locations. Value converts between double kilograms and the item's mass, calling Backup before
 * and SetModified after each real change. The undo data adds the origin to the base fields, so a
 * restore can put back both the mass and the remote point.
 */
using System;
using OblaLio.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	[Serializable]
	public class MassConditionDef : RemoteConditionDef, System.Runtime.Serialization.ISerializable, IMassConditionDef
	{
		/// <summary>
		/// A new point mass of mass kilograms on the given faces, placed at origin (none: the
		/// locations are not tied to a remote point).
		/// </summary>
		public MassConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, System.Collections.Generic.ICollection<IEvaluation> evals, IEvaluation originReference, Point3D? origin, double mass, bool keepOriginUpdated)
			: base(parent, solutionEval, originReference, origin ?? Point3D.UnDefined, keepOriginUpdated)
		{
			// Locations are generated before the item exists, from the given evaluations and the
			// optional origin.
			var locations = GenerateLocations(parent, BoundaryConditionType.Mass, solution.SolutionType, evals, origin);

			IMassSolutionItem massItem = MassSolutionItem.Create();
			massItem.Value = UnitsNet.Mass.FromKilograms(mass);
			this.SolutionItem = massItem;
			massItem.AddToSolution(solution, locations);
		}

		public MassConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solution, IApolloSolutionItem solutionItem) : base(parent, origBcDef, solution, solutionItem)
		{
		}

		public MassConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper, IApolloSolutionItem solutionItem) : base(oldDef, solutionWrapper, solutionItem) { }

		protected MassConditionDef(MassConditionDef other) : base(other){}

		private IMassSolutionItem GetMassWrapper()
		{
            if (!(SolutionItem is IMassSolutionItem massWrapper))
				throw new InvalidOperationException("The given solution item is not Mass type.");

			return massWrapper;
		}

		public override double Value
		{
			get
			{
				// With no solution item, the getter reports 0 kg and the setter ignores the write.
				// A non-mass item makes GetMassWrapper throw.
				if (SolutionItem == null)
					return 0;

				var massWrapper = GetMassWrapper();

				return massWrapper.Value.Kilograms;
			}
			set
			{
				if (SolutionItem == null)
					return;

				var massWrapper = GetMassWrapper();

				// This is an exact double comparison: setting 2.5 when the item holds 2.5 kg
				// returns without an undo backup or a modified flag.
				if (massWrapper.Value.Kilograms.Equals(value))
					return;

				Backup();

				massWrapper.Value = UnitsNet.Mass.FromKilograms(value);

				SetModified();
			}
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new MassCondition(context, this);

		}

		public sealed override IDefinition Clone()
		{
			return new MassConditionDef(this);
		}

		public override IApolloSolutionItem CopySolutionItem()
		{
			// The base copy must be a mass item, otherwise null is returned. The copy then takes
			// this definition's mass value.
			if (!(CopySolutionItemInternal() is IMassSolutionItem solutionItemWrapper))
				return null;

			var massWrapper = GetMassWrapper();

			solutionItemWrapper.Value = massWrapper.Value;

			return solutionItemWrapper; 
		}

		protected class ApolloMassBcUndoData: ApolloBcUndoData
		{
			internal Point3D Origin;

			public ApolloMassBcUndoData() : base() {}
		}

		protected override IApolloUndoData CreateUndoData()
		{
			return new ApolloMassBcUndoData();
		}

		public override IApolloUndoData GetUndoData()
		{
			// The origin is read at backup time and stored alongside the base fields.
			var undoData = base.GetUndoData() as ApolloMassBcUndoData;

			undoData.Origin = Origin;

			return undoData;
		}

		protected override void RestoreApolloDataImpl(IApolloUndoData backedUpData)
		{
			base.RestoreApolloDataImpl(backedUpData);
			ApolloMassBcUndoData undoData = (ApolloMassBcUndoData)backedUpData;

			// Mass and origin are written straight into the item through the protected SetOrigin
			// overload, which calls neither Backup nor SetModified, so a restore adds no new undo
			// step.
			var massWrapper = GetMassWrapper();
			massWrapper.Value = UnitsNet.Mass.FromKilograms(undoData.Value.Value);
			SetOrigin(massWrapper, undoData.Origin);
		}

		#region IDeserializationProxy && ISerializable Members

		protected internal MassConditionDef(IDeserializationProxy proxy) : base(proxy) { }

		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			DeserializationProxy.SetType(info, typeof(MassConditionDef_v1));
		}

		internal void SetObjectData(MassConditionDef_v1 data)
		{
		}

		#endregion
	}
}
