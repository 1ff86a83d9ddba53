/*
 * Records a sheet metal notch's type from an ISheetMetalNotch and exposes it through a
 * ValidationProperty-marked enum property. Compare casts its argument to this wrapper type and
 * throws NotPossibleException when that yields null. It returns a MatchResult holding a Primary
 * Type difference when the two notch types differ, and nothing otherwise.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalNotchValidationWrapper : ValidationWrapper
	{
		public SheetMetalNotchValidationWrapper() { }
		public SheetMetalNotchValidationWrapper(OblaLio.SheetMetal.ISheetMetalNotch notch)
			: base(notch)
		{
			this.type = notch.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalNotchType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalNotchType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalNotchLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalNotchesLabel; }
		}

		/// <summary>
		/// Only the notch type is compared, so at most one difference, named Type, is ever added.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalNotchValidationWrapper other = otherWrapper as SheetMetalNotchValidationWrapper;
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Type
			if (this.type != other.Type)
				result.AddDifference("Type", PropertyDifference.Type.Primary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591
