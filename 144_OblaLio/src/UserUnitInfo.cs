/*
 * Holds the user's chosen units and flags saying which of angle, length and precision to update,
 * and compares them with the current Units to decide whether an update is needed.
 */
using OblaLio.Numeric;
using System;

namespace OblaLio
{
	internal class UserUnitInfo
	{
		private AngularUnits _angularUnits;

		public AngularUnits AngularUnits
		{
			get => this._angularUnits;
			set
			{
				this._angularUnits = value;
				// The enum's zero value gives AngleFactor.Degrees; any other value gives
				// AngleFactor.Radians.
				this.AngularFactor = ((this._angularUnits == 0) ? AngleFactor.Degrees : AngleFactor.Radians);
			}
		}

		public bool DoAngleUpdate { get; set; }

		public double AngularFactor { get; set; }

		public bool DoLengthUpdate { get; set; }

		public LengthScale LengthUnitType { get; set; }

		public LengthType LengthType { get; set; }

		public int Precision { get; set; }

		public bool DoPrecisionUpdate { get; set; }

		public bool ShouldApplyAngleUpdate(Units currentUnits)
		{
			if (!this.DoAngleUpdate)
			{
				return false;
			}
			// The 1E-06 tolerance keeps floating-point noise alone from counting as a change.
			return currentUnits.AngularUnits != this.AngularUnits || Math.Abs(currentUnits.AngleFactor - this.AngularFactor) > 1E-06;
		}

		public bool ShouldApplyLenthUpdate(Units currentUnits, string lengthSymbol)
		{
			if (!this.DoLengthUpdate)
			{
				return false;
			}
			// A different length type or a different symbol each counts as a change.
			return currentUnits.LengthProperties.Type != this.LengthType || currentUnits.LengthProperties.Symbol != lengthSymbol;
		}
	}
}
