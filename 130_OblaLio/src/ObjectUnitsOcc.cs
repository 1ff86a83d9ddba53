/*
 * Represents one occurrence of an object units evaluation. All four unit properties forward both
 * reads and writes to Master, so setting units on an occurrence changes them on the master. It
 * also re-types the base Original, Master and Definition, and extends the base text format with
 * the primary and alternate units when they are set.
 */
#nullable disable

namespace OblaLio
{
	public class ObjectUnitsOcc : Occurrence, IObjectUnitsOcc
	{
		public ObjectUnitsOcc(IInstance instance, IObjectUnits original) : base(instance, original)
		{
		}
		#region IObjectUnitsOcc Members

		/// <summary><inheritdoc cref="IObjectUnitsOcc.Original"/></summary>
		public new IObjectUnits Original
		{
			get { return (IObjectUnits)base.Original; }
		}

		/// <summary><inheritdoc cref="IObjectUnitsOcc.Master"/></summary>
		public new IObjectUnits Master
		{
			get { return (IObjectUnits)base.Master; }
		}

		/// <summary><inheritdoc cref="IObjectUnitsOcc.GetTargetMoniker(IEvalContext)"/></summary>
		public IMoniker<IObjectUnits> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<IObjectUnits>(sourceContext);
		}

		/// <summary><inheritdoc cref="IObjectUnitsOcc.Moniker"/></summary>
		public IMoniker<IObjectUnits> Moniker
		{
			get { return GetMoniker<IObjectUnits>(Context); }
		}

		/// <summary><inheritdoc cref="IObjectUnitsOcc.Definition"/></summary>
		public new IObjectUnitsDef Definition
		{
			get { return (IObjectUnitsDef)base.Definition; }
		}

		/// <summary><inheritdoc cref="Occurrence.CreateOccurrence(IInstance)"/></summary>
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// Passes this occurrence to the new one as its original, so an occurrence can itself
			// be the source of another occurrence.
			return new ObjectUnitsOcc(instance, this);
		}

		public IObjectUnits GetUnitsEval
		{
			get { return this; }
		}

		#endregion IObjectUnitsOcc Members
		#region IHasUnits interface implementation
		public IObjectUnits DemandUnitsEval
		{
			get { return this; }
		}

		/// <inheritdoc cref="IObjectUnits.AlternateUnits"/>
		public OblaLio.Numeric.IUnits AlternateUnits
		{
			get
			{
				return Master.AlternateUnits;
			}
			set
			{
				// Each of the four setters writes straight through to Master, and no unit value is
				// kept on the occurrence.
				Master.AlternateUnits = value;
			}
		}

		/// <inheritdoc cref="IObjectUnits.AlternateUnitsSecondary"/>
		public OblaLio.Numeric.IUnits AlternateUnitsSecondary
		{
			get
			{
				return Master.AlternateUnitsSecondary;
			}
			set
			{
				Master.AlternateUnitsSecondary = value;
			}
		}

		/// <inheritdoc cref="IObjectUnits.Units"/>
		public OblaLio.Numeric.IUnits Units
		{
			get
			{
				return Master.Units;
			}
			set
			{
				Master.Units = value;
			}
		}

		/// <inheritdoc cref="IObjectUnits.UnitsSecondary"/>
		public OblaLio.Numeric.IUnits UnitsSecondary
		{
			get
			{
				return Master.UnitsSecondary;
			}
			set
			{
				Master.UnitsSecondary = value;
			}
		}

		#endregion IHasUnits interface implementation
		#region ObjectUnitsOcc Members
		protected override StringFormat StringFormat
		{
			get
			{
				// Starts from the base format and adds named entries. Each null check and each
				// added value reads through Master, and only the primary and alternate units are
				// added, not their secondary forms.
				StringFormat result = base.StringFormat;
				if (Units != null)
					result.AddProperty("Units", Units);
				if (AlternateUnits != null)
					result.AddProperty("AlternateUnits", AlternateUnits);
				return result;
			}
		}
		#endregion
	}
}
