/*
 * Captures the type of a sheet metal bend relief from an ISheetMetalBendRelief and exposes it
 * through a ValidationProperty-marked enum property with a public setter. Compare accepts only
 * another SheetMetalBendReliefValidationWrapper, throwing NotPossibleException for null or any
 * other type. It adds a single Primary Type entry to the MatchResult when the two relief types
 * differ.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalBendReliefValidationWrapper : ValidationWrapper
	{
		public SheetMetalBendReliefValidationWrapper() { }
		public SheetMetalBendReliefValidationWrapper(OblaLio.SheetMetal.ISheetMetalBendRelief bendRelief)
			: base(bendRelief)
		{
			this.type = bendRelief.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalBendReliefType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalBendReliefType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalBendReliefLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalBendReliefsLabel; }
		}

		/// <summary>
		/// Type is the only field checked, so the returned MatchResult is either empty or has
		/// exactly one entry.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalBendReliefValidationWrapper other = otherWrapper as SheetMetalBendReliefValidationWrapper;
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
