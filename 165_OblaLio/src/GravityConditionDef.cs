/*
 * Defines gravity as a boundary condition whose value is an acceleration vector held in an
 * acceleration solution item. Create builds that item with a default downward value, registers it
 * with the solution and wraps it in a definition. VectorValue reads and writes the item's X, Y and
 * Z in metres per second squared. On a real change it takes an undo backup and marks the
 * definition modified.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class GravityConditionDef : NominalBoundaryConditionDef, System.Runtime.Serialization.ISerializable, IGravityConditionDef
	{
		public static GravityConditionDef Create(IPartDef parent, ISpecialResultsSolution solutionEval)
		{
			var solution = AccelerationSolutionItem.Create();
            solution.X = UnitsNet.Acceleration.FromMetersPerSecondSquared(0);
            solution.Y = UnitsNet.Acceleration.FromMetersPerSecondSquared(0);
            // The default is zero on X and Y and -9.807 m/s² on Z, so gravity starts out pointing
            // down the negative Z axis.
            solution.Z = UnitsNet.Acceleration.FromMetersPerSecondSquared(-9.807);
            // The item is added to the solution before the definition exists, so the definition is
            // built around an item that is already registered.
            solution.AddToSolution(solutionEval.SolutionWrapper);

			return new GravityConditionDef(parent, solutionEval, solution);
		}

		private GravityConditionDef(IPartDef parent, ISpecialResultsSolution solutionEval, IApolloSolutionItem solutionItem)
			: base(parent, solutionEval, solutionItem)
		{
		}

		public GravityConditionDef(IPartDef parent, INominalBoundaryConditionDef origBcDef, ISpecialResultsSolution solution, IApolloSolutionItem solutionItem) : base(parent, origBcDef, solution, solutionItem)
		{
		}

		public GravityConditionDef(INominalBoundaryConditionDef oldDef, IApolloSolution solutionWrapper, IApolloSolutionItem solutionItem) : base(oldDef, solutionWrapper, solutionItem) { }

		protected GravityConditionDef(GravityConditionDef other) : base(other){}

		private IAccelerationSolutionItem GetAccelerationWrapper()
		{
            // If the item is not an acceleration item, both accessors of VectorValue throw
            // InvalidOperationException instead of returning a value.
            if (!(SolutionItem is IAccelerationSolutionItem accelerationWrapper))
				throw new InvalidOperationException("The given solution item is not Acceleration type.");

			return accelerationWrapper;
		}

		public override Vector VectorValue
		{
			get
			{
				if (SolutionItem == null)
					return Vector.NaN;

				var accelerationWrapper = GetAccelerationWrapper();

                double x = accelerationWrapper.X.MetersPerSecondSquared;
                double y = accelerationWrapper.Y.MetersPerSecondSquared;
                double z = accelerationWrapper.Z.MetersPerSecondSquared;

				return new Vector(x, y, z);
			}
			set
			{
				if (SolutionItem == null)
					return;

				var accelerationWrapper = GetAccelerationWrapper();

                double x = accelerationWrapper.X.MetersPerSecondSquared;
                double y = accelerationWrapper.Y.MetersPerSecondSquared;
                double z = accelerationWrapper.Z.MetersPerSecondSquared;

				var vector = new Vector(x, y, z);

				// An unchanged value returns before Backup. Writing (0, 0, -9.807) over the
				// default therefore leaves no undo entry and no modified flag.
				if (vector.Equals(value))
					return;

				// Backup runs before the three axes are overwritten, so the backup holds the old
				// vector.
				Backup();

				accelerationWrapper.X = UnitsNet.Acceleration.FromMetersPerSecondSquared(value.X);
				accelerationWrapper.Y = UnitsNet.Acceleration.FromMetersPerSecondSquared(value.Y);
				accelerationWrapper.Z = UnitsNet.Acceleration.FromMetersPerSecondSquared(value.Z);

				SetModified();
			}
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new GravityCondition(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new GravityConditionDef(this);
		}

		public override void UpdateSolutionItemLocations(ICollection<IMoniker> newFaceIds = null)
		{
		}

		protected override IApolloSolutionItem CopySolutionItemInternal()
		{
			return null;
		}

		#region IDeserializationProxy && ISerializable Members

		protected internal GravityConditionDef(IDeserializationProxy proxy) : base(proxy) { }

		/// <summary>
		/// The class lists ISerializable again, so this hiding method, not the base one, serves
		/// interface calls. It writes the base data and then points deserialization at
		/// GravityConditionDef_v1.
		/// </summary>
		public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			DeserializationProxy.SetType(info, typeof(GravityConditionDef_v1));
		}

		internal void SetObjectData(GravityConditionDef_v1 data)
		{
		}

		#endregion
	}
}
