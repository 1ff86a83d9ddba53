/*
 * Serves as the abstract base for an object's units evaluation. Subclasses store the four abstract
 * unit properties. This class builds monikers from a context and creates ObjectUnitsOcc
 * occurrences, which read and write those properties through their Master.
 */
namespace OblaLio
{
	public abstract class ObjectUnits : Evaluation, IObjectUnits
	{
		protected internal ObjectUnits(IEvalContext context, IObjectUnitsDef def) : base(context, def)
		{ }

		#region IObjectUnits Members

		/// <summary><inheritdoc cref="IObjectUnits.GetTargetMoniker(IEvalContext)"/></summary>
		public IMoniker<IObjectUnits> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IObjectUnits>(sourceContext);
		}

		/// <summary><inheritdoc cref="IObjectUnits.Moniker"/></summary>
		public IMoniker<IObjectUnits> Moniker
		{
			get { return GetMoniker<IObjectUnits>(Context); }
		}

		/// <summary><inheritdoc cref="IObjectUnits.Definition"/></summary>
		public new IObjectUnitsDef Definition
		{
			get { return (IObjectUnitsDef)base.Definition; }
		}

		/// <summary><inheritdoc cref="Evaluation.CreateOccurrence(IInstance)"/></summary>
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passes this evaluation to the new ObjectUnitsOcc as its original.
			return new ObjectUnitsOcc(instance, this);
		}

		/// <summary>
		/// GetUnitsEval and DemandUnitsEval both return this evaluation itself, with no lookup.
		/// </summary>
		public IObjectUnits GetUnitsEval
		{
			get { return this; }
		}
		#endregion IObjectUnits Members
		#region IHasUnits interface implementation
		public IObjectUnits DemandUnitsEval
		{
			get { return this; }
		}

		#endregion IHasUnits interface implementation
		#region IHasUnits Members

		/// <inheritdoc cref="IHasUnits.Units"/>
		public abstract OblaLio.Numeric.IUnits Units
		{
			get;
			set;
		}

		/// <inheritdoc cref="IHasUnits.UnitsSecondary"/>
		public abstract OblaLio.Numeric.IUnits UnitsSecondary
		{
			get;
			set;
		}

		/// <inheritdoc cref="IHasUnits.AlternateUnits"/>
		public abstract OblaLio.Numeric.IUnits AlternateUnits
		{
			get;
			set;
		}

		/// <inheritdoc cref="IHasUnits.AlternateUnitsSecondary"/>
		public abstract OblaLio.Numeric.IUnits AlternateUnitsSecondary
		{
			get;
			set;
		}

		#endregion
	}
}
