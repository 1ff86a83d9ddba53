/*
 * Records a sheet metal bead's type from an ISheetMetalBead and exposes it as a
 * ValidationProperty-marked enum. Compare casts its argument to this same wrapper type and throws
 * NotPossibleException on null or on another type. It returns a MatchResult that holds a Primary
 * Type difference when the bead types differ, and nothing otherwise.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalBeadValidationWrapper : ValidationWrapper
	{
		public SheetMetalBeadValidationWrapper() { }
		public SheetMetalBeadValidationWrapper(OblaLio.SheetMetal.ISheetMetalBead bead)
			: base(bead)
		{
			this.type = bead.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalBeadType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalBeadType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalBeadLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalBeadsLabel; }
		}

		/// <summary>
		/// The type is the only compared field, so an empty result means both beads share one
		/// SheetMetalBeadType.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalBeadValidationWrapper other = otherWrapper as SheetMetalBeadValidationWrapper;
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
